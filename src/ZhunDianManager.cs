/*
 * Drives a daily reward panel with four timed slots. Awake makes sure the claim flags bool1–bool4
 * exist in PlayerPrefs, clears them when the day of year changes, and loads them into Bools, where
 * true means unclaimed; SetData then gives each ZhunDianItem its hour window and reward. FreshTime
 * runs on enable and every minute after, and sets each slot's sprite and state from the current
 * hour. A slot click reaches SetTextShow, which grants a claimable reward, marks it claimed in
 * PlayerPrefs and Bools, and saves the role.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ZhunDianManager : MonoBehaviour {
	public GameObject TextShow;
	public UILabel TextLabel;

	public List<ZhunDianItem> Items;
	public GameObject ReturnBtn;
	public GameObject mainviewPanel;

	public List<bool> Bools;
	
	void Awake(){
		// Order matters: the keys are created first, then BoolOtherDay may reset them and builds
		// Bools from them.
		GetBoolList ();
		BoolOtherDay ();
		// This overrides any inspector value; OnClickReturnBtn reactivates the panel assigned
		// here.
		mainviewPanel = mainviewUI.Init.mainviewPanel;
		SetData ();
		UIEventListener.Get (ReturnBtn).onClick = OnClickReturnBtn;
	}	
	void GetBoolList(){		
		if(!PlayerPrefs.HasKey("bool1"))
		{
			PlayerPrefs.SetInt("bool1", 0);
		}		
		if(!PlayerPrefs.HasKey("bool2"))
		{
			PlayerPrefs.SetInt("bool2", 0);
		}		
		if(!PlayerPrefs.HasKey("bool3"))
		{
			PlayerPrefs.SetInt("bool3", 0);
		}		
		if(!PlayerPrefs.HasKey("bool4"))
		{
			PlayerPrefs.SetInt("bool4", 0);
		}		
	}
	void BoolOtherDay(){
		// GetInt returns 0 for a missing key and DayOfYear is 1–366, so the first run always
		// resets the flags.
		int OldDate = PlayerPrefs.GetInt ("zhundiandate");
		int NowDate = DateTime.Now.DayOfYear;
		if (NowDate != OldDate) {
			PlayerPrefs.SetInt("zhundiandate",NowDate);
			PlayerPrefs.SetInt("bool1",0);
			PlayerPrefs.SetInt("bool2",0);
			PlayerPrefs.SetInt("bool3",0);
			PlayerPrefs.SetInt("bool4",0);
			Bools.Add (Setbool (PlayerPrefs.GetInt ("bool1")));
			Bools.Add (Setbool (PlayerPrefs.GetInt ("bool2")));
			Bools.Add (Setbool (PlayerPrefs.GetInt ("bool3")));
			Bools.Add (Setbool (PlayerPrefs.GetInt ("bool4")));
		} else {

		}
		Bools.Add (Setbool (PlayerPrefs.GetInt ("bool1")));
		Bools.Add (Setbool (PlayerPrefs.GetInt ("bool2")));
		Bools.Add (Setbool (PlayerPrefs.GetInt ("bool3")));
		Bools.Add (Setbool (PlayerPrefs.GetInt ("bool4")));

		
	}
	/// <summary>
	/// A stored 1 means claimed and gives false; 0 or any other value gives true, meaning the slot
	/// is claimable.
	/// </summary>
	public bool Setbool(int num){		
		if(num == 1){			
			return false;		
		}		
		return true;	
	}	
	/// <summary>
	/// Restores the main view and the gold/power bar, then destroys this panel, which also ends its
	/// repeating FreshTime call.
	/// </summary>
	void OnClickReturnBtn(GameObject go){
		AudioController.Play ("24001");
		NGUITools.SetActive (mainviewPanel,true);
		mainviewUI.Init.btnGoldAndPower.SetActive (true);
		Destroy (gameObject);
	}
	void Start () {
		
	}
	void OnEnable(){
		SetData ();
		// The first call runs at once and then every 60 seconds, so a slot can change state up to
		// a minute after its hour boundary.
		InvokeRepeating ("FreshTime", 0f, 60f);
	}
	
	/// <summary>
	/// Checks the hour against the windows in ascending order and sets all four slots in the first
	/// matching branch: passed windows get 1 if unclaimed or 3 if claimed, the current window gets
	/// 2 or 3, and later ones get 0. Example: at 13:00 with Bools[0] false and Bools[1] true, the
	/// states are 3, 2, 0, 0.
	/// </summary>
	public void FreshTime () {
		int Hour = DateTime.Now.Hour;
		if (Hour < Items [0].begin) {
			Debug.LogError("1111111");
			Items[0].GetBtnSprite.spriteName = "未开启点击";
			Items [1].GetBtnSprite.spriteName = "未开启点击";
			Items [2].GetBtnSprite.spriteName = "未开启点击";
			Items [3].GetBtnSprite.spriteName = "未开启点击";		
			Items [0].state = 0;
			Items [1].state = 0;
			Items [2].state = 0;
			Items [3].state = 0;
		} else if (Hour >= Items [0].begin && Hour <= Items [0].end) {
			Debug.LogError("1111111");
			// Bounds are inclusive on the hour, so begin 7 and end 9 cover 7:00 through 9:59.
			Items[0].GetBtnSprite.spriteName = Bools[0] ? "领取点击" : "已领取点击";
			Items [1].GetBtnSprite.spriteName = "未开启点击";
			Items [2].GetBtnSprite.spriteName = "未开启点击";
			Items [3].GetBtnSprite.spriteName = "未开启点击";	
			Items [0].state = Bools[0] ? 2 : 3;
			Items [1].state = 0;
			Items [2].state = 0;
			Items [3].state = 0;
		}else if (Hour > Items [0].end && Hour < Items [1].begin) {
			Items[0].GetBtnSprite.spriteName = Bools[0] ? "已结束点击" : "已领取点击";
			Items[1].GetBtnSprite.spriteName = "未开启点击"; 
			Items [2].GetBtnSprite.spriteName = "未开启点击";
			Items [3].GetBtnSprite.spriteName = "未开启点击";		
			Items [0].state = Bools[0] ? 1: 3;
			Items [1].state = 0;
			Items [2].state = 0;
			Items [3].state = 0;
		} else if (Hour >= Items [1].begin && Hour <= Items [1].end) {
			Items[0].GetBtnSprite.spriteName = Bools[0] ? "已结束点击" : "已领取点击";
			Items[1].GetBtnSprite.spriteName = Bools[1] ? "领取点击" : "已领取点击";
			Items [2].GetBtnSprite.spriteName = "未开启点击";
			Items [3].GetBtnSprite.spriteName = "未开启点击";	
			Items [0].state = Bools[0] ? 1 : 3;
			Items [1].state = Bools[1] ? 2 : 3;
			Items [2].state = 0;
			Items [3].state = 0;
		} else if (Hour > Items [1].end && Hour < Items [2].begin) {
			Items[0].GetBtnSprite.spriteName = Bools[0] ? "已结束点击" : "已领取点击";
			Items[1].GetBtnSprite.spriteName = Bools[1] ? "已结束点击" : "已领取点击"; 
			Items [2].GetBtnSprite.spriteName = "未开启点击";
			Items [3].GetBtnSprite.spriteName = "未开启点击";
			Items [0].state = Bools[0] ? 1: 3;
			Items [1].state = Bools[1] ? 1 : 3;
			Items [2].state = 0;
			Items [3].state = 0;
		} else if (Hour >= Items [2].begin && Hour <= Items [2].end) {
			Debug.LogError("1111111");
			Items[0].GetBtnSprite.spriteName = Bools[0] ? "已结束点击" : "已领取点击";
			Items[1].GetBtnSprite.spriteName = Bools[1] ? "已结束点击" : "已领取点击";
			Items [2].GetBtnSprite.spriteName = Bools[2] ? "领取点击" : "已领取点击"; 
			Items [3].GetBtnSprite.spriteName = "未开启点击";		
			Items [0].state = Bools[0] ? 1: 3;
			Items [1].state = Bools[1] ? 1 : 3;
			Items [2].state = Bools[2] ? 2 : 3;
			Items [3].state = 0;
		} else if (Hour > Items [2].end && Hour < Items [3].begin) {
			Debug.LogError("1111111");
			Items[0].GetBtnSprite.spriteName = Bools[0] ? "已结束点击" : "已领取点击";
            Items[1].GetBtnSprite.spriteName = Bools[1] ? "已结束点击" : "已领取点击";
			Items [2].GetBtnSprite.spriteName = Bools[2] ? "已结束点击" : "已领取点击";
			Items [3].GetBtnSprite.spriteName = "未开启点击";
			Items [0].state = Bools[0] ? 1 : 3;
			Items [1].state = Bools[1] ? 1 : 3;
			Items [2].state = Bools[2] ? 1 : 3;
			Items [3].state = 0;
		} else if (Hour >= Items [3].begin && Hour <= Items [3].end) {
			Debug.LogError("1111111");
			Items[0].GetBtnSprite.spriteName = Bools[0] ? "已结束点击" : "已领取点击";
			Items[1].GetBtnSprite.spriteName = Bools[1] ? "已结束点击" : "已领取点击";
			Items [2].GetBtnSprite.spriteName = Bools[2] ? "已结束点击" : "已领取点击";
			Items [3].GetBtnSprite.spriteName = Bools[3] ? "领取点击" : "已领取点击";
			Items [0].state = Bools[0] ? 1 : 3;
			Items [1].state = Bools[1] ? 1 : 3;
			Items [2].state = Bools[2] ? 1 : 3;
			Items [3].state = Bools[3] ? 2 : 3;
		} else if (Hour > Items [3].end) {
			Debug.LogError("1111111");
			Items[0].GetBtnSprite.spriteName = Bools[0] ? "已结束点击" : "已领取点击";
			Items[1].GetBtnSprite.spriteName = Bools[1] ? "已结束点击" : "已领取点击";
			Items [2].GetBtnSprite.spriteName = Bools[2] ? "已结束点击" : "已领取点击";
			Items [3].GetBtnSprite.spriteName = Bools[3] ? "已结束点击" : "已领取点击";
			Items [0].state = Bools[0] ? 1 : 3;
			Items [1].state = Bools[1] ? 1 : 3;
			Items [2].state = Bools[2] ? 1 : 3;
			Items [3].state = Bools[3] ? 1 : 3;
		}
	}

	/// <summary>
	/// Sets four windows, 7–9, 12–14, 17–19 and 22–24, each worth 100 gold and 10 power; index
	/// links a slot to its Bools entry and PlayerPrefs key. FreshTime expects these windows to be
	/// ascending and non-overlapping, and Items needs at least four entries.
	/// </summary>
	public void SetData(){
		Items[0].begin = 7;
		Items [0].end = 9;
		Items [0].Gold = 100;
		Items [0].Power = 10;
		Items [0].index = 0;
		Items[1].begin = 12;
		Items [1].end = 14;
		Items [1].Gold = 100;
		Items [1].Power = 10;
		Items [1].index = 1;
		Items[2].begin = 17;
		Items [2].end = 19;
		Items [2].Gold = 100;
		Items [2].Power = 10;
		Items [2].index = 2;
		Items[3].begin = 22;
		Items [3].end = 24;
		Items [3].Gold = 100;
		Items [3].Power = 10;
		Items [3].index = 3;
	}
	/// <summary>
	/// Only state 2 changes data. Example: claiming slot 1 adds 10 power and 100 money to the
	/// current role, sets the slot to 3 with the claimed sprite, writes bool2 as 1, sets Bools[1]
	/// to false so later refreshes keep the slot claimed, and saves the role.
	/// </summary>
	public void SetTextShow(int state,int gold,int power,GameObject go){
		switch (state) {
		case 0:
			TextLabel.text = "领取时间未到";
			break;
		case 1:
			TextLabel.text = "该奖励已结束";
			break;
		case 2:
			TextLabel.text  = "领取"+gold+"金币和"+power+"体力";
			Global.CurrentRole.power += power;
			Global.CurrentRole.money += gold;
			go.GetComponent<ZhunDianItem>().state = 3;
			go.GetComponent<ZhunDianItem>().GetBtnSprite.spriteName = "已领取点击";
			// The PlayerPrefs flag keeps the claim across restarts until BoolOtherDay sees a new
			// day.
			SetPlayerPref(go.GetComponent<ZhunDianItem>().index,1);
			Bools[go.GetComponent<ZhunDianItem>().index] = false;
			DataSave.Instance.SaveRole (Global.CurrentRole);
			break;
		case 3:
			TextLabel.text  = "该奖励已经领取过咯";
			break;
		}
		TextShow.SetActive (true);
		// Slides the message to the origin over 1.5 seconds, then hides it and moves it back to y
		// -400 for the next message.
		TweenPosition t =TweenPosition.Begin(TextShow, 1.5f, new Vector3(0f, 0f, 0f));
		t.onFinished += (param) => {
			TextShow.SetActive(false);
			TextShow.transform.localPosition = new Vector3(0f,-400f,-10f);
		};	
	}
	/// <summary>
	/// Index 0–3 maps to bool1–bool4; any other index writes nothing.
	/// </summary>
	void SetPlayerPref(int index,int value){
		switch (index) {
		case 0:
			PlayerPrefs.SetInt("bool1", value);
			break;
		case 1:
			PlayerPrefs.SetInt("bool2", value);
			break;
		case 2:
			PlayerPrefs.SetInt("bool3", value);
			break;
		case 3:
			PlayerPrefs.SetInt("bool4", value);
			break;
		}
	}
	void Update () {
		
	}
}
