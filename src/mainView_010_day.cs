/*
 * A daily login reward panel. On Start it copies the consecutive-day count from PlayerPrefs into
 * the current role and lights the day ticks. One click on the claim button pays that day's gold
 * and, on days 1, 4 and 6 (any count above 6 counts as 6), grants and equips a fashion item. It
 * then saves the role and destroys the panel, which fires OnDisable and spawns the award prefab.
 * The fashion path runs SetOwnState, Equip and SaveEntityConfig, then an asset bundle download
 * whose callback loads the prefab into Global.AnimationPrefabsInScene.
 */
using UnityEngine;
using System.Collections;

public class mainView_010_day : MonoBehaviour
{
    //奖励面板
    public GameObject AwardGameObject;
    private Transform contentTransform;
    //全局方法脚本
    private GlobalMethod mGlobalMethod;
    //勾对象数组
    public UISprite[] UiSprites;
    /// <summary>
    /// Ticks for days already passed. ShowGet enables indices 0 to day-1, so this array and the two
    /// beside it need seven entries once the count reaches 6.
    /// </summary>
    public UISprite[] GetUiSprites;
    //当前勾对象数组
    public UISprite[] CurrentUiSprites;
    //领取按钮
    public GameObject GetBtn;
    //金币数组
    int[] goldInts;

    /// <summary>
    /// 角色服装对象
    /// </summary>
    private UiFashion MUiFashion;
    //防止多次点击
    bool isGet;
    /// <summary>
    /// GlobalMethod must be on the same GameObject, and mainviewUI.Init must already exist, because
    /// its content transform is cached here for the panel spawned in OnDisable.
    /// </summary>
    void Awake()
    {
        mGlobalMethod = GetComponent<GlobalMethod>();
        UIEventListener.Get(GetBtn).onClick = ClickGet;
        contentTransform = mainviewUI.Init.contectsTransform;
    }
    /// <summary>
    /// 点击领取
    /// </summary>
    /// <param name="go"></param>
    void ClickGet(GameObject go)
    {
        // The flag blocks a second payout from a repeat click, since Destroy at the end of GetGold
        // only takes effect at the end of the frame.
        if (isGet)
            return;
        GetGold(Global.CurrentRole.LoadNum);
        isGet = true;
    }
    void Start()
    {
        // GetInt returns 0 when the key is absent, so a first run pays goldInts[0], which is 600
        // gold.
        int dayNum = PlayerPrefs.GetInt("continuous");
        Global.CurrentRole.LoadNum = dayNum;
        goldInts = new int[]{ 600, 6000, 1200, 1500, 5000, 2500 ,10000};
        ShowGet(Global.CurrentRole.LoadNum);
    }
    /// <summary>
    /// 领取金币
    /// </summary>
    /// <param name="day"></param>
    void GetGold(int day)
    {
        // Example: a stored count of 9 is clamped to 6, so it pays goldInts[6] = 10000 and selects
        // fashion 10301.
        if (day > 6)
            day = 6;
        #region 
        // Only days 1, 4 and 6 pick a fashion. On other days MUiFashion stays null and the grant
        // block below is skipped.
        if (day == 1)
        {
            MUiFashion = Global.Fashions["10201"];
        }
        else if (day == 6)
        {
            MUiFashion = Global.Fashions["10301"];
        }
        else if (day == 4)
        {
            MUiFashion = Global.Fashions["10501"];
        }
        else
        {

        }
        #endregion
        Global.CurrentRole.money += goldInts[day];

        mainviewUI.Init.SetGoldNum(Global.CurrentRole.money.ToString());

        // The fashion is granted only if the role does not yet hold its ID, so it is never charged
        // or equipped twice.
        if (MUiFashion != null && !Global.CurrentRole.Entitys.ContainsKey(MUiFashion.ID))
        {
            Global.CurrentRole.Entitys.Add(MUiFashion.ID, "1");
            // The fashion's price is taken back out of the gold just credited, so on a fashion day
            // the net gain is the day's gold minus that price.
            Global.CurrentRole.money -= System.Convert.ToInt32(MUiFashion.Price);
            SetOwnState();
            AchievementConfig achievement = new AchievementConfig()
            {
                _id = MUiFashion.ID + "1",
                AchievementId = MUiFashion.ID,
                Number = 1,
                RoleId = Global.CurrentRole._id,
            };
            if (!Global.CurrentRole.achievements.ContainsKey(achievement._id))
            {
                Global.CurrentRole.achievements.Add(achievement._id, achievement._id);
            }
        }


        // Saves money, entities and achievements. The Destroy after it triggers OnDisable, which
        // spawns the award panel.
        DataSave.Instance.SaveRole(Global.CurrentRole);
        Destroy(gameObject);
    }
    /// <summary>
    /// 保存金币回调
    /// </summary>
    /// <param name="mRole"></param>
    void saveGoldCallback(Role mRole)
    {
        // Applies the saved role only if it belongs to the current owner, then refreshes the gold
        // display and closes.
        if (mRole.owner.Equals(Global.CurrentRole.owner))
        {
            Global.CurrentRole = mRole;
            mainviewUI.Init.SetGoldNum(Global.CurrentRole.money.ToString());
            mGlobalMethod.DeleteLoading();
            Destroy(gameObject);
        }
    }
    void CostCallback(Role mRole)
    {
        SetOwnState();
        AudioController.Play("24002");
        transform.gameObject.SetActive(false);
    }
    /// <summary>
    /// 成就保存回调
    /// </summary>
    /// <param name="mstr"></param>
    void saveAchievementCallback(string mstr)
    {
        if (!Global.CurrentRole.achievements.ContainsKey(mstr))
        {
            Global.CurrentRole.achievements.Add(mstr, mstr);
        }
    }
    public void SetOwnState()
    {
        // Returning early for an owned fashion means Equip and the download run once per fashion
        // object.
        if (MUiFashion.Own)
            return;
        //获取新得到的服装或坐骑
        MUiFashion.Own = true;
        Equip();
    }
    void DownLoadAnimationPrefab(string assetbundlename, string path)
    {
        DownloadUpdatePanelScript.Init.LoadScene(assetbundlename, path, LoadSceneAction);
    }
    void LoadSceneAction()
    {
        // Skips loading if a prefab is already cached for this Type, because openLevel adds by
        // Type and Dictionary.Add throws on a duplicate key.
        if (Global.AnimationPrefabsInScene.ContainsKey(MUiFashion.Type))
            return;
        AddFashionGO(MUiFashion.AssetBundleName);
    }
    public void AddFashionGO(string FileName)
    {
        StartCoroutine(openLevel(FileName));
    }
    /// <summary>
    /// 加载服装
    /// </summary>
    /// <param name="FileName"></param>
    /// <returns></returns>
    IEnumerator openLevel(string FileName)
    {
        string filePath = FileLocalPath() + FileName;
        WWW www = new WWW(filePath);
        yield return www;
        if (www.assetBundle == null)
        {
            www.Dispose();
            yield break;
        }
        if (www.assetBundle.mainAsset == null)
        {
            Debug.LogError(" main asset is null");
        }
        GameObject mGameObject = www.assetBundle.mainAsset as GameObject;
        if (mGameObject == null)
        {
            Debug.LogError("is null");
        }
        else
        {
            Global.AnimationPrefabsInScene.Add(MUiFashion.Type, mGameObject);
        }
        // Unload(false) frees the bundle but keeps the loaded prefab, which stays referenced from
        // AnimationPrefabsInScene.
        www.assetBundle.Unload(false);
        www.Dispose();
    }
    string FileLocalPath()
    {
        string path = "file://" + System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "Assetbundles" + System.IO.Path.DirectorySeparatorChar + "clothes" + System.IO.Path.DirectorySeparatorChar;
        //Android 平台 
        if (Application.platform == RuntimePlatform.Android)
        {

            path = "file:///mnt/sdcard/Assetbundles/clothes/";
        }
        //IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = "file://" + Application.persistentDataPath + "/Assetbundles/clothes/";
        }
        return path;
    }
    /// <summary>
    /// 自动换装
    /// </summary>
    void Equip()
    {
        MUiFashion.Dress = true;
        // HoldEntitys maps a fashion Type to the worn ID, so equipping replaces whatever was in
        // that slot.
        bool isContainsKey = Global.CurrentRole.HoldEntitys.ContainsKey(MUiFashion.Type);
        if (!isContainsKey)
        {
            Global.CurrentRole.HoldEntitys.Add(MUiFashion.Type, MUiFashion.ID);
        }
        else
        {
            Global.CurrentRole.HoldEntitys[MUiFashion.Type] = MUiFashion.ID;
        }
        SaveEntityConfig();
        DownLoadAnimationPrefab(MUiFashion.AssetBundleName, "clothes/");
    }
    /// <summary>
    /// 保存配置
    /// </summary>
    void SaveEntityConfig()
    {
        if (Global.HaveFashions.ContainsKey(MUiFashion.Type))
        {
            Global.HaveFashions[MUiFashion.Type] = MUiFashion;
        }
        else
        {
            Global.HaveFashions.Add(MUiFashion.Type, MUiFashion);
        }
    }
    /// <summary>
    /// 显示勾
    /// </summary>
    /// <param name="mDay"></param>
    void ShowGet(int mDay)
    {
        if (mDay > 6)
            mDay = 6;
        // Example: mDay 3 enables past ticks 0, 1 and 2, plus the tick and the current marker at
        // index 3.
        for (int i = 0, imax = mDay; i < imax; i++)
            GetUiSprites[i].enabled = true;
        UiSprites[mDay].enabled = true;
        CurrentUiSprites[mDay].enabled = true;
    }
    void OnDisable()
    {
        InitializeAward();
    }
    /// <summary>
    /// 初始化数值
    /// </summary>
    private void InitializeAward()
    {
        // Runs whenever this panel is disabled or destroyed. It places a new award panel at z -50
        // under the content transform cached in Awake.
        GameObject tempGameObject = Object.Instantiate(AwardGameObject) as GameObject;
        tempGameObject.transform.parent = contentTransform;
        tempGameObject.transform.localPosition = new Vector3(0, 0, -50);
        tempGameObject.transform.localScale = Vector3.one;
    }
}
