/*
 * Runs a once-per-day offer button whose state is kept in PlayerPrefs. A new day resets it to
 * GoPay, and the pay button hands off to the main view's lottery. Start begins a two-hour
 * countdown shown in LastTime, and the state becomes Over when that countdown runs out. ShowTex
 * maps the current state to the button's sprite and click handler, and Update ticks the countdown.
 */
using UnityEngine;
using DordeFen;
using System;
public class PowerUI : MonoBehaviour {
	public static bool IsFirstPay;
	public enum State
	{
		GoPay,
		Start,
		ShowTime,
		Over
	}
	public static State BtnState;
	public GameObject Btn;
	public GameObject Back_Btn;
	public UILabel LastTime;

	private DateTime StartTime;
	private TimeSpan EndTime;
	private TimeSpan AllTime;

	void Awake()
	{
		// This runs before the saved State is read, so on a new day the reset value 0 is what gets
		// loaded.
		BoolOtherDay();
		if (PlayerPrefs.HasKey("State"))
		{
			// Stored values 0 to 3 follow the order of the State enum. Any other value leaves
			// BtnState unchanged.
			switch(PlayerPrefs.GetInt("State"))
			{
			case 0:
				BtnState=State.GoPay;
				break;
			case 1:
				BtnState=State.Start;
				break;
			case 2:
				BtnState=State.ShowTime;
				break;
			case 3:
				BtnState=State.Over;
				break;
			}
		}
		if (PlayerPrefs.HasKey("FristPay"))
		{
			switch(PlayerPrefs.GetInt("FristPay")){
			case 0:
				IsFirstPay=false;
				break;
			case 1:
				IsFirstPay=true;
				break;
			default:
				break;
			}
		
		}
		else
		{
			IsFirstPay=true;
		}
	}

	void Start () 
	{
		UIEventListener.Get (Back_Btn).onClick = BackBtnClick;
		ShowTex ();
	}

	void OnEnable()
	{
		ShowTex ();
	}

	public void ShowTex()
	{
		switch (BtnState) {
		case State.GoPay:
			Btn.gameObject.SetActive (true);
		Btn.GetComponent<UISprite> ().spriteName = "去充值按钮";
		UIEventListener.Get (Btn).onClick = Go_ToPay;
			break;
		case State.Start:
			Btn.gameObject.SetActive (true);
		Btn.GetComponent<UISprite> ().spriteName = "开启按钮";
		UIEventListener.Get (Btn).onClick = Go_Start;
			break;
		case State.ShowTime:
			Btn.gameObject.SetActive (false);
		if(PlayerPrefs.HasKey("Hour"))
		{
				// The start time is rebuilt on today's date from the stored hour, minute and
				// second, so a time saved earlier today resumes the same countdown.
				StartTime=new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,PlayerPrefs.GetInt("Hour"),PlayerPrefs.GetInt("Min"),PlayerPrefs.GetInt("Second"));
		}
		else
		{
			
			StartTime=new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,DateTime.Now.Hour,DateTime.Now.Minute,DateTime.Now.Second);
			PlayerPrefs.SetInt("Hour",DateTime.Now.Hour);
			PlayerPrefs.SetInt("Min",DateTime.Now.Minute);
			PlayerPrefs.SetInt("Second",DateTime.Now.Second);
		}
			AllTime=new TimeSpan(2,0,0);
			LastTime.gameObject.SetActive(true);
			break;
		case State.Over:
			Btn.gameObject.SetActive (true);
			// Clears the saved start time so the next ShowTime counts from the moment it is
			// entered.
			if(PlayerPrefs.HasKey("Hour"))
			{
				PlayerPrefs.DeleteKey("Hour");
				PlayerPrefs.DeleteKey("Min");
				PlayerPrefs.DeleteKey("Second");
			}
		Btn.GetComponent<UISprite> ().spriteName = "已结束";
			LastTime.gameObject.SetActive(false);
			break;
		default:
			break;
		}
	}


	public void Go_ToPay(GameObject go)
	{
		mainviewUI.Init.OnBtnLottery (go);
		gameObject.SetActive (false);
	}

	public void Go_Start(GameObject go)
	{
		// ShowTex runs with the new state so it records the start time, and the state is then
		// saved as 2.
		BtnState = State.ShowTime;
		ShowTex ();
		PlayerPrefs.SetInt ("State", 2);
	}

	void Update () 
	{
		if (BtnState == State.ShowTime) {

			// Remaining time is AllTime minus elapsed time. A start of 10:00:00 and a current time
			// of 11:15:30 give 00:44:30.
			EndTime=DateTime.Now.Subtract(StartTime);
			LastTime.text = string.Format (string.Format ("{0:D2}", AllTime.Subtract (EndTime).Hours) +":" + string.Format ("{0:D2}", AllTime.Subtract (EndTime).Minutes) + ":" + string.Format ("{0:D2}", AllTime.Subtract (EndTime).Seconds), new object[0]);

			if(AllTime.Subtract(EndTime).TotalSeconds<=0)
			{
				BtnState=State.Over;
				BtnState = State.Over;
				PlayerPrefs.SetInt ("State", 3);
				ShowTex();
			}
			

		}
	}


	public void BoolOtherDay()
	{
		// GetInt yields 0 for a missing key and DayOfYear runs from 1 to 366, so the first launch
		// always takes the reset branch.
		int OldDay = PlayerPrefs.GetInt ("paydate");
		int NewDay = DateTime.Now.DayOfYear;
		if (NewDay != OldDay) 
		{
			PlayerPrefs.SetInt ("paydate", NewDay);
			BtnState=State.GoPay;
			IsFirstPay=true;
				PlayerPrefs.SetInt ("FristPay", 1);
				PlayerPrefs.SetInt ("State", 0);
				Debug.Log ("隔天登录");
		}
		else
		{
			Debug.Log("同一天登录");
		}
	}


	public void BackBtnClick(GameObject go)
	{
		
		AudioController.Play("24001");
		NGUITools.SetActive(mainviewUI.Init.mainviewPanel, true);
		mainviewUI.Init.btnGoldAndPower.SetActive(true);
		Destroy(gameObject);//返回按钮事件
	}

}
