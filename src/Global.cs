/*
 * Holds process-wide game state shared across scenes in static fields: the user and role data,
 * configuration dictionaries, per-run counters and buffs, and server URLs. Static initializers run
 * once, in textual order, when the class is first used, so fields derived from ServerSource
 * capture its value at that moment. SectionXmlSource is the exception and is recomputed on each
 * read. The helper methods search returnRoles by role id, map a ranking gap to win and lose
 * points, and look up completed-challenge records on CurrentRole.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Global
{
    public static int EntityId = 0;
    public static string EntityBuff;
    //默认 工具数   默认为0
    public static int ToolId = 0;
    /// <summary>
    /// Base address for every request and for the derived notice and level XML URLs; the setting
    /// GAME_SERVER (environment) replaces the literal when it is set.
    /// </summary>
    public static string ServerSource = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://203.0.113.10:8888";
    public static string AssetName = string.Empty;
    /// <summary>
    /// Built once from ServerSource during type initialization. ServerSource is declared above, so
    /// it is already set here, but reassigning ServerSource later leaves this URL unchanged.
    /// </summary>
    public static string NotiSource = ServerSource + "/load/notice.txt";//server
    /// <summary>
    /// 闯关难度
    /// </summary>
    public static StageDifficultyConfig mStageDifficultyConfig =new StageDifficultyConfig ();

    /// <summary>
    /// CreateName copies this user's name into the owner of every role it creates.
    /// </summary>
    public static User myUser = new User();
    /// <summary>
    /// CreateName appends each newly created role here, and nothing in this class removes or
    /// deduplicates entries.
    /// </summary>
    public static List<Role> RoleList = new List<Role>();

    /// <summary>
    /// 全部的RoleID   排名。。。。　从１开始　
    /// </summary>
    public static string challengeRoleId;
    /// <summary>
    /// 挑战的规则ID
    /// </summary>
    public static string challengeTaskId;
    /// <summary>
    /// 回收字典集
    /// </summary>
    public static Dictionary<int, Role> returnRoles = new Dictionary<int, Role>();
    /// <summary>
    /// 十个创造的角色
    /// </summary>
    public static Dictionary<string,Role> TenRoles=new Dictionary<string,Role>();
    /// <summary>
    /// Rankings in returnRoles are keyed from 1, so 0 here means no ranking has been set yet.
    /// </summary>
    public static int rankingCurrentRole = 0;

    public static Dictionary<string, UiAction> Actions = new Dictionary<string, UiAction>();
    public static List<ActionManager> ActionManagers = new List<ActionManager>();
    public static int AllBuyMoney = 0;

    public static Dictionary<string, UiLevel> Levels = new Dictionary<string, UiLevel>();
    public static Dictionary<string, UiCustom> Customs = new Dictionary<string, UiCustom>();
    public static Dictionary<string, UiFashion> Fashions = new Dictionary<string, UiFashion>();
    public static Dictionary<string, UiHelp> Helps = new Dictionary<string, UiHelp>();

    public static Dictionary<string, UiTip> TipDictionary = new Dictionary<string, UiTip>();
    public static Dictionary<string, UiLottery> Lotteries = new Dictionary<string, UiLottery>();
    public static Dictionary<string, List<string>> RoleNames = new Dictionary<string, List<string>>();
    public static Dictionary<string, UiAchievement> Achievements = new Dictionary<string, UiAchievement>();
    public static Dictionary<string, UiMission> Missions = new Dictionary<string, UiMission>();
    public static Dictionary<string, UiGift> Gifts = new Dictionary<string, UiGift>();
    public static Dictionary<string, UIAtlas> LevelCustomAtlases = new Dictionary<string, UIAtlas>();
    public static List<string> UiAtlasNameList = new List<string>();
    public static List<string> UiAtlasLevelList = new List<string>();
    public static List<string> ActionBuyList = new List<string>();

    public static UiFashion HatUiFashion;
    public static UiFashion TieUiFashion;
    public static UiFashion ClothesUiFashion;
    public static UiFashion ShoseUiFashion;
    public static UiFashion UmbrellaUiFashion;

    public static Dictionary<string, UiFashion> HaveFashions = new Dictionary<string, UiFashion>();
    public static Dictionary<string, GameObject> AnimationPrefabsInScene = new Dictionary<string, GameObject>(); 
    public static Dictionary<string, GameObject> AnimationPrefabInShop = new Dictionary<string, GameObject>();

    public static GameObject CurrentActionGameObject;
    public static Role CurrentRole = new Role();
    public static List<Entitys> ShopEntitys = new List<Entitys>();

    public static int FirstClickShopBtn = 0;
    public static List < string > taskID=new List<string> ();   //ID
    public static List<tasksManager> taskList = new List<tasksManager>();

    public static string DaoShuShiJian;
    			public static int levels = 1;
    
                public static Dictionary<int, string> achievements = new Dictionary<int, string>();
    
    public static int noLevel=0;
    /// <summary>
    /// Fifteen scene names, so valid indexes run from 0 to 14.
    /// </summary>
    public static string[] strLevels = new string[] {
        "Parkour1.1",
        "Parkour1.3",
        "Parkour1.6",
        "Parkour2.2",
        "Parkour2.4",
        "Parkour2.6",
        "Parkour3.2",
        "Parkour3.5",
        "Parkour3.6",
        "Parkour4.4",
        "Parkour4.5",
        "Parkour4.6",
        "Parkour5.1",
        "Parkour5.2",
        "Parkour5.3",
    };
    public static string SceneName = string.Empty;
    public static string LevelName = string.Empty;
    public static int isOver=0;
    public static int playingGold=0;
    public static int actionGold = 0;
    public static float timer=88;
    public static float timerPercent=1;
    public static int power=3;
    public static int goldBuff=0;
    public static int slowBuff=0;
    public static int lifeBuff=0;
    public static int speedBuff=0;
    public static int toolBuff = 0;
    public static float distance=0;
    public static float totalDistance=0;
    public static ChallengeOp beginChallenge=new ChallengeOp();
    public static int starNum=0;
    public static int finishNum = 0;
    public static int ThreeStarfinishNum = 0;
    public static bool taskModel=false;
    public static int BoxNum = 0;
    public static int FunStatus = 0;


    public static float unlimitedMeter=0;
    public static int unlimitedAction = 0;

    public static int mixTime=0;
    public static int mixMeter = 0;
    public static int mixAction = 0;

    public static bool controlStyle =false;
    public static bool showKeys = true;

    public static bool isHat = false;
    public static bool isTie = false;
    public static bool isClothes = false;
    public static bool isShose = false;
    public static bool isUmbrella = false;


    public static bool canUpdateChallengeList = true;
    public static bool canUpdateRequestList = true;



    public static int ActionCompleteNum =0;

    public static bool fashionDress = false;
    public static string currentFashionDressId = string.Empty;

    public static int RewardGold=0;

    public static int ClickNewbie = 0;
    public static string NewVersion=string.Empty;
    public static string Noti=string.Empty;
    public static bool isUpDateNoti = false;

    public static int renyifinishNum;
    public static bool returnLevel = false;
    public static bool returnCustom = false;
    public static int ChallengeNum;
    public static int UpPaimingNum;
    public static int BuyNum;
    public static int WinScoringNum = 0;

    public static string BuySuccess= "100";

    public static string customId;
    public static int gameStyle;
    public static int NewDiamond;
    public static int NewGold;
    public static bool isResurgence = false;
    public static string PackageName = string.Empty;
    public static string PackageId = "NormeMex200010";
    public static string DefaultPackageName = "Parkour_NormeMex_200010_200.zip";
    public static int DiamondProportion = 10;
    public static int AddPower = 0;
    public static List<int> GiftFashionId = new List<int>();

    /// <summary>
    /// Evaluated on every read rather than cached. The iPhone player and the macOS editor get the
    /// LoadiOS path, and every other platform gets the load path; both sit under the current
    /// ServerSource.
    /// </summary>
    public static string SectionXmlSource {
        get {

            String pathurl = ServerSource + "/load/newlevels3.xml";
            if (Application.platform == RuntimePlatform.IPhonePlayer
                || Application.platform == RuntimePlatform.OSXEditor
                        )
            {
                pathurl = ServerSource + "/LoadiOS/newlevels3.xml";
            }

            return pathurl;
        }
    }
    public static DateTime MDateTime;
    public static int LoadOnce = 0;
	public static GameObject CurrentViewGo;
    /// <summary>
    /// 查询本地
    /// </summary>
    /// <param name="mRoleId"></param>
    /// <returns></returns>
    public static Role returnRole(string mRoleId)
    {
        foreach (KeyValuePair<int, Role> item in returnRoles)
        {
            if (mRoleId.Equals(item.Value._id))
            {
                return item.Value;
            }
        }
        return null;
    }
    /// <summary>
    /// 查询本地的所有角色的排名
    /// </summary>
    /// <param name="mRoleId"></param>
    /// <returns></returns>
    public static int returnRoleRanking(string mRoleId)
    {
        // Same scan as returnRole, but it returns the dictionary key, which is the ranking. The -1
        // for a missing role cannot clash with a real ranking, since rankings start at 1.
        foreach (KeyValuePair<int, Role> item in returnRoles)
        {
            if (mRoleId.Equals(item.Value._id))
            {
                return item.Key;
            }
        }
        return -1;
    }
    /// <summary>
    /// 计算分数
    /// </summary>
    /// <param name="myRankings"></param>
    /// <param name="challengeRankings"></param>
    /// <returns></returns>
    public static Scores returnScore(int myRankings, int challengeRankings)
    {
        // cha is my ranking number minus the challenged one. For example, myRankings 10 and
        // challengeRankings 2 give cha 8, which lands in the first band: 50 to win, -5 to lose.
        int cha = myRankings - challengeRankings;

        int Winscore = 0;
        int loseScore = 0;

        // The bands are 7 and above, 1 to 6, -6 to -1, and -12 to -7. A gap of 0, or one below
        // -12, matches no branch, so both scores stay 0.
        if (cha >= 7)
        {
            Winscore = 50;
            loseScore = -5;
        }
        else if (cha >= 1 && cha <= 6)
        {
            Winscore = 40;
            loseScore = -10;
        }
        else if (cha <= -1 && cha >= -6)
        {
            Winscore = 30;
            loseScore = -15;
        }

        else if (cha <= -7 && cha >= -12)
        {
            Winscore = 20;
            loseScore = -20;
        }

        Scores scores = new Scores()
        {
            WinScore = Winscore,
            LoseScore = loseScore
        };
        return scores;
    }
    public static ChallengeOp returnMeters(string challengeId)
    {
        // Returns null when there is no completed list, when the id is absent, or when the stored
        // record is null. A null challengeId matches no key and also yields null.
        if (CurrentRole.CompleteChallengeList == null) return null;
        // A linear scan over the keys gives the same result as a keyed lookup followed by a null
        // check on the value.
        foreach (KeyValuePair<string, ChallengeOp> item in CurrentRole.CompleteChallengeList)
        {
            if (item.Key.Equals(challengeId) && item.Value!=null)
            {
                return item.Value;
            }
        }
        return null;
    }
}
