/*
 * Drives the loading scene. Start runs GetNoti, which first parses the bundled XML tables into the
 * Global dictionaries through ReadServerXML and then compares the notice version with the one
 * saved in PlayerPrefs. ReadServerXML then resumes a saved role, shows name entry, or, with no
 * saved user, loads each atlas bundle in turn through LoadSceneAction and LoadAtlas before asking
 * the server for an account. From there createCountAutoCallback, loadRoleTryCallback and the
 * name-entry button lead to createRoleCallback or CompareChallengeList, which open the next scene.
 * The fields index and count carry the bundle chain's position across callbacks, and isClick keeps
 * one role creation in flight.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using DordeFen;
using Object = UnityEngine.Object;

public class loadingUI : MonoBehaviour
{
    public GameObject        Tips;            // 提示层

    public UIButton          EnterBtn;

    public TextAsset         text;

    private gunshiTest        mGunshiTest;

    private int              sectionState;    // 获取剧情状态
    private string           sectionName;     // 获取剧情背景音效名称
    
    private DownloadUpdatePanelScript mDownloadUpdatePanelScript;

    /// <summary> 最新版本请求 </summary>
    private string           newVersion;

    /// <summary> 运动的目标位置 </summary>
    public Transform         TargeTransform;

    public TextAsset         CustomTextAsset;
    public GameObject        inputObj;
    public UIInput           nameInput;
    public GameObject        btnYes;
    public GameObject        randomBtn;
    public GlobalMethod      MyGlobalMethod;
    private string           account;
    private float            mTimer;
    private bool             isClick;
    public  UISlider         MUiSlider;
    private GlobalMethod     mGlobalMethod;
    public  TextAsset        noticeStr;
    public  TextAsset        xmlStr;
    public  UIAtlas          FourAtlas;
    public  UIAtlas          FiveAtlas;
    
    /// <summary>
    /// Number of atlas names to request in the bundle chain, set just before the chain starts.
    /// </summary>
    private int              count;
    /// <summary>
    /// Position in Global.UiAtlasNameList shared by the first request and each LoadSceneAction
    /// callback; starts at 0 as a field default.
    /// </summary>
    private int              index;
    /// <summary>
    /// Open challenges still to be closed; counts down as CompareChallengeList sends each result.
    /// </summary>
    private int              challengeCount;
    private string           mmStr   = "30";  //时间重置限制
    private int              mmScore = 2000;  //分数重置限制
    private int              mScore  = 600000;
    /// <summary>
    /// Appended to each atlas name to form the bundle name passed to LoadScene.
    /// </summary>
    private string           suffix  = ".u32";
    /// <summary>
    /// Collects the current role's challenges whose EndScore is 0, filled by CompareChallengeList.
    /// </summary>
    private List<ChallengeOp> noChallengeOps = new List<ChallengeOp>();

	void Awake()
	{
        //初始化非法关键词
        KeywordsFilterClass.Init(text);
        UIEventListener.Get(EnterBtn.gameObject).onClick = OnClickEnterBtn;

        mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
        MyGlobalMethod = GameObject.Find("Main Camera2").GetComponent<GlobalMethod>();
        #region 首次启动创建账号
        // Stays empty when no account was saved, which lets SaveAccountToText store the first
        // account name later.
        account = !PlayerPrefs.HasKey("account") ? string.Empty : PlayerPrefs.GetString("account");
        if (!PlayerPrefs.HasKey("firstloading"))
        {
            Global.LoadOnce = 0;
            // On first launch the key is written as 0, so LoadOnce is 0 for this run.
            PlayerPrefs.SetInt("firstloading", 0);
        }
        else
        {
            // Any stored value other than 1 is read as 0.
            Global.LoadOnce = PlayerPrefs.GetInt("firstloading").Equals(1) ? 1 : 0;
        }
        #endregion

        #region 累计登陆天数=0
        if (!PlayerPrefs.HasKey("continuous"))
        {
            PlayerPrefs.SetInt("continuous", 0);
        }
        #endregion

        #region 首次商店图标闪烁
        // The key is set to 1 only when absent, so a later saved value is kept on each launch
        // after that.
        if (!PlayerPrefs.HasKey("firstClickShopBtn"))
        {
            PlayerPrefs.SetInt("firstClickShopBtn", 1);
        }

        Global.FirstClickShopBtn = PlayerPrefs.GetInt("firstClickShopBtn");
        #endregion
	}

    #region Start is called just before any of the Update methods is called the first time.
    void Start()
	{
        // Empties the Global tables before they are filled again.
        ClearDictionaryXML();
        mDownloadUpdatePanelScript = DownloadUpdatePanelScript.Init;

        // Plays the audio clip registered under this id in the AudioController.
        AudioController.Play("31001");
		UIEventListener.Get(btnYes).onClick  = onClickBtnYes;
        UIEventListener.Get(randomBtn).onClick = ClickRandom;

        // StartCoroutine runs GetNoti up to its first yield at once, so ReadServerXML and
        // everything it triggers run before Start returns.
        StartCoroutine(GetNoti());
        
        NGUITools.SetActive(MUiSlider.gameObject, true);

        #region error
        // Falls back to the GlobalMethod on this object when the field was not assigned.
        if (mGlobalMethod == null)
        {
            mGlobalMethod = GetComponent<GlobalMethod>();
        }

        if (Global.TenRoles.Count.Equals(0))
        {
        }
        #endregion
    }
    #endregion

    public void GetLastTick()
    {
    }

    /// <summary>
    /// Enters the player name btn.
    /// </summary>
    private void OnClickEnterBtn(GameObject go)
    {
        Tips.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clicks the random.
    /// </summary>
    private void ClickRandom(GameObject go)
	{
        // Random.Range with integers excludes the upper bound, so each index lies in 0 to Count-1;
        // each list needs at least one entry.
        int tempL = UnityEngine.Random.Range(0, Global.RoleNames["l_nmList"].Count);
        int tempC = UnityEngine.Random.Range(0, Global.RoleNames["c_nmList"].Count);
        int tempF = UnityEngine.Random.Range(0, Global.RoleNames["f_nmList"].Count);

        string surname = Global.RoleNames["l_nmList"][tempL];
        string middle_name = Global.RoleNames["c_nmList"][tempC];
        string first_name = Global.RoleNames["f_nmList"][tempF];
        // Joins the parts as first, middle, surname: picks "A", "B" and "C" from f, c and l give
        // "ABC".
        string tempName = first_name + middle_name + surname;

        nameInput.text = tempName;
	}

    private void createCountAutoCallback(User mUser)
    {
        // 创建用户成功
        Global.myUser = mUser;
        SaveAccountToText();
        // A role is loaded only when slot "1" of the user's role list holds a non-empty id;
        // otherwise name entry is shown and the slider hidden.
        if (mUser.RoleList != null && mUser.RoleList.ContainsKey("1") && !string.IsNullOrEmpty(mUser.RoleList["1"]))
        {
            MyGlobalMethod.LoadRoleById(mUser.RoleList["1"], loadRoleTryCallback);
        }
        else
        {
            NGUITools.SetActive(inputObj, true);
            NGUITools.SetActive(MUiSlider.gameObject, false);
        }
    }

    private void loadRoleTryCallback(Role mRole)
    {
        // A role without owner or serverId counts as a failed load: an error window is queued and
        // the game quits after eight seconds through QuitGame.
        if (mRole == null || mRole.owner == null || mRole.serverId == null)
        {
            WindowConstans.windowList.Add(WindowConstans.INPUT_ERROR);
            StartCoroutine(QuitGame());
            return;
        }
        
        // A role with an empty name sends the player to name entry instead of resuming.
        if (!string.IsNullOrEmpty(mRole.name))
        {
            if (!PlayerPrefs.HasKey("date"))
            {
                PlayerPrefs.SetInt("date", 0);
            }

            Global.CurrentRole = mRole;
            if (Global.LoadOnce.Equals(0))
            {
                Global.levels  = 1;
                Global.noLevel = 99;
            }
                
            // Expects an object named "MusicManager" with an updatePower component in the scene.
            updatePower mUpdatePower = GameObject.Find("MusicManager").GetComponent<updatePower>();
            mUpdatePower.SetPower();
            StartCoroutine(CompareChallengeList(Global.CurrentRole));
            MUiSlider.sliderValue = 1f;
        }
        else
        {
            NGUITools.SetActive(inputObj, true);
            NGUITools.SetActive(MUiSlider.gameObject, false);
        }
    }

    void OnGUI()
    {
    }

    private void onClickBtnYes(GameObject mGameObject)
    {

        // Names rejected by TextFilter bring up the tips layer, which OnClickEnterBtn hides again.
        if (!TextFilter.FilterForBool(nameInput.text))
        {
            Tips.gameObject.SetActive(true);
            return;
        }

        // isClick blocks a second submit until createRoleCallback fails and resets it.
        if (!string.IsNullOrEmpty(nameInput.text) && !isClick)
        {
            // 创建角色
            isClick      = true;
            // The role is named and saved locally, together with the user, before the server call.
            Global.CurrentRole = DataSave.Instance.GetRole();
            Global.CurrentRole.name = nameInput.text;
            DataSave.Instance.SaveRole(Global.CurrentRole);
            DataSave.Instance.SaveUser(Global.myUser);

            if (!PlayerPrefs.HasKey("date"))
            {
                PlayerPrefs.SetInt("date", 0);
            }

            if (Global.LoadOnce.Equals(0))
            {
                Global.levels  = 1;
                Global.noLevel = 99;
            }

            updatePower mUpdatePower = GameObject.Find("MusicManager").GetComponent<updatePower>();
            mUpdatePower.SetPower();
            // The role is made on the server; createRoleCallback opens the next scene.
            MyGlobalMethod.createRole(nameInput.text, createRoleCallback);
        }
        else
        {
            // Reached for an empty name or while a creation is already in progress.
            WindowConstans.windowList.Add(WindowConstans.INPUT_ERROR);
        }
    }
    

    private void createRoleCallback(Role mRole)
    {
        if (mRole == null || mRole.owner == null || mRole.serverId == null)
        {
            // On failure the input is reset and the loading and slider removed so the player can
            // try another name.
            WindowConstans.windowList.Add(WindowConstans.INPUT_ERROR);
            isClick = false;
            nameInput.text = string.Empty;           
            
            MyGlobalMethod.DeleteLoading();
            MUiSlider.sliderValue = 0f;
            NGUITools.SetActive(MUiSlider.gameObject, false);
            return;
        }
        
        NGUITools.SetActive(inputObj, false);

        Global.CurrentRole = mRole;
        if (Global.myUser.RoleList == null)
        {
            Global.myUser.RoleList = new Dictionary<string, string>();
        }

        // Slot "1" is filled only when it is missing or empty, so an id already stored there is
        // kept.
        if (!Global.myUser.RoleList.ContainsKey("1"))
        {
            Global.myUser.RoleList.Add("1", Global.CurrentRole._id);
        }
        else if (Global.myUser.RoleList.ContainsKey("1") && string.IsNullOrEmpty(Global.myUser.RoleList["1"]))
        {
            Global.myUser.RoleList["1"] = Global.CurrentRole._id;
        }
        // The save callback does nothing, so the scene change below does not wait for it.
        MyGlobalMethod.SaveUser(Global.myUser, delegate(string s) {});
        MUiSlider.sliderValue = 1f;
        if (Global.LoadOnce.Equals(0))
        {
            Global.levels  = 1;
            Global.noLevel = 99;
        }
        // Loads the main view directly after a successful creation, whatever the LoadOnce value.
        Application.LoadLevel("03mainView");
    }

    private void SaveAccountToText()
    {
        // Writes the account name only when none was saved at Awake.
        if (string.IsNullOrEmpty(account))
        {
            PlayerPrefs.SetString("account", Global.myUser.name);
        }
    }

    private IEnumerator QuitGame()
    {
        // Gives the queued error window eight seconds on screen before the application exits.
        yield return new WaitForSeconds(8);

        Application.Quit();
    }

    private void ReadServerXML(string source)
    {
        ClearDictionaryXML();
        
        List<string> l_nm = new List<string>();
        List<string> c_nm = new List<string>();
        List<string> f_nm = new List<string>();

        XMLParser parser  = new XMLParser();
        XMLNode rootNode  = parser.Parse(source);
        // Each table child under the first ROOT element is one row; its attributes are read by
        // path with the row index i.
        XMLNodeList nodeList = rootNode.GetNodeList("ROOT>0>table");
        for (int i = 0; i < nodeList.Count; i++)
        {
            
            string id = rootNode.GetValue("ROOT>0>table>" + i + ">@id");
            string xmltype = rootNode.GetValue("ROOT>0>table>" + i + ">@xmltype");
            // Rows are routed by their xmltype attribute; a type matching none of the branches is
            // skipped.
            if (xmltype.Equals("customs") )
            {
                string name      = rootNode.GetValue("ROOT>0>table>" + i + ">@name");
                string level     = rootNode.GetValue("ROOT>0>table>" + i + ">@level");
                string customs   = rootNode.GetValue("ROOT>0>table>" + i + ">@customs");
                string AtlasName = rootNode.GetValue("ROOT>0>table>" + i + ">@atlasname");
                string SpriteName= rootNode.GetValue("ROOT>0>table>" + i + ">@spritename");
                string SceneName = rootNode.GetValue("ROOT>0>table>" + i + ">@scenename");

                string Gold      = rootNode.GetValue("ROOT>0>table>" + i + ">@gold");
                string Diamond   = rootNode.GetValue("ROOT>0>table>" + i + ">@diamond");
                string Hdscene   = rootNode.GetValue("ROOT>0>table>" + i + ">@hdscene");
                string Sdscene   = rootNode.GetValue("ROOT>0>table>" + i + ">@sdscene");

                // Convert.ToInt32 throws FormatException for text that is not an integer, so level
                // must be numeric.
                int  tempLevel = Convert.ToInt32(level);
                // Registers one atlas per name for rows with level above 3 and an id under four
                // characters: id "12", level "4", atlas "X" adds "X" with "4". UiAtlasNameList and
                // UiAtlasLevelList stay parallel, which LoadAtlas relies on.
                if (tempLevel > 3 && id.Length < 4 && !Global.UiAtlasNameList.Contains<string>(AtlasName))
                {
                    Global.UiAtlasNameList.Add(AtlasName);
                    Global.UiAtlasLevelList.Add(level);
                }
                
                // Ids of four or more characters become UiCustom entries; shorter ids become
                // UiLevel entries carrying the HD and SD scene names.
                if (id.Length >= 4)
                {
                    UiCustom mCustom = new UiCustom()
                    {
                        ID         = id,
                        Name       = name,
                        Level      = Convert.ToInt32(level),
                        Customs    = customs, 
                        AtlasName  = AtlasName, 
                        SpriteName = SpriteName, 
                        SceneName  = SceneName,

                        Gold       = Convert.ToInt32(Gold),
                        Diamond    = Convert.ToInt32(Diamond)
                    };
                    // Dictionary.Add throws ArgumentException if an id repeats within the same
                    // table.
                    Global.Customs.Add(mCustom.ID, mCustom);
                }
                else
                {
                    UiLevel mLevel = new UiLevel()
                    {
                        ID         = id,
                        Name       = name,
                        Level      = Convert.ToInt32(level),
                        AtlasName  = AtlasName,
                        SpriteName = SpriteName,

                        Gold       = Convert.ToInt32(Gold),
                        Diamond    = Convert.ToInt32(Diamond),
                        Hdscene    = Hdscene,
                        Sdscene    = Sdscene
                    };

                    Global.Levels.Add(mLevel.ID, mLevel);
                }
            }
            else if (xmltype.Equals("achievement"))
            {
                string name          = rootNode.GetValue("ROOT>0>table>" + i + ">@name");
                string atlasname     = rootNode.GetValue("ROOT>0>table>" + i + ">@atlasname");
                string spritename    = rootNode.GetValue("ROOT>0>table>" + i + ">@spritename");
                string price         = rootNode.GetValue("ROOT>0>table>" + i + ">@price");

                UiAchievement mUiAchievement = new UiAchievement()
                {
                    ID            = id, 
                    Name          = name,
                    AtlasName     = atlasname,
                    SpriteName    = spritename,
                    AchievementId = price
                };

                Global.Achievements.Add(mUiAchievement.ID, mUiAchievement);
            }
            else if (xmltype.Equals("actions"))
            {
                string name          = rootNode.GetValue("ROOT>0>table>" + i + ">@name");
                string level         = rootNode.GetValue("ROOT>0>table>" + i + ">@level");
                string customs       = rootNode.GetValue("ROOT>0>table>" + i + ">@customs");
                string price         = rootNode.GetValue("ROOT>0>table>" + i + ">@price");
                string atlasname     = rootNode.GetValue("ROOT>0>table>" + i + ">@atlasname");
                string spritename    = rootNode.GetValue("ROOT>0>table>" + i + ">@spritename");
                string animationname = rootNode.GetValue("ROOT>0>table>" + i + ">@animationname");
                string skeletionname = rootNode.GetValue("ROOT>0>table>" + i + ">@skeletionname");

                UiAction mUiAction = new UiAction()
                {
                    ID            = id, 
                    Name          = name,
                    Level         = Convert.ToInt32(level),
                    Customs       = customs,
                    Price         = Convert.ToInt32(price),
                    AtlasName     = atlasname,
                    SpriteName    = spritename,
                    AnimationName = animationname,
                    SkeletionName = skeletionname
                };

                Global.Actions.Add(mUiAction.ID, mUiAction);
            }
            else if (xmltype.Equals("fashions"))
            {
                string name            = rootNode.GetValue("ROOT>0>table>" + i + ">@name");
                string price           = rootNode.GetValue("ROOT>0>table>" + i + ">@price");
                string atlasname       = rootNode.GetValue("ROOT>0>table>" + i + ">@atlasname");
                string spritename      = rootNode.GetValue("ROOT>0>table>" + i + ">@spritename");
                string gold            = rootNode.GetValue("ROOT>0>table>" + i + ">@gold");
                string life            = rootNode.GetValue("ROOT>0>table>" + i + ">@life");
                string slow            = rootNode.GetValue("ROOT>0>table>" + i + ">@slow");
                string speed           = rootNode.GetValue("ROOT>0>table>" + i + ">@speed");
                string description     = rootNode.GetValue("ROOT>0>table>" + i + ">@description");
                string type            = rootNode.GetValue("ROOT>0>table>" + i + ">@type");
                string color           = rootNode.GetValue("ROOT>0>table>" + i + ">@color");
                string assetbundlename = rootNode.GetValue("ROOT>0>table>" + i + ">@assetbundlename");
                string diamond         = rootNode.GetValue("ROOT>0>table>" + i + ">@diamond");

                UiFashion mUiFashion = new UiFashion()
                {
                    ID              = id,
                    Name            = name,
                    Price           = price,
                    AtlasName       = atlasname, 
                    SpriteName      = spritename,
                    Gold            = gold,
                    Life            = life,
                    Slow            = slow,
                    Speed           = speed,
                    Description     = description,
                    Type            = type,
                    Color           = color,
                    AssetBundleName = assetbundlename,
                    Diamond         = diamond
                };

                Global.Fashions.Add(mUiFashion.ID, mUiFashion);
            }
            else if (xmltype.Equals("help"))
            {
                string name       = rootNode.GetValue("ROOT>0>table>" + i + ">@name");
                string atlasname  = rootNode.GetValue("ROOT>0>table>" + i + ">@atlasname");
                string spritename = rootNode.GetValue("ROOT>0>table>" + i + ">@spritename");
                string type       = rootNode.GetValue("ROOT>0>table>" + i + ">@type");

                UiHelp mUiHelp = new UiHelp()
                {
                    ID         = id,
                    Name       = name,
                    AtlasName  = atlasname,
                    SpriteName = spritename,
                    Type       = type
                };

                Global.Helps.Add(mUiHelp.ID, mUiHelp);
            }
            else if (xmltype.Equals("lottery"))
            {
                string number      = rootNode.GetValue("ROOT>0>table>" + i + ">@number");
                string probability = rootNode.GetValue("ROOT>0>table>" + i + ">@probability");

                UiLottery mUiLottery = new UiLottery()
                {
                    ID          = id,
                    Number      = number,
                    Probability = probability
                };

                Global.Lotteries.Add(mUiLottery.ID, mUiLottery);
            }
            else if (xmltype.Equals("Tip"))
            {
                string name       = rootNode.GetValue("ROOT>0>table>" + i + ">@name");
                // Tip rows carry only a name; atlas and sprite are left empty.
                string atlasname  = string.Empty;
                string spriteName = string.Empty;
                UiTip mUiTip      = new UiTip()
                {
                    ID         = id,
                    Name       = name,
                    AtlasName  = atlasname,
                    SpriteName = spriteName
                };
                Global.TipDictionary.Add(mUiTip.ID, mUiTip);
            }
            else if (xmltype.Equals("rolename"))
            {
                // Each rolename row adds one entry to each of the three name lists, stored in
                // Global.RoleNames after the loop.
                string _l_nm = rootNode.GetValue("ROOT>0>table>" + i + ">@l_nm");
                string _c_nm = rootNode.GetValue("ROOT>0>table>" + i + ">@c_nm");
                string _f_nm = rootNode.GetValue("ROOT>0>table>" + i + ">@f_nm");
                l_nm.Add(_l_nm);
                c_nm.Add(_c_nm);
                f_nm.Add(_f_nm);
            }
            else if (xmltype.Equals("gift"))
            {
                string _name     = rootNode.GetValue("ROOT>0>table>" + i + ">@name");
                string _diamond  = rootNode.GetValue("ROOT>0>table>" + i + ">@diamond");
                string _gold     = rootNode.GetValue("ROOT>0>table>" + i + ">@gold");
                string _price    = rootNode.GetValue("ROOT>0>table>" + i + ">@price");
                string _ydmmId   = rootNode.GetValue("ROOT>0>table>" + i + ">@ydmmId");
                string _equips   = rootNode.GetValue("ROOT>0>table>" + i + ">@equips");
                string _detials  = rootNode.GetValue("ROOT>0>table>" + i + ">@detials");

                // Equips is given a new empty list.
                List<int> equips = new List<int>();
                UiGift mUiGift  = new UiGift()
                {
                    ID      = id,
                    Name    = _name,
                    Gold    = Convert.ToInt32(_gold),
                    Price   = Convert.ToInt32(_price),
                    Id      = _ydmmId,
                    Equips  = equips,
                    Detials = _detials
                };
                Global.Gifts.Add(mUiGift.ID, mUiGift);
            }
            else if (xmltype.Equals("package"))
            {
                // Only the row whose id equals Global.PackageId sets PackageName, which GetNoti
                // then uses as the version to compare.
                if (id.Equals(Global.PackageId))
                {
                    Global.PackageName = rootNode.GetValue("ROOT>0>table>" + i + ">@name");
                }
            }
            else if (xmltype.Equals("mission"))
            {
                string _name     = rootNode.GetValue("ROOT>0>table>" + i + ">@name");
                string _diamond  = rootNode.GetValue("ROOT>0>table>" + i + ">@diamond");
                string _gold     = rootNode.GetValue("ROOT>0>table>" + i + ">@gold");

                UiMission mUiMission = new UiMission()
                {
                    ID      = id,
                    Name    = _name,
                    Diamond = _diamond,
                    Gold    = _gold
                };
                Global.Missions.Add(mUiMission.ID, mUiMission);
            }
        }

        // These Add calls need RoleNames to be empty, which the clear at the start of this method
        // ensures.
        Global.RoleNames.Add("l_nmList", l_nm);
        Global.RoleNames.Add("c_nmList", c_nm);
        Global.RoleNames.Add("f_nmList", f_nm);

        // The saved user decides the path below: none means first run, otherwise the saved role is
        // resumed.
        Global.myUser = DataSave.Instance.GetUser();

        // Atlases for levels "4" and "5" are registered here, again on a later entry to this scene.
        // LoadAtlas then skips those keys, so these scene atlases take precedence.
        Global.LevelCustomAtlases["4"] = FourAtlas;
        Global.LevelCustomAtlases["5"] = FiveAtlas;

        // With no saved user, a new one is keyed by the device id and the player is sent to name
        // entry, while the account is made on the server (LoadSceneAction, LoadAtlas, createCountAuto).
        if (Global.myUser == null)
        {
            Global.myUser = new User();
            // The device id becomes the new user's id.
            Global.myUser._id = SystemInfo.deviceUniqueIdentifier;
            //创建角色
            NGUITools.SetActive(inputObj, true);
            NGUITools.SetActive(MUiSlider.gameObject, false);
            // Starts the chain at index 0; each finished bundle calls LoadSceneAction, which
            // requests the next name.
            count = Global.UiAtlasNameList.Count;
            mDownloadUpdatePanelScript.LoadScene(Global.UiAtlasNameList[index] + suffix, string.Empty, LoadSceneAction);
        }
        else
        {
            // 获取到玩家数据文件
            Role tempRole = DataSave.Instance.GetRole();
            // CurrentRole is set even when no role was saved, in which case it becomes null.
            Global.CurrentRole = tempRole;
            if (tempRole != null)
            {
                if (!PlayerPrefs.HasKey("date"))
                {
                    PlayerPrefs.SetInt("date", 0);
                }

                if (Global.LoadOnce.Equals(0))
                {
                    Global.levels  = 1;
                    Global.noLevel = 99;
                }

                updatePower mUpdatePower = GameObject.Find("MusicManager").GetComponent<updatePower>();
                mUpdatePower.SetPower();
                // CompareChallengeList closes stale challenges and then opens the next scene.
                StartCoroutine(CompareChallengeList(Global.CurrentRole));
            }
            else
            {
                //创建角色
                NGUITools.SetActive(inputObj, true);
                NGUITools.SetActive(MUiSlider.gameObject, false);
            }
        }
    }

    /// <summary>
    /// The atlas lists are not cleared here, so they are not reset between runs.
    /// </summary>
    private void ClearDictionaryXML()
    {
        // Dictionary.Add throws on a key already present, so these are emptied before
        // ReadServerXML adds entries again.
        Global.Missions.Clear();
        Global.Actions.Clear();
        Global.Customs.Clear();
        Global.Levels.Clear();
        Global.Fashions.Clear();
        Global.Helps.Clear();
        Global.Achievements.Clear();
        Global.RoleNames.Clear();
        Global.TipDictionary.Clear();
        Global.Lotteries.Clear();
        Global.Gifts.Clear();
    }
    
    private IEnumerator GetNoti()
    {
        // Parsing happens before the platform check, so the tables are filled on every platform.
        ReadServerXML(xmlStr.text);

        // On iPhone and the OSX editor the notice is not read and isUpDateNoti keeps its current
        // value.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            Debug.Log("return get notice");
            yield break;
        }
        
        Global.Noti = noticeStr.text;
        string[] nStrArray = Global.Noti.Split('#');
        // Keeps the second '#'-separated part: "a#b#c" gives "b". The notice text must contain at
        // least one '#', or the index is out of range.
        Global.Noti = nStrArray[1];
        newVersion = Global.PackageName;
        
        // With no package row matching PackageId, the default package name is the version.
        if (string.IsNullOrEmpty(newVersion))
        {
            newVersion = Global.DefaultPackageName;
        }

        if (!PlayerPrefs.HasKey("NotiData"))
        {
            // On first run the saved notice version starts as the default, so with no matching
            // package row no update is flagged.
            PlayerPrefs.SetString("NotiData", Global.DefaultPackageName);
        }

        // A saved version different from newVersion flags an update and stores the new version in
        // Global.NewVersion.
        if (PlayerPrefs.GetString("NotiData").Equals(newVersion))
        {
            Global.isUpDateNoti = false;
        }
        else
        {
            Global.isUpDateNoti = true;
            Global.NewVersion = newVersion;
        }
        yield break;
    }

    /// <summary>
    /// Loads the action asynchronous.
    /// </summary>
    private void LoadSceneAction()
    {
        // With count 3: the first request used index 0, the next two callbacks request 1 and 2,
        // and the third callback reaches 3 and starts LoadAtlas.
        index++;
        if (index < count)
        {
            mDownloadUpdatePanelScript.LoadScene(Global.UiAtlasNameList[index] + suffix, string.Empty, LoadSceneAction);
        }
        else
        {
            StartCoroutine(LoadAtlas(Global.UiAtlasNameList));
        }
    }

    
    private string FileLocalPath()
    {
        string mPath = "file://" + Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "Assetbundles" + Path.DirectorySeparatorChar;

        if (Application.platform == RuntimePlatform.Android)
        {
            // Android reads from a fixed external storage folder.
            mPath = "file:///mnt/sdcard/Assetbundles/";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            
            // iPhone reads from an Assetbundles folder under the persistent data path.
            mPath = "file://" + Application.persistentDataPath + Path.DirectorySeparatorChar + "Assetbundles" + Path.DirectorySeparatorChar;
        }

        return mPath;
    }

    /// <summary>
    /// Starts the asynchronous.
    /// </summary>
    private IEnumerator LoadAtlas(List<string> FileName)
    {
        WWW  www = null;
        // This local index walks UiAtlasLevelList alongside FileName, one step per bundle.
        int  index = 0;
        foreach (string s in FileName)
        {
            // The ".u32" extension matches the suffix field used when the bundles were requested.
            string tempName = s + ".u32";
            string filePath = FileLocalPath() + tempName;
            www = new WWW(filePath);
            // Yielding the WWW resumes this coroutine only once the file has loaded.
            yield return www;
            
            GameObject mGameObject = www.assetBundle.mainAsset as GameObject;
                        
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.Android)
            {
                mGameObject = www.assetBundle.mainAsset as GameObject;
            }
            
            if (mGameObject == null)
            {
                Debug.Log("mGameObject is null");
            }
            else
            {
                UIAtlas mAtlas = mGameObject.GetComponent<UIAtlas>();
                // A level that already has an atlas keeps it; a new one is added under that
                // level's key.
                if (!Global.LevelCustomAtlases.ContainsKey(Global.UiAtlasLevelList[index]))
                {
                    Global.LevelCustomAtlases.Add(Global.UiAtlasLevelList[index], mAtlas);
                }
            }
            index++;

            // Unload(false) frees the bundle but keeps the objects already loaded from it, so the
            // stored atlas stays usable after Dispose.
            www.assetBundle.Unload(false);
            www.Dispose();
        }
        
        // After the last bundle, the account is requested with the saved name, which is empty on
        // first run.
        MyGlobalMethod.createCountAuto(account, createCountAutoCallback);
    }

    private IEnumerator CompareChallengeList(Role mRole)
    {
        if (!PlayerPrefs.HasKey("LastTime"))
        {
            // Without a saved "LastTime" the first load goes to 005buyAction and later loads go to
            // the main view.
            Application.LoadLevel(Global.LoadOnce.Equals(0) ? "005buyAction" : "03mainView");
            yield break;
        }

        if (mRole.CompleteChallengeList != null)
        {
            // An EndScore of 0 marks a challenge that was never finished.
            foreach (ChallengeOp challengeOp in mRole.CompleteChallengeList.Values.Where(challengeOp => challengeOp.EndScore == 0))
            {
                noChallengeOps.Add(challengeOp);
            }
        }

        challengeCount = noChallengeOps.Count;

        if (challengeCount == 0)
        {
            Application.LoadLevel("03mainView");
        }

        int total = challengeCount;
        for (int i = 0; i < total; i++)
        {
            // Challenges begun 720 minutes (12 hours) ago or more are closed: one begun 13 hours
            // ago (780 minutes) is sent, one begun 11 hours ago (660) is left.
            if (DateTime.Now.Subtract(noChallengeOps[i].BeginTime).TotalMinutes >= 720)
            {
                noChallengeOps[i].EndScore = 1;
                noChallengeOps[i].mId = Global.CurrentRole._id;
                // The server returns the updated role, which replaces CurrentRole when the
                // callback runs.
                MyGlobalMethod.ChallengeResult(noChallengeOps[i], delegate(Role role)
                {
                    Global.CurrentRole = role;
                });

                challengeCount--;
                // Waits half a second between results, so sends are spaced out before the main
                // view loads.
                yield return new WaitForSeconds(0.5f);
            }
        }

        Application.LoadLevel("03mainView");
    }
}
