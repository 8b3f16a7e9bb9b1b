/*
 * Runs the system menu. Awake wires the navigation buttons and three two-state toggles for gesture
 * control, music and sound. Start plays an opening animation, shows the gold and diamond counts as
 * number images, and syncs the toggles with the current settings. Each toggle keeps a bool flag,
 * redraws its three sprites and pushes the new state to an audio category volume or to
 * Global.showKeys. The ranking button fetches data through GlobalMethod in a chained pair of
 * callbacks before loading the ranking scene; the other buttons play a click clip and load their
 * scenes.
 */
using UnityEngine;
using System.Collections.Generic;

public class systemInterfaceUI : MonoBehaviour {
	
	public Transform ContentTransform;

	public GameObject QuitBtn;
	public GameObject AchievementBtn;
	public GameObject RankingListBtn;
	public GameObject SettingBtn;
	public GameObject FeedbackBtn;
	public GameObject HelpBtn;
	public GameObject MissionBtn;
	
	public StringToNumimage DiamondStringToNumimage;//钻石数量

    private UILabel labelGold;
	
	private StringToNumimage mStringToNumimage;//当前所有金币数量
	
	private GlobalMethod mGlobalMethod;//查询全服务器数据方法类
	/// <summary>
	/// Each toggle array needs at least three sprites: index 0 is clicked and gets the on or off
	/// background, and indices 1 and 2 are moved, with index 2 also getting a new sprite name.
	/// </summary>
	public UISprite[] MusicUiSprites;
    public UISprite[] SoundUiSprites;
    public UISprite[] CaoZuoUiSprites;

    /// <summary>
    /// Gesture mode is the inverse of Global.showKeys; InitializeOption and FinishSetGesture keep
    /// the two opposite.
    /// </summary>
    bool isGesture = false;  //是否手势操作
    private bool isOpenMusic = true;// 音频播放开关
    private bool isOpenSound = true;// 音效播放开关
	// Use this for initialization
	void Awake () {
        mStringToNumimage = gameObject.GetComponent<StringToNumimage>();
        UIEventListener.Get(QuitBtn).onClick = BtnQuit;
        UIEventListener.Get(AchievementBtn).onClick = BtnAchievement;
        UIEventListener.Get(RankingListBtn).onClick = BtnRankingList;
        UIEventListener.Get(SettingBtn).onClick = BtnSetting;
        UIEventListener.Get(FeedbackBtn).onClick = BtnFeedback;
        UIEventListener.Get(HelpBtn).onClick = BtnHelp;
        UIEventListener.Get(MissionBtn).onClick = BtnMission;
		mGlobalMethod = GetComponent<GlobalMethod>();

        // Only element 0 of each array receives clicks, and each click passes the negated flag to
        // the matching Set method.
        UIEventListener.Get(CaoZuoUiSprites[0].gameObject).onClick = OnClickCaoZuo;
        UIEventListener.Get(MusicUiSprites[0].gameObject).onClick = OnClickMusic;
        UIEventListener.Get(SoundUiSprites[0].gameObject).onClick = OnClickSound;
	}
    void OnClickCaoZuo(GameObject go)
    {
        SetGesture(!isGesture);
    }

    void OnClickMusic(GameObject go)
    {
        SetMusic(!isOpenMusic);
    }
    void OnClickSound(GameObject go)
    {
        SetSound(!isOpenSound);
    }
	private void Start ()
	{
		TweenScale tw=TweenScale.Begin(ContentTransform.gameObject,0.2f,new Vector3(0.01f,1f,1f));
		tw.onFinished +=(UITweener tween)=>{
			
			TweenScale.Begin(ContentTransform.gameObject,0.2f,Vector3.one);

		
		};

		// The component on this same object shows gold; the one assigned in the inspector shows
		// diamonds.
		mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());//读取金币数量
		DiamondStringToNumimage.SetNumToImage(Global.CurrentRole.DiamondNum.ToString());//读取钻石数量

        InitializeOption();
	}

	private void BtnQuit(GameObject quitBtn)
	{
        AudioController.Play("24001");
		Application.LoadLevelAsync("03mainView");
	}
	
	private void BtnAchievement(GameObject achievementBtn)
	{
        AudioController.Play("24001");
		Application.LoadLevelAsync("016achievementInterface");
	}
	
	private void BtnRankingList(GameObject rankingListBtn)
	{
 		AudioController.Play("24001");
		//如果已有数据就不再查询，直接切换场景
		if(Global.TenRoles.Count.Equals(0))
		{
			mGlobalMethod.CreateLoading(ContentTransform);//生成不能操作的UI再查询
			mGlobalMethod.getTenRole(getTenRoleCallback);
		}
		else
		{
			Application.LoadLevelAsync("017rankingListInterface");
		}
	}
	
	private void getTenRoleCallback(Dictionary<string,Role> mDic)
	{
		// Storing the list first makes later presses skip the fetch; the second request starts
		// only after this one returns.
		Global.TenRoles = mDic;
		mGlobalMethod.getChallengeFriends(getChallengeFriendsCallback);

	}
	
	private void getChallengeFriendsCallback(Dictionary<int,Role> mDic)
	{
		Global.returnRoles = mDic;
		Application.LoadLevelAsync("017rankingListInterface");
	}
	
	private void BtnSetting(GameObject settingBtn)
	{
        AudioController.Play("24001");
		Application.LoadLevelAsync("018settingInterface");
	}
	
	private void BtnFeedback(GameObject feedbackBtn)
	{
        AudioController.Play("24001");
		Application.LoadLevelAsync("019feedbackInterface");
	}
	
	private void BtnHelp(GameObject helpBtn)
	{
        AudioController.Play("24001");
		Application.LoadLevelAsync("020helpInterface");
	}
    void BtnMission(GameObject go)
    {
        AudioController.Play("24001");
    }

    void SetGesture(bool state)
    {
        // Only x changes: on puts element 1 at -75 and element 2 at 20, and off mirrors them to 75
        // and -20. The y and z values are kept from the current positions.
        Vector3 orgPos1 = CaoZuoUiSprites[1].transform.localPosition;
        Vector3 orgPos2 = CaoZuoUiSprites[2].transform.localPosition;

        if (state)
        {
            CaoZuoUiSprites[0].spriteName = "on_button";
            CaoZuoUiSprites[1].transform.localPosition = new Vector3(-75f, orgPos1.y, orgPos1.z);
            CaoZuoUiSprites[2].transform.localPosition = new Vector3(20f, orgPos2.y, orgPos2.z);
            CaoZuoUiSprites[2].spriteName = "shoushi";
        }
        else
        {
            CaoZuoUiSprites[0].spriteName = "off_btn";
            CaoZuoUiSprites[1].transform.localPosition = new Vector3(75f, orgPos1.y, orgPos1.z);
            CaoZuoUiSprites[2].transform.localPosition = new Vector3(-20f, orgPos2.y, orgPos2.z);
            CaoZuoUiSprites[2].spriteName = "anniu";

        }
        isGesture = state;
        FinishSetGesture(state);
    }
    void FinishSetGesture(bool state)
    {
        // Turning gesture control on hides the keys, and turning it off shows them.
        Global.showKeys = !state;
    }
    /// <summary>
    /// 设置背景音频开关状态
    /// </summary>
    /// <param name="state"></param>
    void SetMusic(bool state)
    {
        // Uses the same layout as SetGesture, with element 2 showing ON or OFF; SetSound below
        // follows it too.
        Vector3 orgPos1 = MusicUiSprites[1].transform.localPosition;
        Vector3 orgPos2 = MusicUiSprites[2].transform.localPosition;

        if (state)
        {
            MusicUiSprites[0].spriteName = "on_button";
            MusicUiSprites[1].transform.localPosition = new Vector3(-75f, orgPos1.y, orgPos1.z);
            MusicUiSprites[2].transform.localPosition = new Vector3(20f, orgPos2.y, orgPos2.z);
            MusicUiSprites[2].spriteName = "ON";
        }
        else
        {
            MusicUiSprites[0].spriteName = "off_btn";
            MusicUiSprites[1].transform.localPosition = new Vector3(75f, orgPos1.y, orgPos1.z);
            MusicUiSprites[2].transform.localPosition = new Vector3(-20f, orgPos2.y, orgPos2.z);
            MusicUiSprites[2].spriteName = "OFF";

        }
        isOpenMusic = state;
        FinishSetMusic(state);
    }
    void FinishSetMusic(bool state)
    {
        // Music is either fully on at volume 1 or muted at 0, with no partial level.
        AudioController.SetCategoryVolume("Music", state ? 1 : 0);
    }
    /// <summary>
    /// 设置音效音频开关状态
    /// </summary>
    /// <param name="state"></param>
    void SetSound(bool state)
    {
        Vector3 orgPos1 = SoundUiSprites[1].transform.localPosition;
        Vector3 orgPos2 = SoundUiSprites[2].transform.localPosition;

        if (state)
        {
            SoundUiSprites[0].spriteName = "on_button";
            SoundUiSprites[1].transform.localPosition = new Vector3(-75f, orgPos1.y, orgPos1.z);
            SoundUiSprites[2].transform.localPosition = new Vector3(20f, orgPos2.y, orgPos2.z);
            SoundUiSprites[2].spriteName = "ON";
        }
        else
        {
            SoundUiSprites[0].spriteName = "off_btn";
            SoundUiSprites[1].transform.localPosition = new Vector3(75f, orgPos1.y, orgPos1.z);
            SoundUiSprites[2].transform.localPosition = new Vector3(-20f, orgPos2.y, orgPos2.z);
            SoundUiSprites[2].spriteName = "OFF";

        }
        isOpenSound = state;
        FinishSetSound(state);
    }
    void FinishSetSound(bool state)
    {
        AudioController.SetCategoryVolume("Sound", state ? 1 : 0);
    }

    /// <summary>
    /// 初始化系统默认设置
    /// </summary>
    void InitializeOption()
    {
        // Any volume above zero counts as on, and the Set calls redraw the sprites and write the
        // volume back as 1 or 0, so a volume of 0.5 becomes 1.
        var musicState =   AudioController.GetCategoryVolume("Music") > 0f;
        SetMusic(musicState);
        isOpenMusic = musicState;

        var soundState = AudioController.GetCategoryVolume("Sound") > 0f;
        SetSound(soundState);
        isOpenSound = soundState;

        // Passing the inverse of showKeys leaves it unchanged, because FinishSetGesture inverts it
        // again.
        SetGesture(!Global.showKeys);
    }
}
