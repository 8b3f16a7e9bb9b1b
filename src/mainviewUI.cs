/*
 * Drives the main menu screen. Awake wires the buttons. Start begins the time-window label timer,
 * updates the daily login streak, draws the gold, diamond, challenge-count and power figures, and
 * rebuilds the totals of the equipped-fashion buffs. Every button that opens a sub-window goes
 * through ShowView, which squashes the background panel, instantiates the window under
 * contectsTransform when the tween ends, hides the main panel and restores the scale. State is
 * shared through the static Global class (current role, cached ranking lists, buffs, prefab
 * dictionaries) and PlayerPrefs, and the challenge button runs a chain of server callbacks that
 * ends by loading the challenge scene.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class mainviewUI : MonoBehaviour
{

    public GameObject obj;
    public UILabel TimeLabel;
    public gunshiTest mGunshiTest;
    #region initialise parameter
    /// <summary>
    /// Set in Awake to the latest instance, so other code can reach the live screen through
    /// mainviewUI.Init.
    /// </summary>
    public static mainviewUI Init;

    public GameObject NotiGameObject;//增加更新通告
    public ZhunDianManager ZhunDian;
    public PowerUI Huodong;

    public GameObject mainViewQuitWindows;
    public GameObject mainViewStartWindows;
    public GameObject mainViewStartLevelsWindows;
    public GameObject mainViewFashionWindows;
    public GameObject mainViewSceneWindows;
    public GameObject mainViewTaskWindows;
    public GameObject mainViewToolWindows;
    public GameObject mainViewRiskWindows;
    public GameObject rechargeViewWindows;
    public GameObject dayViewWindows;
    public GameObject awardViewWindows;
    public GlobalMethod myGlobalMethod;

    public GameObject mainviewPanel;
    public GameObject btnMainViewStart;
    public GameObject btnMainviewFashions;
    public GameObject btnMainviewScenes;
    public GameObject btnMainviewGold;
    public GameObject btnMainviewRisk;
    public GameObject btnMainViewZhunDian;
    public GameObject btnMainViewHuodong;
    public GameObject btnMainViewTask;
    public GameObject btnGoldAndPower;
    public GameObject btnMainviewChallenge;
    public GameObject btnMainSystem;
    public GameObject btnMoney;
    public GameObject btnRanking;
    public GameObject btnAddPower;
    public GameObject btnAddDiamond;
    public GameObject btnAddGold;
    public GameObject btnLottery;
    public GameObject mainBGPanel;
    public Transform anchorTransform;
    public Transform contectsTransform;

    public StringToNumimage DiamondStringToNumimage;
    public StringToNumimage DiamondStringToNumimage_PK;

    /// <summary>
    /// Fetched from this GameObject in Awake; it draws the gold figure, which Update redraws every
    /// frame and SetGoldNum sets directly.
    /// </summary>
    private StringToNumimage mStringToNumimage;
    public StringToNumimage PowerStringToNumimage;
    public UILabel CountdownLabel;
    private UILabel currentNameLabel;
    private bool isGetTenRoleList;
    private bool isGetChallengeList;

    /// <summary>
    /// Maps a fashion Type string to its buff array in the order gold, life, slow, speed; one entry
    /// per type, so a new item of a type replaces the old one's buffs.
    /// </summary>
    private Dictionary<string, int[]> fashionType;

    private string assetBundleName;
    /// <summary>
    /// Cursor into nameScenes during the sequential bundle download; DownLoadInScene advances it
    /// once per finished download.
    /// </summary>
    private int indexScene;
    private string[] nameScenes;
    private string[] typeSenes;

    public GameObject NewGiftTip;
    #endregion
    /// <summary>
    /// Runs before Start, so the button handlers are wired and the references resolved before
    /// Initialization draws the figures. When mGunshiTest is not assigned in the inspector, it
    /// falls back to the component on the "Main Camera2" object.
    /// </summary>
    private void Awake()
    {
        Init = this;
        if (mGunshiTest == null)
        {
            mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
        }
        this.initialiseMainviewObject();
        this.mStringToNumimage = GetComponent<StringToNumimage>();
        // PowerStringToNumimage must already be assigned in the inspector; this only re-reads the
        // component from that same object.
        PowerStringToNumimage = PowerStringToNumimage.GetComponent<StringToNumimage>();
        mGlobalMethod = GetComponent<GlobalMethod>();
    }

    //申明参数
    private int oldPowerNum;
    /// <summary>
    /// Set when the lottery, diamond or power button opens the tool window, and blocks the other
    /// two from opening a second copy; BuyGoldSucceed clears it.
    /// </summary>
    [HideInInspector]
    public bool isToolView;
    //购买体力或者进入道具商城购买
    public bool isAddPower;
    //购买道具鉴别相关参数
    private GlobalMethod mGlobalMethod;

    /// <summary>
    /// Picks the label from the current local hour and is called every 60 s from Start. Hours 0–8
    /// show the morning window, 9–13 the midday one, and 14 onward the evening one; at 10:30 the
    /// hour is 10, giving "12:00~14:00", and at 21:00 the hour 21 still gives "17:00~19:00".
    /// </summary>
    private void TimeCanculate()
    {
        int hour = DateTime.Now.Hour;//获得小时数

        if (hour <= 8)
        {
            TimeLabel.text = "7:00~9:00";
        }
        else if (hour >= 9 && hour <= 13)
        {
            TimeLabel.text = "12:00~14:00";

        }
        else if (hour >= 14 && hour <= 18)
        {
            TimeLabel.text = "17:00~19:00";
        }
        else if (hour >= 19)//适配时间相关
        {
            TimeLabel.text = "17:00~19:00";
        }
        else
        {
            TimeLabel.text = string.Empty;
        }

    }

    public int taskDate;
    public GameObject HatAnimagtion;
    public GameObject TieAnimagtion;
    public GameObject ClothesAnimation;
    public GameObject ShoseAnimation;
    public GameObject UmbrellaAnimation;
    public UISprite kerry_lock;
    public string shopAssetBunldName = "TieAnimationHatAnimationUmbrellaAnimationShoseAnimationClothesAnimation.u32";
    private void Start()
    {
        // The first call runs at once (delay 0), then repeats every 60 s, so the label follows the
        // clock while this screen is open.
        InvokeRepeating("TimeCanculate", 0, 60);
        // On the first run this only records today's day-of-year; later runs read it back into
        // taskDate, which stays 0 on the first run.
        if (!PlayerPrefs.HasKey("taskdate"))
        {
            PlayerPrefs.SetInt("taskdate", DateTime.Now.DayOfYear);
        }
        else
        {
            taskDate = PlayerPrefs.GetInt("taskdate");
        }
        // Needs Global.CurrentRole to be loaded already, as it reads the role's money, diamonds,
        // challenge list and power.
        this.Initialization();

        int Date = PlayerPrefs.GetInt("date");
        // "date" holds the day-of-year of the last visit; GetInt returns 0 when the key was never
        // set, so a first run counts as not today.
        bool isToday = Date == DateTime.Now.DayOfYear;

        if (!isToday)
        {
            // Streak rule: if the last visit was yesterday the count grows by one, otherwise it
            // restarts at 0. With a stored date of 45 and today 46, yesterday is 45, so
            // "continuous" goes from 3 to 4; a stored 40 resets it.
            int Continuous = PlayerPrefs.GetInt("continuous");
            // 昨天的DayOfYear, 1月1日时为去年的最后一天
            if (DateTime.Now.AddDays(-1).DayOfYear == Date)
            {
                PlayerPrefs.SetInt("continuous", Continuous + 1);
            }
            else
            {
                PlayerPrefs.SetInt("continuous", 0);
            }

            // Written after the check, so the daily window below opens once per day.
            PlayerPrefs.SetInt("date", DateTime.Now.DayOfYear);


            ShowDayWin();
        }
        // The update notice appears only on a repeat visit the same day, never together with the
        // daily window from the branch above.
        if (isToday && Global.isUpDateNoti)//增加更新通告判定
        {
            GameObject tempGameObject = Instantiate(NotiGameObject) as GameObject;
            tempGameObject.transform.parent = contectsTransform;
            tempGameObject.transform.localPosition = new Vector3(0, 0, -60);
            tempGameObject.transform.localScale = Vector3.one;
        }
        // Must exist before SetHoldEntitys, which adds to it through SetBuffs.
        fashionType = new Dictionary<string, int[]>();
        SetHoldEntitys();
        // These flags ask the screen to reopen a sub-window; each coroutine clears its own flag
        // after use.
        if (Global.returnCustom)
        {
            StartCoroutine(ReturnCustom());
        }
        if (Global.returnLevel)
        {
            StartCoroutine(ReturnLevel());
        }
        SetHaveFashions();
        isAddPower = false;
    }
    private void OnEnable()
    {
    }
    private void Update()
    {
        // Power is redrawn only when it changes, with oldPowerNum as the last drawn value, while
        // gold is redrawn every frame.
        if (oldPowerNum != Global.CurrentRole.power)
        {
            oldPowerNum = Global.CurrentRole.power;
            PowerStringToNumimage.SetNumToImage(oldPowerNum.ToString());
        }
        //金币更新
        string goldNum = Global.CurrentRole == null ? "0" : Convert.ToString(Global.CurrentRole.money);
        mStringToNumimage.SetNumToImage(goldNum);
        // The recovery countdown text shows only while power is below 15; at 15 or more the label
        // is cleared.
        if (Global.CurrentRole.power >= 15)
        {
            CountdownLabel.text = null;
        }
        else
        {
            CountdownLabel.text = Global.DaoShuShiJian;
        }
        // The lock sprite hides once completeList["1"] holds exactly 3 entries, the same condition
        // that lets the challenge button go online.
        if (Global.CurrentRole.completeList.ContainsKey("1"))
        {
            if (Global.CurrentRole.completeList["1"].Count == 3)
            {
                kerry_lock.alpha = 0f;
            }
            else
            {
                kerry_lock.alpha = 1f;
            }
        }
        else
        {
            kerry_lock.alpha = 1f;
        }
    }

    /// <summary>
    /// 初始化方法
    /// </summary>
    private void Initialization()
    {
        // The background track starts only when it isn't already playing, so returning to this
        // scene does not restart it.
        if (!AudioController.IsPlaying("31001"))
        {
            AudioController.Play("31001");
        }
        //金币更新
        string goldNum = Global.CurrentRole == null ? "0" : Convert.ToString(Global.CurrentRole.money);
        mStringToNumimage.SetNumToImage(goldNum);

        //钻石更新
        string diamondNum = Global.CurrentRole.DiamondNum.ToString();
        DiamondStringToNumimage.SetNumToImage(diamondNum);

        //PK次数更新
        string diamondNum_PK = Global.CurrentRole.CompleteChallengeList.Count.ToString();
        DiamondStringToNumimage_PK.SetNumToImage(diamondNum_PK);

        //体力更新
        if (Global.CurrentRole != null)
        {
            // Caching the drawn value keeps Update from redrawing it on its first frame.
            oldPowerNum = Global.CurrentRole.power;
            PowerStringToNumimage.SetNumToImage(oldPowerNum.ToString());
        }


    }

    #region 排行榜  增加挑战按钮状态判别
    /// <summary>
    /// Ranking path: the fetched top roles are cached in Global.TenRoles, then the challenge
    /// friends are fetched, and only after both arrive is the ranking scene loaded.
    /// </summary>
    private void getTenRoleRankingCallback(Dictionary<string, Role> mDic)
    {
        Global.TenRoles = mDic;
        myGlobalMethod.getChallengeFriends(new Action<Dictionary<int, Role>>(getChallengeFriendsRankingCallback));
    }
    private void getChallengeFriendsRankingCallback(Dictionary<int, Role> mDic)
    {
        Global.returnRoles = mDic;
        Application.LoadLevelAsync("017rankingListInterface");
    }

    /// <summary>
    /// Challenge path: like the ranking callback, but it also sets isGetTenRoleList and saves the
    /// ranking roles and the user through DataSave before fetching the challenge friends;
    /// getChallengeFriendsCallback then loads the challenge scene.
    /// </summary>
    private void getTenRoleCallback(Dictionary<string, Role> mDic)
    {
        Global.TenRoles = mDic;
        isGetTenRoleList = true;
        DataSave.Instance.SaveRankingRoles(Global.TenRoles);
        DataSave.Instance.SaveUser(Global.myUser);
        myGlobalMethod.getChallengeFriends(new Action<Dictionary<int, Role>>(getChallengeFriendsCallback));
    }
    private void getChallengeFriendsCallback(Dictionary<int, Role> mDic)
    {
        Global.returnRoles = mDic;
        isGetChallengeList = true;
        Application.LoadLevel("04challengeView");
    }
    #endregion


    /// <summary>
    /// Called from Awake. Six buttons share onBtnMainviewShop, which tells them apart by GameObject
    /// name, so renaming one of those objects changes which window opens.
    /// </summary>
    private void initialiseMainviewObject()
    {
        UIEventListener.Get(btnMainViewStart).onClick = onBtnMainviewStart;

        UIEventListener.Get(btnMainviewFashions).onClick = onBtnMainviewShop;
        UIEventListener.Get(btnMainviewScenes).onClick = onBtnMainviewShop;
        UIEventListener.Get(btnMainviewRisk).onClick = onBtnMainviewShop;
        UIEventListener.Get(btnMainViewZhunDian).onClick = onBtnMainviewShop;
        UIEventListener.Get(btnMainViewTask).onClick = onBtnMainviewShop;
        UIEventListener.Get(btnMainViewHuodong).onClick = onBtnMainviewShop;
        UIEventListener.Get(btnMainviewChallenge).onClick = onBtnMainviewChallenge;

        UIEventListener.Get(btnMainSystem).onClick = onBtnMainviewSystem;
        UIEventListener.Get(btnMoney).onClick = OnBtnMoney;

        UIEventListener.Get(btnRanking).onClick = OnBtnRanking;

        UIEventListener.Get(btnAddPower).onClick = OnBtnAddPower;
        UIEventListener.Get(btnAddDiamond).onClick = OnBtnAddDiamond;
        UIEventListener.Get(btnAddGold).onClick = OnBtnAddGold;


        UIEventListener.Get(btnLottery).onClick = OnBtnLottery;
    }

    /// <summary>
    /// Shares its guard with the diamond and power buttons: isToolView stops a second tool window,
    /// and any view held in Global.CurrentViewGo is destroyed first.
    /// </summary>
    public void OnBtnLottery(GameObject go)
    {
        //不允许同时开两个商店
        if (isToolView)
        {
            return;
        }
        isToolView = true;

        if (Global.CurrentViewGo != null)
        {
            Destroy(Global.CurrentViewGo);
        }

        ShowView(mainViewToolWindows);
        // False here tells the tool window that it was not opened for power.
        this.isAddPower = false;
    }

    private void OnBtnAddGold(GameObject go)
    {
        // Only forwards the "BuyGold" order; it opens no window and does not touch isToolView.
        mGunshiTest.Order("BuyGold");
    }

    private void OnBtnAddDiamond(GameObject go)
    {
        //不允许同时开两个商店
        if (isToolView)
        {
            return;
        }
        isToolView = true;

        if (Global.CurrentViewGo != null)
        {
            Destroy(Global.CurrentViewGo);
        }

        ShowView(mainViewToolWindows);
    }

    private void OnBtnAddPower(GameObject go)
    {
        //不允许同时开两个商店
        if (isToolView)
        {
            return;
        }
        isToolView = true;

        if (Global.CurrentViewGo != null)
        {
            Destroy(Global.CurrentViewGo);
        }

        ShowView(mainViewToolWindows);
        // Set after ShowView starts, but the window itself is created only when the tween
        // finishes, so the flag is already in place by then.
        this.isAddPower = true;
    }

    private void OnBtnRanking(GameObject go)
    {

        AudioController.Play("24001");
        // A non-empty Global.TenRoles serves as a cache and skips the network fetch; an empty one
        // shows a loading indicator and runs the two-step fetch.
        if (Global.TenRoles.Count.Equals(0))
        {
            myGlobalMethod.CreateLoading(contectsTransform);
            myGlobalMethod.getTenRole(new Action<Dictionary<string, Role>>(getTenRoleRankingCallback));
        }
        else
        {
            Application.LoadLevelAsync("017rankingListInterface");
        }
    }

    private void OnBtnMoney(GameObject go)
    {
        AudioController.Play("24001");
        // The same squash-and-open sequence as ShowView, but for the recharge window.
        TweenScale tween1 = TweenScale.Begin(mainBGPanel, tweenDuation, new Vector3(0.01f, 1.0f, 1f));
        tween1.onFinished += new UITweener.OnFinished((tween) =>
        {
            GameObject viewT = Instantiate(rechargeViewWindows) as GameObject;
            viewT.transform.parent = contectsTransform;
            viewT.transform.localPosition = new Vector3(0f, 0, 1f);
            viewT.transform.localScale = Vector3.one;
            NGUITools.SetActive(mainviewPanel, false);
            TweenScale.Begin(mainBGPanel, tweenDuation, Vector3.one);
        });
    }

    public void onBtnMainviewStart(GameObject mGameObject)
    {
        AudioController.Play("24001");
        // When LoadOnce is 0, noLevel is set to 99 before the start window opens; both branches
        // open the same window.
        if (Global.LoadOnce.Equals(0))
        {
            Global.noLevel = 99;//约定的区分经典模式推关的值
            ShowView(mainViewStartWindows);
        }
        else
        {
            ShowView(mainViewStartWindows);
        }
    }
    private void onBtnMainviewShop(GameObject mGameObject)
    {
        // Names without a case only play the click sound. The last four cases also hide
        // btnGoldAndPower, and ZhunDian and Huodong are opened as instantiated copies of their
        // scene objects.
        switch (mGameObject.name)
        {
            case "Fashions":
                ShowView(mainViewFashionWindows);
                break;
            case "Scenes":
                ShowView(mainViewSceneWindows);
                break;
            case "Risks":
                btnGoldAndPower.SetActive(false);
                ShowView(mainViewRiskWindows);
                break;
            case "Tasks":
                btnGoldAndPower.SetActive(false);
                ShowView(mainViewTaskWindows);
                break;
            case "ZhunDian":
                btnGoldAndPower.SetActive(false);
                ShowView(ZhunDian.gameObject);
                break;
            case "ActivityBtn":
                btnGoldAndPower.SetActive(false);
                ShowView(Huodong.gameObject);
                break;
        }

        AudioController.Play("24001");
    }

    public void onBtnMainviewChallenge(GameObject mGameObject)
    {
        //初次游戏选择是否要进行新手教学
        if (Global.CurrentRole.completeList.Count == 0)
        {
            // Spawns the obj prefab as a child of the challenge button, at a fixed local offset
            // and a scale of 41.
            GameObject hand = Instantiate(obj) as GameObject;
            hand.transform.parent = btnMainviewChallenge.transform;
            hand.transform.localPosition = new Vector3(10f, 68.5f, -45f);
            hand.transform.localScale = new Vector3(41f, 41f, 41f);
        }
        //未完成一二三关 状态
        else if (!Global.CurrentRole.completeList.ContainsKey("1") || Global.CurrentRole.completeList["1"].Count < 3)
        {
            // Reached when the role has progress but level "1" holds fewer than 3 entries; the
            // same pointer is shown.
            GameObject hand = Instantiate(obj) as GameObject;
            hand.transform.parent = btnMainviewChallenge.transform;
            hand.transform.localPosition = new Vector3(10f, 68.5f, -45f);
            hand.transform.localScale = new Vector3(41f, 41f, 41f);
        }
        //完成一二三关 状态
        if (Global.CurrentRole.completeList.ContainsKey("1") && Global.CurrentRole.completeList["1"].Count == 3)
        {
            AudioController.Play("24001");
            // Throttle: the online refresh runs at most once per 10 s. Within that window the
            // challenge scene loads straight away, using the lists already cached in Global.
            if (Global.canUpdateChallengeList)
            {
                Global.canUpdateChallengeList = false;
                Invoke("ChangeUpdateChallengeListState", 10);
                // An empty account lets createCountAuto make a new one; the returned user's name
                // is then stored as the account.
                string account = !PlayerPrefs.HasKey("account") ? string.Empty : PlayerPrefs.GetString("account");
                User user = DataSave.Instance.GetUser();
                myGlobalMethod.CreateLoading(contectsTransform);
                float t1 = Time.time;
                myGlobalMethod.createCountAuto(account, new Action<User>((User user1) =>
                {
                    Global.myUser = user1;

                    if (string.IsNullOrEmpty(account))
                    {
                        PlayerPrefs.SetString("account", Global.myUser.name);
                    }
                    float t2 = Time.time;
                    Debug.Log("创建角色用时" + (t2 - t1));
                    // With a role id under key "1", the role is loaded, its id, rankings, score
                    // and challenge list are copied into the current role, the role is saved, and
                    // the rankings are fetched. Otherwise a new role is created and its id is
                    // registered under "1".
                    if (user1.RoleList != null && user1.RoleList.ContainsKey("1") && !string.IsNullOrEmpty(user1.RoleList["1"]))
                    {
                        float t3 = Time.time;
                        myGlobalMethod.LoadRoleById(user1.RoleList["1"], new Action<Role>((Role role) =>
                        {
                            // A null role queues the INPUT_ERROR window and ends the chain, so no
                            // scene is loaded.
                            if (role == null)
                            {
                                WindowConstans.windowList.Add(WindowConstans.INPUT_ERROR);
                                return;
                            }
                            Global.CurrentRole._id = role._id;
                            Global.CurrentRole.rankings = role.rankings;
                            Global.CurrentRole.Score = role.Score;
                            Global.CurrentRole.CompleteChallengeList = role.CompleteChallengeList;
                            float t4 = Time.time;
                            Debug.Log("登录角色用的时间" + (t4 - t3));
                            myGlobalMethod.SaveRole(Global.CurrentRole, new Action<string>((string s1) =>
                            {
                                myGlobalMethod.getTenRole(new Action<Dictionary<string, Role>>(getTenRoleCallback));
                            }));
                        }));
                    }
                    else
                    {
                        myGlobalMethod.createRole(Global.CurrentRole.name, new Action<Role>((Role role) =>
                        {
                            if (role == null)
                            {
                                WindowConstans.windowList.Add(WindowConstans.INPUT_ERROR);
                                return;
                            }
                            Global.CurrentRole._id = role._id;
                            Global.CurrentRole.rankings = role.rankings;
                            Global.CurrentRole.Score = role.Score;
                            Global.CurrentRole.CompleteChallengeList = role.CompleteChallengeList;
                            // RoleList may be missing or may hold an empty id; in both cases key
                            // "1" ends up pointing to the new role.
                            if (Global.myUser.RoleList == null)
                            {
                                Global.myUser.RoleList = new Dictionary<string, string>();
                            }
                            if (!Global.myUser.RoleList.ContainsKey("1"))
                            {
                                Global.myUser.RoleList.Add("1", Global.CurrentRole._id);
                            }
                            else if (Global.myUser.RoleList.ContainsKey("1") && string.IsNullOrEmpty(Global.myUser.RoleList["1"]))
                            {
                                Global.myUser.RoleList["1"] = Global.CurrentRole._id;
                            }
                            DataSave.Instance.SaveRole(Global.CurrentRole);
                            // The user is saved before the role, and the ranking fetch runs only
                            // after both saves report back.
                            myGlobalMethod.SaveUser(Global.myUser, new Action<string>((string s) =>
                            {
                                myGlobalMethod.SaveRole(Global.CurrentRole, new Action<string>((string s1) =>
                                {
                                    myGlobalMethod.getTenRole(new Action<Dictionary<string, Role>>(getTenRoleCallback));
                                }));
                            }));
                        }));
                    }
                }));
            }
            else
            {
                Application.LoadLevel("04challengeView");
            }



        }
    }

    private void ChangeUpdateChallengeListState()
    {
        Global.canUpdateChallengeList = true;
    }

    private void onBtnMainviewSystem(GameObject mGameObject)
    {
        AudioController.Play("24001");
        Application.LoadLevel("015systemInterface");
    }

    /// <summary>
    /// Every held entity id must exist in Global.Fashions, or the indexer throws. The item's Gold,
    /// Life, Slow and Speed are converted to int and applied per type.
    /// </summary>
    private void SetHoldEntitys()
    {
        foreach (string i in Global.CurrentRole.HoldEntitys.Values)
        {
            UiFashion temp = Global.Fashions[i];
            int gold = Convert.ToInt32(temp.Gold);
            int life = Convert.ToInt32(temp.Life);
            int slow = Convert.ToInt32(temp.Slow);
            int speed = Convert.ToInt32(temp.Speed);
            int[] buffs = { gold, life, slow, speed };
            SetBuffs(temp.Type, buffs);
        }
    }

    /// <summary>
    /// Replaces the buff array for the type, then recomputes all the totals.
    /// </summary>
    public void SetBuffs(string type, int[] buffs)
    {
        if (!fashionType.ContainsKey(type))
        {
            fashionType.Add(type, buffs);
        }
        else
        {
            fashionType[type] = buffs;
        }
        TakeFashion();
    }

    /// <summary>
    /// The totals are rebuilt from zero on each call, so repeated calls never double them. A hat
    /// {5,0,0,1} plus a tie {2,1,0,0} give goldBuff 7, lifeBuff 1, slowBuff 0 and speedBuff 1. The
    /// isHat, isTie, isClothes and isShose flags are only set to true here, never to false, and
    /// type "4" sets no flag.
    /// </summary>
    private void TakeFashion()
    {
        Global.goldBuff = 0;
        Global.lifeBuff = 0;
        Global.slowBuff = 0;
        Global.speedBuff = 0;
        foreach (int[] buffs in fashionType.Values)
        {
            Global.goldBuff += buffs[0];
            Global.lifeBuff += buffs[1];
            Global.slowBuff += buffs[2];
            Global.speedBuff += buffs[3];
        }
        if (fashionType.ContainsKey("0"))
        {
            Global.isHat = true;
        }
        if (fashionType.ContainsKey("1"))
        {
            Global.isTie = true;
        }
        if (fashionType.ContainsKey("2"))
        {
            Global.isClothes = true;
        }
        if (fashionType.ContainsKey("3"))
        {
            Global.isShose = true;
        }
    }

    private void ShowDayWin()
    {
        GameObject dayWin = Instantiate(dayViewWindows) as GameObject;
        dayWin.transform.parent = contectsTransform;
        dayWin.transform.localPosition = new Vector3(0, 0, -26);
        dayWin.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Waits 0.2 s, opens the start window, then clears Global.returnLevel, so each request opens
    /// it once.
    /// </summary>
    IEnumerator ReturnLevel()
    {
        yield return new WaitForSeconds(0.2f);
        ShowView(mainViewStartWindows);
        Global.returnLevel = false;
    }

    IEnumerator ReturnCustom()
    {
        yield return new WaitForSeconds(0.2f);
        ShowView(mainViewStartLevelsWindows);
        Global.returnCustom = false;
    }


    //加载场景里的模型

    //Load In Start
    private string FileLocalPath()
    {
        // The default base is the streaming-assets folder, which the Android and iPhone players
        // replace with their own folder. Every result ends in "/Assetbundles/clothes/", so a
        // bundle file name can be appended directly.
        string str = "file://" + Application.streamingAssetsPath + "/Assetbundles/clothes/";
        if (Application.platform == RuntimePlatform.Android)
        {
            str = "file:///mnt/sdcard/Assetbundles/clothes/";
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            str = "file://" + Application.persistentDataPath + "/Assetbundles/clothes/";
        }

        return str;
    }

    private void LoadAnimationPrefab(string fileName)
    {
        StartCoroutine(loadGO(fileName));
    }

    IEnumerator loadGO(string FileName)
    {
        // Cleared first, because the five Add calls below would throw on keys that already exist.
        Global.AnimationPrefabInShop.Clear();
        string filePath = FileLocalPath() + FileName;
        WWW www = new WWW(filePath);
        yield return www;
        // These locals hide the public fields of the same names, so the inspector prefabs stay
        // unchanged.
        GameObject HatAnimagtion = www.assetBundle.Load("HatAnimation") as GameObject;
        GameObject TieAnimagtion = www.assetBundle.Load("TieAnimation") as GameObject;
        GameObject ClothesAnimation = www.assetBundle.Load("ClothesAnimation") as GameObject;
        GameObject ShoseAnimation = www.assetBundle.Load("ShoseAnimation") as GameObject;
        GameObject UmbrellaAnimation = www.assetBundle.Load("UmbrellaAnimation") as GameObject;

        Global.AnimationPrefabInShop.Add("0", HatAnimagtion);
        Global.AnimationPrefabInShop.Add("1", TieAnimagtion);
        Global.AnimationPrefabInShop.Add("2", ClothesAnimation);
        Global.AnimationPrefabInShop.Add("3", ShoseAnimation);
        Global.AnimationPrefabInShop.Add("4", UmbrellaAnimation);

        HatAnimagtion = null;
        TieAnimagtion = null;
        ClothesAnimation = null;
        ShoseAnimation = null;
        UmbrellaAnimation = null;

        // Unload(false) releases the bundle but keeps the loaded prefabs usable through the
        // dictionary.
        www.assetBundle.Unload(false);
        www = null;
    }

    /// <summary>
    /// Builds Global.HaveFashions keyed by fashion Type, and two held entities of the same Type
    /// make Add throw. It then fills any of the shop keys "0" to "4" still missing (hat, tie,
    /// clothes, shoes, umbrella) with the inspector prefabs, leaving entries that loadGO already
    /// set.
    /// </summary>
    private void SetHaveFashions()
    {
        Dictionary<string, UiFashion> haveFashions = new Dictionary<string, UiFashion>();
        foreach (string i in Global.CurrentRole.HoldEntitys.Values)
        {
            UiFashion temp = Global.Fashions[i];
            haveFashions.Add(temp.Type, temp);
        }
        Global.HaveFashions = haveFashions;


        if (!Global.AnimationPrefabInShop.ContainsKey("0"))
            Global.AnimationPrefabInShop.Add("0", HatAnimagtion);
        if (!Global.AnimationPrefabInShop.ContainsKey("1"))
            Global.AnimationPrefabInShop.Add("1", TieAnimagtion);
        if (!Global.AnimationPrefabInShop.ContainsKey("2"))
            Global.AnimationPrefabInShop.Add("2", ClothesAnimation);
        if (!Global.AnimationPrefabInShop.ContainsKey("3"))
            Global.AnimationPrefabInShop.Add("3", ShoseAnimation);
        if (!Global.AnimationPrefabInShop.ContainsKey("4"))
            Global.AnimationPrefabInShop.Add("4", UmbrellaAnimation);
    }


    /// <summary>
    /// Downloads a bundle through DownloadUpdatePanelScript, whose completion runs LoadSceneAction:
    /// that loads the shop bundle and starts the per-fashion downloads.
    /// </summary>
    private void DownLoadAnimationPrefab(string assetbundlename, string path)
    {
        DownloadUpdatePanelScript.Init.LoadScene(assetbundlename, path, LoadSceneAction);
    }

    private void LoadSceneAction()
    {
        LoadAnimationPrefab(shopAssetBunldName);
        DownLoadAnimationInScene("clothes/");
    }

    private void DownLoadAnimationInScene(string path)
    {
        // Snapshots HaveFashions into parallel arrays so that names and types share an index; an
        // empty dictionary starts nothing.
        int length = Global.HaveFashions.Count;
        indexScene = 0;
        nameScenes = new string[length];
        typeSenes = new string[length];
        int i = 0;
        foreach (KeyValuePair<string, UiFashion> kvp in Global.HaveFashions)
        {
            nameScenes[i] = kvp.Value.AssetBundleName;
            typeSenes[i] = kvp.Value.Type;
            i++;
        }
        if (length != 0)
        {
            DownloadUpdatePanelScript.Init.LoadScene(nameScenes[indexScene], path, DownLoadInScene);
        }
    }

    /// <summary>
    /// Completion callback of each download, which chains the next so that bundles load one at a
    /// time. With 2 fashions: index 0 loads, the callback makes the index 1 and loads it, the next
    /// callback makes it 2, and LoadSceneGO starts.
    /// </summary>
    private void DownLoadInScene()
    {
        indexScene++;
        if (indexScene < Global.HaveFashions.Count)
        {
            DownloadUpdatePanelScript.Init.LoadScene(nameScenes[indexScene], "clothes/", DownLoadInScene);
        }
        else
        {
            StartCoroutine(LoadSceneGO(nameScenes));
        }
    }

    IEnumerator LoadSceneGO(string[] assetName)
    {
        // Loads each bundle's main asset and stores it under the matching typeSenes entry;
        // AnimationPrefabsInScene.Add throws if that type is already present.
        for (int i = 0; i < assetName.Length; i++)
        {
            string filePath = FileLocalPath() + assetName[i];
            WWW www = new WWW(filePath);
            yield return www;
            GameObject mGameObject = www.assetBundle.mainAsset as GameObject;
            Global.AnimationPrefabsInScene.Add(typeSenes[i], mGameObject);
            mGameObject = null;
            www.assetBundle.Unload(false);
            www = null;
        }
    }

    public void SetDiamondNum(string strNum)
    {
        this.DiamondStringToNumimage.SetNumToImage(strNum);
    }

    public void SetGoldNum(string money)
    {
        mStringToNumimage.SetNumToImage(money);
    }


    public float tweenDuation = 0.3f;
    /// <summary>
    /// Squashes mainBGPanel to 1% width over tweenDuation seconds. Only when that finishes is the
    /// view created under contectsTransform at z 1, the main panel hidden and the background scaled
    /// back, so code that runs right after a ShowView call still runs before the view exists.
    /// </summary>
    void ShowView(GameObject viewGo)
    {
        TweenScale tween1 = TweenScale.Begin(mainBGPanel, tweenDuation, new Vector3(0.01f, 1.0f, 1f));
        tween1.onFinished += new UITweener.OnFinished((tween) =>
        {
            GameObject view = Instantiate(viewGo) as GameObject;
            view.transform.parent = contectsTransform;
            view.transform.localPosition = new Vector3(0f, 0, 1);
            view.transform.localScale = Vector3.one;
            NGUITools.SetActive(mainviewPanel, false);
            TweenScale.Begin(mainBGPanel, tweenDuation, Vector3.one);
        });
    }

    /// <summary>
    /// Clears isToolView so a tool window can open again. The request sends the new total, not the
    /// increment: with money 100 and GoldNum 50 it carries 150, and local money becomes 150 at
    /// once, without waiting for the reply.
    /// </summary>
    public void BuyGoldSucceed(int GoldNum)
    {
        this.isToolView = false;
        AudioController.Play("24001");
        mGlobalMethod.CreateLoading(this.transform);
        DemondToGoldConfig mDemondToGoldConfig = new DemondToGoldConfig()
        {
            DemondNum = 0,
            GoldNum = Global.CurrentRole.money + GoldNum,
            RoleId = Global.CurrentRole._id
        };

        this.mGlobalMethod.DemondToGold(mDemondToGoldConfig, new Action<Role>(this.BuyGoldCallback));

        Global.CurrentRole.money += GoldNum;
        this.SetGoldNum(Global.CurrentRole.money.ToString());

        DataSave.Instance.SaveRole(Global.CurrentRole);
    }

    /// <summary>
    /// Removes the loading indicator made in BuyGoldSucceed and plays a sound; the returned role is
    /// not applied.
    /// </summary>
    private void BuyGoldCallback(Role mRole)
    {
        mGlobalMethod.DeleteLoading();
        AudioController.Play("24002");
    }
}
