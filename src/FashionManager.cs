/*
 * Drives one outfit tile in the fashion shop. Start finds the tile's UiFashion in Global.Fashions
 * by the GameObject's name and sets the sprite, price, ownership mark, and either the buy button
 * or the wear checkbox. The buy button takes gold from Global.CurrentRole, or routes items priced
 * "0" to gunshiTest.Order. The checkbox wears or removes the item in its Type slot through
 * Global.CurrentRole.HoldEntitys and Global.HaveFashions, then loads the outfit's bundle and
 * registers one animation object per slot in Global.AnimationPrefabsInScene. Awake must run before
 * any click, because it wires the listeners and finds the panel and camera scripts by object name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FashionManager : MonoBehaviour
{
	/// <summary>
	/// Two price displays picked in Start: index 0 shows the gold price, and index 1 shows
	/// MUiFashion.Diamond when the price is "0".
	/// </summary>
	public GameObject[] gos;
	private gunshiTest mGunshiTest;

    public GameObject EffectGO;

	private Transform loadingTransform;

    public static FashionManager Instance
    {
        get
        {
            instance = new FashionManager();
            return instance;
        }
    }

	public UiFashion MUiFashion;
    public UISprite itemUiSprite;
    public UISprite chooseUiSprite;
    private GameObject chooseGameObject;

    private StringToNumimage mStringToNumimage;

    private string fashionName;
    private GameObject itemGameObject;

    /// <summary>
    /// This item's four bonuses in the order gold, life, slow, speed, built in Start and passed to
    /// the panel's SetBuffs for this item's Type.
    /// </summary>
    private int[] buffs;

	public UISprite mSkeletonAnimation;
    public UISprite redLineUiSprite;

    public UICheckbox mUiCheckbox;
    private GameObject checkboxGameObject;

    public GameObject buyBtnGameObject;

    private Transform radioButtonRootTransform;

    private GlobalMethod mGlobalMethod;

	public GameObject nogoldTipPrefab;
	private bool nogoldTipState = false;
	private bool nogoldTipInstantiateState = false;
	private GameObject goldTipGameObject;
	private UISprite goldTipUiSprite;

    private int[] buffsInts;

	mainView_006_panel_fashion_new fashionScript;
	/// <summary>
	/// Set on entering ClickBuy and cleared on each way out (free item, too little money,
	/// BuyFashionSuccess, CostCallback), so repeated clicks are ignored until the current attempt
	/// ends.
	/// </summary>
	private bool isClickBuyBtn;
	
	private static FashionManager instance = null;
	
	// "0": 头 ，“1”： 颈，“2”： 身，“3”： 脚，“4”： 手
	public GameObject MaoZi;
	public GameObject LingDai;
	public GameObject XieZi;
	public GameObject YiFu;
	public GameObject YuSan;

    private static Dictionary<string, int> ex = new Dictionary<string, int>();

    /// <summary>
    /// Both Find calls need an object with exactly that name in the scene when the tile wakes;
    /// otherwise GetComponent is called on null and Awake throws.
    /// </summary>
    private void Awake()
    {
        chooseGameObject = chooseUiSprite.gameObject;
        mStringToNumimage = transform.GetComponent<StringToNumimage>();

        itemGameObject = itemUiSprite.gameObject;
        UIEventListener.Get(itemGameObject).onClick = ClickItem;
		UIEventListener.Get(itemGameObject).onDrag = OnDrag;
		
		checkboxGameObject = mUiCheckbox.gameObject;
        mUiCheckbox.onStateChange = OnStateChange;

        UIEventListener.Get(buyBtnGameObject).onClick = ClickBuy;

        mGlobalMethod = GetComponent<GlobalMethod>();
        loadingTransform = mainviewUI.Init.contectsTransform;
		fashionScript = GameObject.Find("mainView_006_panel_fashion_new(Clone)").GetComponent<mainView_006_panel_fashion_new>();
		mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
    }
	
	private void OnDrag(GameObject go, Vector2 delta)
	{
		// Dragging a tile is forwarded to the panel so the list scrolls under the finger rather
		// than the tile handling it.
		fashionScript.MovePanel (delta, 0.2f, 3);
	}

    public void ClickBuy(GameObject go)
    {
		if (isClickBuyBtn)
			return;
 			
		isClickBuyBtn = true;
		
		AudioController.Play("24001");
		
		// A price of "0" means the item is not bought with gold. The order goes to gunshiTest with
		// the fashion ID instead, and the flag is cleared first because nothing here finishes that
		// order.
		if(MUiFashion.Price.Equals("0"))
		{
			isClickBuyBtn = false;
			
			mGunshiTest.Order(MUiFashion.ID);
			
			return;
		}
		
		// The price string is parsed each time, so a non-numeric price throws FormatException. For
		// example, with money 500 and price "300", BuyFashionSuccess leaves 200.
		if (Global.CurrentRole.money >= System.Convert.ToInt32(MUiFashion.Price))
        {
           BuyFashionSuccess();
        }
        else
        {
			// When there is not enough gold, the recharge view opens and the guard is released so
			// the player can try again.
			fashionScript.ShowRecharge(false);
			isClickBuyBtn = false;
        }
    }
	
	// 消费成功
	public void BuyFashionSuccess()
	{
		// The effect's visibility uses Own as it was before this purchase, because SetOwnState
		// only runs further down.
		NGUITools.SetActive(mSkeletonAnimation.gameObject, true);
		NGUITools.SetActive(EffectGO, MUiFashion.Own);
		
		// An item that is already in Entitys is never charged twice; only the preview refresh and
		// the guard reset happen.
		if (!Global.CurrentRole.Entitys.ContainsKey(MUiFashion.ID))
		{
			// The value "1" is never read here; Start only tests whether the key exists.
			Global.CurrentRole.Entitys.Add(MUiFashion.ID, "1");
			Global.CurrentRole.money -= System.Convert.ToInt32(MUiFashion.Price);

			SetOwnState();
            NGUITools.SetActive(buyBtnGameObject, !MUiFashion.Own);
            NGUITools.SetActive(checkboxGameObject, MUiFashion.Own);

			mainView_006_panel_fashion_new.Init.SetCurrentMoney();
			AudioController.Play("24002");
			
			// 成就
			AchievementConfig tempAchievementConfig = new AchievementConfig()
			{
				_id = MUiFashion.ID + "1",
				AchievementId = MUiFashion.ID,
				Number = 1,
				RoleId = Global.CurrentRole._id
			};
			// The achievement id is the fashion ID with "1" appended, so ID "10107" gives
			// "101071". It is recorded only in the local role, whereas CostCallback sends it
			// through saveAchievement.
			if(!Global.CurrentRole.achievements.ContainsKey(tempAchievementConfig._id))
			{
				Global.CurrentRole.achievements.Add(tempAchievementConfig._id, tempAchievementConfig._id);
			}
		}

		isClickBuyBtn = false;
	}
	
	// 消费回调
	void CostCallback(Role mRole)
	{
		// A null role or a role with an empty name counts as a failed charge and opens recharge.
		// DeleteLoading and the guard reset below run on both paths.
		if (mRole == null || string.IsNullOrEmpty(mRole.name))
		{	
			fashionScript.ShowRecharge(false);
		}
		else
		{
			// Money is lowered locally first, and saveGold then sends the new total.
			Global.CurrentRole.money -= System.Convert.ToInt32(MUiFashion.Price);
			saveGold();
			
			SetOwnState();
            NGUITools.SetActive(buyBtnGameObject, !MUiFashion.Own);
            NGUITools.SetActive(checkboxGameObject, MUiFashion.Own);

			mainView_006_panel_fashion_new.Init.SetCurrentMoney();
			AudioController.Play("24002");
			
			// 成就
			AchievementConfig tempAchievementConfig = new AchievementConfig()
			{
				_id = MUiFashion.ID + "1",
				AchievementId = MUiFashion.ID,
				Number = 1,
				RoleId = Global.CurrentRole._id
			};
			
			mGlobalMethod.saveAchievement(tempAchievementConfig, saveAchievementCallback);
		}
		
		mGlobalMethod.DeleteLoading();

		isClickBuyBtn = false;
	}
	
	void saveGold()
	{
		// Sends the already-reduced money together with the role's starNum;
		// saveGoldReturnBtnCallback takes the reply.
		SaveGoldConfig mSaveGoldConfig = new SaveGoldConfig()
		{
			Num = Global.CurrentRole.money,
			RoleId = Global.CurrentRole._id
		};
		mSaveGoldConfig.starNum = Global.CurrentRole.starNum;
		mGlobalMethod.SaveGold(mSaveGoldConfig,saveGoldReturnBtnCallback);
	}
	
	void saveGoldReturnBtnCallback(Role mRole)
	{
		// The reply replaces CurrentRole only if it belongs to the same owner.
		if (mRole.owner.Equals(Global.CurrentRole.owner)) {
			Global.CurrentRole = mRole;
		}
	}

    /// <summary>
    /// Checkbox handler: checked means wear the item in its slot, unchecked means take it off. Only
    /// one item per Type is kept in HoldEntitys and HaveFashions, so wearing an item replaces
    /// whatever was in that slot.
    /// </summary>
    public void OnStateChange(bool state)
    {
		AudioController.Play("24001");
		
        MUiFashion.Dress = state;
        NGUITools.SetActive(chooseGameObject, state);

        // Read before anything changes, so both branches test whether the slot was filled before
        // this toggle.
        bool slotTaken = Global.CurrentRole.HoldEntitys.ContainsKey(MUiFashion.Type);
        if (state)
        {
            // Pushes this item's bonuses for its Type slot as worn (true), unlike ClickItem's
            // preview (false).
            SetBuff(buffs, true);

            mainView_006_panel_fashion_new.Init.SetCurrentAnimation(MUiFashion,MUiFashion.Dress);   // 更改出场动画
            if (!slotTaken)
            {
                Global.CurrentRole.HoldEntitys.Add(MUiFashion.Type, MUiFashion.ID);
            }
            else
            {
                Global.CurrentRole.HoldEntitys[MUiFashion.Type] = MUiFashion.ID;
            }
            // Wearing replaces whichever UiFashion the slot had in HaveFashions, keeping one per
            // Type.
            SaveEntityConfig();

            // When the "clothes/" bundle finishes loading, LoadSceneAction registers the slot's
            // animation object.
            DownLoadAnimationPrefab(MUiFashion.AssetBundleName, "clothes/");

        }
        else
        {
            // Only the item that the slot holds is taken off, so unchecking another one (never worn,
            // or replaced since) keeps the slot's item and its bonuses.
            if (slotTaken && Global.CurrentRole.HoldEntitys[MUiFashion.Type].Equals(MUiFashion.ID))
            {
                // Four zeros, one for each of gold, life, slow and speed, clear the slot's
                // bonuses.
                int[] temp = new int[4];
                SetBuff(temp, true);

                Global.CurrentRole.HoldEntitys.Remove(MUiFashion.Type);
                GetOffFashion();
            }
            DeleteEntityConfig();
        }
    }

    void ClickItem(GameObject go)
    {
        // Tells the panel which item and tile are selected before the preview is shown.
        mainView_006_panel_fashion_new.Init.SetFashion(MUiFashion,gameObject);

        NGUITools.SetActive(mSkeletonAnimation.gameObject, true);
        NGUITools.SetActive(EffectGO, MUiFashion.Own);

        SetBuff(buffs, false);

        // Clicking the dressed-preview item again toggles the preview; clicking another item makes
        // it current and dressed. For example, A gives true, A again gives false, and B gives B
        // with true.
        if (!string.IsNullOrEmpty(Global.currentFashionDressId) && Global.currentFashionDressId.Equals(MUiFashion.ID))
        {
            Global.fashionDress = !Global.fashionDress;
            mainView_006_panel_fashion_new.Init.SetCurrentAnimation(MUiFashion,Global.fashionDress);
        }
        else
        {
            Global.currentFashionDressId = MUiFashion.ID;
            Global.fashionDress = true;
            mainView_006_panel_fashion_new.Init.SetCurrentAnimation(MUiFashion, Global.fashionDress);
        }
    }

    private void Start()
    {
        // The GameObject's name is the key into Global.Fashions, so tiles must be named after
        // their fashion.
        fashionName = name;
        MUiFashion = Global.Fashions[fashionName];

        bool slotTaken = Global.CurrentRole.HoldEntitys.ContainsKey(MUiFashion.Type);
        // The checkbox starts checked only when this item's ID is the one its slot holds.
        if (slotTaken && Global.CurrentRole.HoldEntitys[MUiFashion.Type].Equals(MUiFashion.ID))
        {
			mUiCheckbox.startsChecked = true;
		}

        itemUiSprite.atlas.name = MUiFashion.AtlasName;
        itemUiSprite.spriteName = MUiFashion.SpriteName;
		NGUITools.SetActive(chooseUiSprite.gameObject, false);

        mStringToNumimage.SetNumToImage(MUiFashion.Price);

        NGUITools.SetActive(mSkeletonAnimation.gameObject, false);
        NGUITools.SetActive(EffectGO, false);

        redLineUiSprite.enabled = false;
        // Ownership comes only from the keys of Entitys; the red line sprite marks owned items.
        foreach (var item in Global.CurrentRole.Entitys.Keys)
        {
			if (item.Equals(MUiFashion.ID))
            {
                MUiFashion.Own = true;
                redLineUiSprite.enabled = true;
                break;
            }
        }
        // Every checkbox sharing this parent joins one radio group, so checking one item unchecks
        // its siblings.
        radioButtonRootTransform = transform.parent;
        mUiCheckbox.radioButtonRoot = radioButtonRootTransform;

		
        NGUITools.SetActive(buyBtnGameObject, !MUiFashion.Own);
        NGUITools.SetActive(checkboxGameObject, MUiFashion.Own);
		
		// The bonuses are stored as values that need converting; the array order must match the
		// four zeros used when taking the item off.
		int tempGold = System.Convert.ToInt32(MUiFashion.Gold);
		int tempLife = System.Convert.ToInt32(MUiFashion.Life);
		int tempSlow = System.Convert.ToInt32(MUiFashion.Slow);
		int tempSpeed = System.Convert.ToInt32(MUiFashion.Speed);

		buffs = new int[4] { tempGold, tempLife, tempSlow, tempSpeed };   

		// Free items show their diamond cost in gos[1]; the rest show the gold price in gos[0].
		if (MUiFashion.Price.Equals("0"))
		{
			NGUITools.SetActive(gos[0], false);
			NGUITools.SetActive(gos[1], true);
			gos[1].transform.FindChild("Label").GetComponent<UILabel>().text = MUiFashion.Diamond;
		}
		else
		{
			NGUITools.SetActive(gos[0], true);
			NGUITools.SetActive(gos[1], false);
			gos[0].transform.FindChild("Label").GetComponent<UILabel>().text = MUiFashion.Price;
		}
    }

    private void SetBuff(int[] mBuffs, bool state)
    {
        // The panel keeps bonuses per Type, so a later call for the same slot replaces the earlier
        // one.
        mainView_006_panel_fashion_new.Init.SetBuffs(MUiFashion.Type, mBuffs, state);
    }

    public void SetOwnState()
    {
        // Calling this more than once changes nothing after the first time.
        if(MUiFashion.Own)
		{
			return;
		}

        MUiFashion.Own = true;
        redLineUiSprite.enabled = true;
    }

    /// <summary>
    /// The two-argument form also shows or hides the chosen-mark sprite, using the own flag.
    /// </summary>
    public void SetDressState(bool dress, bool own)
    {
        MUiFashion.Dress = dress;
        NGUITools.SetActive(chooseUiSprite.gameObject, own);
    }

    public void SetDressState(bool dress)
    {
        MUiFashion.Dress = dress;
    }

    /// <summary>
    /// Hides this tile's preview animation and effect.
    /// </summary>
    public void SelectFashion()
    {
        NGUITools.SetActive(mSkeletonAnimation.gameObject, false);
        NGUITools.SetActive(EffectGO, false);
    }

    private void GetOffFashion()
    {
				Global.goldBuff = Global.goldBuff;
		Global.lifeBuff = Global.lifeBuff;
				Global.slowBuff = Global.slowBuff;
		Global.speedBuff = Global.speedBuff;

        // Clears the Global flag matching the slot: "0" isHat, "1" isTie, "2" isClothes, "3"
        // isShose, "4" isUmbrella. Any other Type changes no flag.
        if (MUiFashion.Type.Equals("0"))
        {
            Global.isHat = false;
        }
        else if (MUiFashion.Type.Equals("1"))
        {
            Global.isTie = false;
        }
        else if (MUiFashion.Type.Equals("2"))
        {
            Global.isClothes = false;
        }
        else if (MUiFashion.Type.Equals("3"))
        {
            Global.isShose = false;
        }
        else if (MUiFashion.Type.Equals("4"))
        {
            Global.isUmbrella = false;
        }
    }

    /// <summary>
    /// HaveFashions holds at most one UiFashion per Type; the entry is overwritten or added.
    /// </summary>
    private void SaveEntityConfig()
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

    private void DeleteEntityConfig()
    {
        if (Global.HaveFashions.ContainsKey(MUiFashion.Type))
        {

            Global.HaveFashions.Remove(MUiFashion.Type);
        }
    }

    private void DownLoadAnimationPrefab(string assetbundlename, string path)
    {
        DownloadUpdatePanelScript.Init.LoadScene(assetbundlename, path, LoadSceneAction);
    }

    /// <summary>
    /// Only the first item loaded for a Type registers its object; later items of the same slot
    /// leave the existing entry in place.
    /// </summary>
    void LoadSceneAction()
    {
        if (!Global.AnimationPrefabsInScene.ContainsKey(MUiFashion.Type))
        {
            AddFashionGO(MUiFashion.AssetBundleName);
        }
    }

    string FileLocalPath()
    {
        // Desktop builds read from the working directory, Android from a fixed sdcard folder, and
        // iOS from persistentDataPath; each ends in "clothes" with a separator.
        string filePath = "file://" + System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "Assetbundles" + System.IO.Path.DirectorySeparatorChar + "clothes" + System.IO.Path.DirectorySeparatorChar;
        if (Application.platform == RuntimePlatform.Android)
        {
            filePath = "file:///mnt/sdcard/Assetbundles/clothes/";
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            filePath = "file://" + Application.persistentDataPath + "/Assetbundles/clothes/";
        }
        return filePath;
    }

    /*
     * "0": 头
     * "1"： 颈
     * "2"： 身
     * "3"： 脚
     * "4"： 手
     * **/
    public void AddFashionGO(string FileName)
    {
        // The piece name is the text before the first dot, so "MaoZi.unity3d" picks MaoZi. An
        // unmatched name leaves go null, and null is still stored.
        string pieceName = FileName.Split('.')[0];
        GameObject go = null;
        switch (pieceName)
        {
            case "MaoZi":
                go = MaoZi;
                break;
            case "LingDai":
                go = LingDai;
                break;
            case "XieZi":
                go = XieZi;
                break;
            case "YiFu":
                go = YiFu;
                break;
            case "YuSan":
                go = YuSan;
                break;
        }
        // Dictionary.Add throws ArgumentException if the Type already exists; LoadSceneAction
        // checks for that first.
        Global.AnimationPrefabsInScene.Add(MUiFashion.Type, go);    
    }

    IEnumerator openLevel(string FileName)
    {
        // Waits for the WWW download to finish. A missing bundle is disposed and the coroutine
        // stops, and a main asset that is not a GameObject is logged and not stored.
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
        GameObject go = www.assetBundle.mainAsset as GameObject;
        if (go == null)
        {
            Debug.LogError("is null");
        }
        else
        {
            Global.AnimationPrefabsInScene.Add(MUiFashion.Type, go);
        }
        // Unload(false) frees the bundle but keeps the loaded GameObject that was stored under the
        // Type.
        www.assetBundle.Unload(false);
        www.Dispose();
    }

    /// <summary>
    /// Adds the id only if absent, so repeated confirmations leave one entry.
    /// </summary>
    void saveAchievementCallback(string achievementId)
    {
        if (!Global.CurrentRole.achievements.ContainsKey(achievementId))
		{
			Global.CurrentRole.achievements.Add(achievementId, achievementId);
		}
    }
}
