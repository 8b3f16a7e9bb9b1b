/*
 * A first-purchase gift panel. The buy button places an order through the gunshiTest component on
 * "Main Camera2". On success BuyGiftSucceed credits 55000 gold, clears Global.NewDiamond, records
 * the gift's id in PlayerPrefs and reloads the main view scene. Back reloads the same scene
 * without buying. CostGiftCallback, given a role with a name, marks MUiFashion owned, equips it
 * and saves an achievement, using the same fashion flow as mainView_010_day.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mainView_013_shouchong : MonoBehaviour
{
    public GameObject BackBtn;
    public GameObject BuyBtn;

    gunshiTest mGunshiTest;
    /// <summary>
    /// 角色服装对象
    /// </summary>
    private UiFashion MUiFashion;
    private GlobalMethod mGlobalMethod;
    private UiGift MUiGift;

    void Awake()
    {
        mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
        mGlobalMethod = transform.GetComponent<GlobalMethod>();
        // Global.Gifts must contain "g1001". Its Id is what BuyGiftSucceed records as bought.
        MUiGift = Global.Gifts["g1001"];
        UIEventListener.Get(BuyBtn).onClick = Buy;
        UIEventListener.Get(BackBtn).onClick = Back;
    }
    void Buy(GameObject mGameobject)
    {            
                
            mGunshiTest.Order("30000824934015");
    }

    void Back(GameObject mGameobject)
    {
        Application.LoadLevel("03mainView");
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    public void BuyGiftSucceed()
    {
        //修改状态
        Global.NewDiamond = 0;
        Global.CurrentRole.money += 55000;
        //修改玩家状态
        PlayerPrefs.SetString("Gift", PlayerPrefs.GetString("Gift") + MUiGift.Id);
        // Finds the panel by object name, so the hide depends on the scene object keeping the name
        // "mainView_013_shouchong".
        NGUITools.SetActive(GameObject.Find("mainView_013_shouchong"),false);
        Application.LoadLevel("03mainView");
    }
    //扣金币奖回调
    void CostGiftCallback(Role mRole)
    {
        // A null role or one with an empty name ends the callback before anything is equipped or
        // saved.
        if(mRole==null||string.IsNullOrEmpty(mRole.name))
        {
            return;
        }
        SetOwnState();
        AudioController.Play("24002");
        AchievementConfig co = new AchievementConfig()
        {
            _id = MUiFashion.ID + "1",
            AchievementId = MUiFashion.ID,
            Number = 1,
            RoleId = Global.CurrentRole._id,
        };
        // The achievement id is the fashion ID with "1" appended. saveAchievementCallback adds it
        // to the role's achievements only if absent.
        mGlobalMethod.saveAchievement(co, saveAchievementCallback);
        mGlobalMethod.DeleteLoading();
    }
    void saveAchievementCallback(string achievementId)
    {
        if (!Global.CurrentRole.achievements.ContainsKey(achievementId))
        {
            Global.CurrentRole.achievements.Add(achievementId, achievementId);
        }
    }
    public void SetOwnState()
    {
        // Returning for an owned fashion means Equip and the download run once per fashion object.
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
        // Skips the load when a prefab is already cached for this Type, because openLevel adds by
        // Type and a duplicate key would throw.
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
        // A missing bundle ends the coroutine after disposing the request, leaving the cache
        // unchanged.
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
        // Frees the bundle but keeps the loaded prefab, which stays referenced from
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
        // HoldEntitys maps a fashion Type to the worn ID, so equipping replaces the item in that
        // slot.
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
}
