/*
 * Result screen for a run that ended without finishing the level. Start picks one of two fall
 * sprites and fills the labels from Global: the distance rounded to a whole number, the actions
 * completed, the power, the level name, and half the run's coins drawn as number images. The
 * return and back handlers each add that same half to Global.CurrentRole, save it through DataSave
 * and load a scene, and isClick lets only the first click of either do that work. The save
 * callbacks clear isClick again once GlobalMethod answers with a role.
 */
using UnityEngine;
using System.Collections.Generic;

public class gameStart_003_Win_NoComplete : MonoBehaviour
{
    public GameObject returnBtnGameObject;
    public GameObject backBtnGameObject;
    public GameObject btnLottery;
	//理论里程数
    public UILabel meterLabel;
    public UILabel goldLabel;
    public UILabel actionLabel;
    public UILabel hpLabel;
	//关卡标识
	public UILabel currentLevel;
	
    private GlobalMethod mGlobalMethod;

    private Parkour mParkour;

    public UISprite loseTipUiLabel;
	
	private bool isClick = false;
	
	public StringToNumimage GoldStringToNumimage;

	void Awake () {
        UIEventListener.Get(returnBtnGameObject).onClick = ReturnBtn;
        UIEventListener.Get(backBtnGameObject).onClick = BackBtn;
        UIEventListener.Get(btnLottery).onClick = OnLottery;

        mGlobalMethod = GetComponent<GlobalMethod>();

        // GameObject.Find returns null when no active object is named Ren, and GetComponent would
        // then throw, so this screen needs that object in the scene.
        mParkour = GameObject.Find("Ren").GetComponent<Parkour>();
    }

    void OnEnable()
    {
        // Runs on every enable and sets the time scale to 1.25; both button handlers set the same
        // value before they load a scene.
        Time.timeScale = 1.25f;
    }
    void Start () {
        // The int overload of Random.Range excludes its upper bound, so pick is only ever 1 or 2.
        int pick = Random.Range(1, 3);
        string spriteName = string.Empty;
        if (pick == 1)
        {
            spriteName = "fall01";
        }
        else if (pick == 2)
        {
            spriteName = "fall02";
        }
        else if (pick == 3)
        {
            spriteName = "fall03";
        }
        else
        {
            spriteName = "fall03";
        }
        loseTipUiLabel.spriteName = spriteName;
        loseTipUiLabel.MakePixelPerfect();
		
        // F0 rounds to a whole number, so a distance of 123.6 shows as 124.
        meterLabel.text = Global.distance.ToString("F0");
        // Integer division drops the odd coin: 7 coins collected gives 3, the same half that the
        // button handlers add to the role's money.
        int goldGet = Global.playingGold / 2;
        actionLabel.text = Global.ActionCompleteNum.ToString();
        hpLabel.text = Global.power.ToString();
		currentLevel.text = "当前关卡:    "+Global.LevelName;
		GoldStringToNumimage.SetNumToImage(goldGet.ToString());
	}

    void OnLottery(GameObject go)
    {
        // An object named Main Camera2 with a gunshiTest component must exist; the order code is
        // passed through unchanged.
        gunshiTest gun = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
        gun.Order("PAY_CODE_PLACEHOLDER");
    }

    private void BackBtn(GameObject go)
    {
        AudioController.Play("24001");
		// The click sound plays before the guard, so repeated clicks still sound but only the
		// first one saves and loads. isClick is shared with ReturnBtn, so pressing one button also
		// blocks the other.
		if (isClick)
			return;
		isClick = true;
        //继续冒险
        Global.CurrentRole.money += Global.playingGold / 2;
        Time.timeScale = 1.25f;
        DataSave.Instance.SaveRole(Global.CurrentRole);
        Application.LoadLevel("03mainView");
        
    }

    /// <summary>
    /// Shows the loading overlay and credits half the coins. It then sends the role's complete
    /// list, money and star count with three fixed achievement ids and a fourth of "0", each with
    /// Number 0, and the reply goes to SaveFinshCostomConfigCallback.
    /// </summary>
    private void newBackBtn(GameObject go)
    {
        AudioController.Play("24001");
		if (isClick)
			return;
		isClick = true;
        //继续冒险
			mGlobalMethod.CreateLoading(transform);
			
            Global.CurrentRole.money += Global.playingGold / 2;

            foreach (KeyValuePair<string,List<int>> keyValuePair in Global.CurrentRole.completeList) {
                Debug.Log("Key:" + keyValuePair.Key + "Value:" + keyValuePair.Value);
            }

            FinshCostomConfig finshCostomConfig = new FinshCostomConfig ();
            finshCostomConfig.RoleId = Global.CurrentRole._id;
            finshCostomConfig._id = "13304";
            finshCostomConfig.AchievementId = "13304";
            finshCostomConfig.Number = 0;
            finshCostomConfig._id2 = "12104";
            finshCostomConfig.AchievementId2 = "12104";
            finshCostomConfig.Number2 = 0;
            finshCostomConfig._id3 = "13101";
            finshCostomConfig.AchievementId3 = "13101";
            finshCostomConfig.Number3 = 0;
            finshCostomConfig._id4 = "0";
            finshCostomConfig.AchievementId4 = "0";
            finshCostomConfig.Number4 = 0;
            finshCostomConfig.completeList = Global.CurrentRole.completeList;
            finshCostomConfig.Num = Global.CurrentRole.money;
            finshCostomConfig.starNum = Global.CurrentRole.starNum;
            mGlobalMethod.SaveFinshCostomConfig(finshCostomConfig,SaveFinshCostomConfigCallback);
    }

    /// <summary>
    /// 与保存信息相关数据
    /// </summary>
    /// <param name="mRole"></param>
    private void SaveFinshCostomConfigCallback(Role mRole)
    {
        Debug.Log(mRole._id);
        Debug.Log(Global.CurrentRole._id);
        // The reply is applied only when its _id matches the current role; otherwise the scene
        // stays. isClick is cleared either way, so the button works again.
        if (mRole._id.Equals(Global.CurrentRole._id))
        {
            Global.CurrentRole = mRole;
            Time.timeScale = 1.25f;
            Application.LoadLevel("03mainView");
        }
		isClick = false;
        Debug.Log("saveGoldBackBtnCallback: " + Global.CurrentRole.power);
    }

    private void ReturnBtn(GameObject go)
    {
        AudioController.Play("24001");
		if (isClick)
			return;
        isClick = true;
        Global.CurrentRole.money += Global.playingGold / 2;
        Time.timeScale = 1.25f;
        DataSave.Instance.SaveRole(Global.CurrentRole);
		// A power of 0 or more goes to the buy-action scene and a negative one to the main view.
		Application.LoadLevel(Global.CurrentRole.power >= 0 ? "005buyAction" : "03mainView");
    }

    private void saveGoldReturnBtnCallback(Role mRole)
    {
        // This callback matches the reply by owner, while the other two match by _id.
        if (mRole.owner.Equals(Global.CurrentRole.owner))
        {
            Global.CurrentRole = mRole;

            Time.timeScale = 1.25f;
            Application.LoadLevel(Global.CurrentRole.power >= 0 ? "005buyAction" : "03mainView");
        }
        isClick = false;
        Debug.Log("saveGoldReturnBtnCallback: " + Global.CurrentRole.power);
    }

    private void saveGoldBackBtnCallback(Role mRole)
    {
        if (mRole._id.Equals(Global.CurrentRole._id))
        {
            Global.CurrentRole = mRole;
            Time.timeScale = 1.25f;
            Application.LoadLevel("03mainView");
        }
        isClick = false;
    }
	
	void Update ()
	{
			 
	}
	
}
