/*
 * Runs the fashion shop panel. Awake wires the back button, five category checkboxes, the two
 * scroll arrows and the two recharge buttons. Start spawns one hidden skeleton preview per slot
 * and builds one list entry per fashion under the grid for its type, "0" to "4". It then stores
 * the four stat values of each held fashion in fashionType and shows that fashion on the preview.
 * SetFashion and SetBuffs update the stats label, the dressed state, the global buff totals and
 * the slot flags. Every exit rebuilds Global.HaveFashions from the held fashions, keyed by Type,
 * and destroys the panel.
 */
using UnityEngine;
using System.Collections.Generic;
public class mainView_006_panel_fashion_new : MonoBehaviour
{
    /// <summary>
    /// Static handle to the panel, set in Awake; each new panel overwrites it.
    /// </summary>
    public static mainView_006_panel_fashion_new Init = null;
    public GameObject fashionPrefab;//时装条
    public GameObject backBtnGameObject;//返回
    /// <summary>
    /// 帽子checkbox
    /// </summary>
    public UICheckbox hatUiCheckbox;
    /// <summary>
    /// 领带checkbox
    /// </summary>
    public UICheckbox tieUiCheckbox;
    /// <summary>
    /// 上衣checkbox
    /// </summary>
    public UICheckbox clothesUiCheckbox;
    /// <summary>
    /// 鞋子checkbox
    /// </summary>
    public UICheckbox shoseUiCheckbox;
    /// <summary>
    /// 雨伞checkbox
    /// </summary>
    public UICheckbox umbrellaUiCheckbox;
    /// <summary>
    /// 帽子下的grid
    /// </summary>
    private UIGrid hatUiGrid;
    public Transform hatTransform;
    /// <summary>
    /// 领带下的grid
    /// </summary>
    private UIGrid tieUiGrid;
    public Transform tieTransform;
    /// <summary>
    /// 上衣下的grid
    /// </summary>
    private UIGrid clothesUiGrid;
    public Transform clothesTransform;
    /// <summary>
    /// 鞋子下的grid
    /// </summary>
    private UIGrid shoseUiGrid;
    public Transform shoseTransform;
    /// <summary>
    /// 雨伞下的grid
    /// </summary>
    private UIGrid umbrellaUiGrid;
    public Transform umbrellaTransform;
    /// <summary>
    /// //时装条滚动
    /// </summary>
    public UIDragPanelContents mUiDragPanelContents;
    /// <summary>
    /// //时装条滚动数组
    /// </summary>
    public UIDraggablePanel[] MUiDraggablePanels;
    /// <summary>
    /// Parents of the five category grids; the checkbox handlers show and hide these as a whole.
    /// </summary>
    private GameObject hatGameObject;
    private GameObject tieGameObject;
    private GameObject clothesGameObject;
    private GameObject shoseGameObject;
    private GameObject umbrellaGameObject;
    private GameObject currentPanel;
    private GameObject mainViewShopWindows;
    private Transform contentsTransform;
    public UILabel mUiLabel;
    private GlobalMethod mGlobalMethod;
    private GameObject buyBtnGameObject;
    private GameObject takeBtnGameObject;
    /// <summary>
    /// Last fashion passed to SetFashion, together with its list entry in fashGameObject.
    /// </summary>
    private UiFashion fashion;//当前时装信息
    private GameObject fashGameObject;//当前时装Object
    private StringToNumimage mStringToNumimage;
    private Transform goldTransform;
    /// <summary>
    /// 属性加成数组
    /// </summary>
    private int[] buffs;
    /// <summary>
    /// Slot type ("0" to "4") mapped to four stat values, always in the order gold, life, slow,
    /// speed, which is how TakeFashion sums them.
    /// </summary>
    private Dictionary<string, int[]> fashionType;
    /// <summary>
    /// 动画数组
    /// </summary>
    private SkeletonAnimation[] fashionAnimations;
    public Transform fashionAnimationTrans;
    public GameObject LeftBtnGameObject;
    public GameObject RightBtnGameObject;
    public Transform GridTransform;
    public GameObject dragGO;
    public GameObject targetGO;
    private UIGrid mUiGrid;
    /// <summary>
    /// Height of one grid row; each MovePanel step moves the list by exactly this amount.
    /// </summary>
    private float GridCell;
    /// <summary>
    /// Every Transform under GridTransform; GetComponentsInChildren includes GridTransform itself
    /// at position 0.
    /// </summary>
    private Transform[] levelsManagers;
    /// <summary>
    /// Position in levelsManagers, kept within 0 and Length - 1 by MovePanel.
    /// </summary>
    private int index;
    /// <summary>
    /// True while a scroll tween runs, so MovePanel ignores clicks until the tween's onFinished
    /// clears it.
    /// </summary>
    private bool isDrop = false;
    private Transform currentTrans;
    public GameObject RechargeWindows;
    public GameObject[] RechargeBtns;
    public UISprite RechargeTip;

    /// <summary>
    /// Needs every inspector reference set, at least two RechargeBtns, and active scene objects
    /// named "Contents" and "goldPosition", because GameObject.Find does not return inactive
    /// objects.
    /// </summary>
    private void Awake()
    {
        Init = this;
        UIEventListener.Get(backBtnGameObject).onClick = ClickBack;
        hatUiCheckbox.onStateChange = OnStateChangeHat;
        tieUiCheckbox.onStateChange = OnStateChangeTie;
        clothesUiCheckbox.onStateChange = OnStateChangeClothes;
        shoseUiCheckbox.onStateChange = OnStateChangeShose;
        umbrellaUiCheckbox.onStateChange = OnStateChangeUmbrella;

        hatUiGrid = hatTransform.GetComponent<UIGrid>();
        tieUiGrid = tieTransform.GetComponent<UIGrid>();
        clothesUiGrid = clothesTransform.GetComponent<UIGrid>();
        shoseUiGrid = shoseTransform.GetComponent<UIGrid>();
        umbrellaUiGrid = umbrellaTransform.GetComponent<UIGrid>();

        hatGameObject = hatUiGrid.transform.parent.gameObject;
        tieGameObject = tieUiGrid.transform.parent.gameObject;
        clothesGameObject = clothesUiGrid.transform.parent.gameObject;
        shoseGameObject = shoseUiGrid.transform.parent.gameObject;
        umbrellaGameObject = umbrellaUiGrid.transform.parent.gameObject;

        contentsTransform = GameObject.Find("Contents").transform;
        mGlobalMethod = transform.GetComponent<GlobalMethod>();
        mStringToNumimage = GetComponent<StringToNumimage>();
        goldTransform = GameObject.Find("goldPosition").transform;
        UIEventListener.Get(LeftBtnGameObject).onClick = ClickLeftBtn;
        UIEventListener.Get(RightBtnGameObject).onClick = ClickRightBtn;
        UIEventListener.Get(dragGO).onDrag = OnDrag;
        mUiGrid = GridTransform.GetComponent<UIGrid>();
        GridCell = mUiGrid.cellHeight;
        // Both recharge buttons share one handler, which tells them apart by name, so the two
        // names must differ.
        UIEventListener.Get(RechargeBtns[0]).onClick = OnClickRecharge;
        UIEventListener.Get(RechargeBtns[1]).onClick = OnClickRecharge;
    }

    /// <summary>
    /// The first button opens the recharge view under mainviewUI's contents, publishes the held
    /// fashions and closes this panel. The second button only hides the recharge window.
    /// </summary>
    void OnClickRecharge(GameObject go)
    {
        if (go.name.Equals(RechargeBtns[0].name))
        {
            GameObject mRecharge = Instantiate(mainviewUI.Init.rechargeViewWindows) as GameObject;
            mRecharge.transform.parent = mainviewUI.Init.contectsTransform;
            mRecharge.transform.localPosition = Vector3.zero;
            mRecharge.transform.localScale = Vector3.one;
            Dictionary<string, UiFashion> Fashions = new Dictionary<string, UiFashion>();
            foreach (var item in Global.CurrentRole.HoldEntitys.Values)
            {
                UiFashion mUiFashion = Global.Fashions[item];
                // Dictionary.Add throws if two held fashions share a Type, so this loop relies on
                // at most one held fashion per slot.
                Fashions.Add(mUiFashion.Type, mUiFashion);
            }
            Global.HaveFashions = Fashions;
            Destroy(gameObject);
        }
        else if (go.name.Equals(RechargeBtns[1].name))
        {
            NGUITools.SetActive(RechargeWindows, false);
        }
    }

    /// <summary>
    /// Takes over the returned role only if it belongs to the current owner, removes the loading
    /// overlay, then opens the recharge view and closes the panel as the first recharge button
    /// does.
    /// </summary>
    void OnClickRechargeYesCallback(Role mRole)
    {
        if (mRole.owner.Equals(Global.CurrentRole.owner))
        {
            Global.CurrentRole = mRole;
        }
        mGlobalMethod.DeleteLoading();
        GameObject mRecharge = Instantiate(mainviewUI.Init.rechargeViewWindows) as GameObject;
        mRecharge.transform.parent = mainviewUI.Init.contectsTransform;
        mRecharge.transform.localPosition = Vector3.zero;
        mRecharge.transform.localScale = Vector3.one;
        mRecharge = null;
        Dictionary<string, UiFashion> Fashions = new Dictionary<string, UiFashion>();
        foreach (var item in Global.CurrentRole.HoldEntitys.Values)
        {
            UiFashion mUiFashion = Global.Fashions[item];
            Fashions.Add(mUiFashion.Type, mUiFashion);
        }
        Global.HaveFashions = Fashions;
        Destroy(gameObject);
    }

    private void ClickRightBtn(GameObject go)
    {
        // The list is vertical: right steps up to the next rows, left back down.
        Vector2 delta = new Vector2(0, 5);
        // A positive y takes MovePanel's upward branch, over 0.2 seconds, with three rows treated
        // as visible.
        MovePanel(delta, 0.2f, 3);
    }

    private void ClickLeftBtn(GameObject go)
    {
        // A negative y takes MovePanel's downward branch.
        Vector2 delta = new Vector2(0, -5);
        MovePanel(delta, 0.2f, 3);
    }

    /// <summary>
    /// 戴上时装携带属性
    /// </summary>
    private void TakeFashion()
    {
        // Totals start from zero, so replacing a slot's values cannot double-count. Example: hat
        // {10,0,0,0} plus shoes {0,5,0,2} gives gold 10, life 5, slow 0 and speed 2.
        Global.goldBuff = 0; Global.lifeBuff = 0; Global.slowBuff = 0; Global.speedBuff = 0;
		foreach (int[] slotBuffs in fashionType.Values) 
		{
			Global.goldBuff += slotBuffs [0];
			Global.lifeBuff += slotBuffs [1];
			Global.slowBuff += slotBuffs [2];
			Global.speedBuff += slotBuffs [3];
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

        if (fashionType.ContainsKey("4"))
        {
            Global.isUmbrella = true;
        }
    }

    /// <summary>
    /// 设置当前角色金币数量
    /// </summary>
    public void SetCurrentMoney()
    {
        // Draws the money as number images at goldTransform, which Start hands to
        // mStringToNumimage, and passes the diamond count on to mainviewUI.
        mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
        mainviewUI.Init.SetDiamondNum(Global.CurrentRole.DiamondNum.ToString());
    }

    //Umbrella按钮改变监听
    private void OnStateChangeUmbrella(bool state)
    {
        if (state)
        {
            targetGO = umbrellaGameObject;
            // MUiDraggablePanels must hold five panels in slot-type order; umbrella uses index 4.
            mUiDragPanelContents.draggablePanel = MUiDraggablePanels[4];
        }
        NGUITools.SetActive(umbrellaGameObject, state);
    }

    //鞋子按钮改变监听
    private void OnStateChangeShose(bool state)
    {
        if (state)
        {
            targetGO = shoseGameObject;
            mUiDragPanelContents.draggablePanel = MUiDraggablePanels[3];
        }
        NGUITools.SetActive(shoseGameObject, state);
    }

    //衣服按钮改变监听
    private void OnStateChangeClothes(bool state)
    {
        if (state)
        {
            targetGO = clothesGameObject;
            mUiDragPanelContents.draggablePanel = MUiDraggablePanels[2];
        }
        NGUITools.SetActive(clothesGameObject, state);
    }

    //领带按钮改变监听
    private void OnStateChangeTie(bool state)
    {
        if (state)
        {
            targetGO = tieGameObject;
            mUiDragPanelContents.draggablePanel = MUiDraggablePanels[1];
        }
        NGUITools.SetActive(tieGameObject, state);
    }

    //帽子按钮改变监听
    private void OnStateChangeHat(bool state)
    {
        if (state)
        {
            targetGO = hatGameObject;
            // Hat uses panel index 0, matching type "0".
            mUiDragPanelContents.draggablePanel = MUiDraggablePanels[0];
        }
        NGUITools.SetActive(hatGameObject, state);
    }

    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="go"></param>
    private void ClickBack(GameObject go)
    {
        AudioController.Play("24001");
        NGUITools.SetActive(contentsTransform.GetChild(0).gameObject, true);

        Dictionary<string, UiFashion> Fashions = new Dictionary<string, UiFashion>();
        foreach (var item in Global.CurrentRole.HoldEntitys.Values)
        {
            UiFashion mUiFashion = Global.Fashions[item];
            Fashions.Add(mUiFashion.Type, mUiFashion);
        }
        Global.HaveFashions = Fashions;
        DataSave.Instance.SaveRole(Global.CurrentRole);
        Destroy(gameObject);
    }
    
    /// <summary>
    /// Same exit as ClickBack, except that it first adopts the returned role when the owner matches
    /// and removes the loading overlay. It does not save again.
    /// </summary>
    void SaveEquippedCallback(Role mRole)
    {
        if (mRole.owner.Equals(Global.CurrentRole.owner))
        {
            Global.CurrentRole = mRole;
        }
        mGlobalMethod.DeleteLoading();
        NGUITools.SetActive(contentsTransform.GetChild(0).gameObject, true);

        Dictionary<string, UiFashion> Fashions = new Dictionary<string, UiFashion>();
        foreach (var item in Global.CurrentRole.HoldEntitys.Values)
        {
            UiFashion mUiFashion = Global.Fashions[item];
            Fashions.Add(mUiFashion.Type, mUiFashion);
        }
        Global.HaveFashions = Fashions;
        Destroy(gameObject);
    }

    /// <summary>
    /// The order matters here. The preview skeletons must exist and fashionType must be created
    /// before InitFashionAnimation writes to them, and goldTransform must be assigned before
    /// SetCurrentMoney is used.
    /// </summary>
    private void Start()
    {
        Global.CurrentViewGo = this.gameObject;
        InitializeAnimationInStart();
        mStringToNumimage.TargeTransform = goldTransform;
        InitializeFashions();
        // buffs is allocated here; SetBuffs works on its own parameter of the same name.
        buffs = new int[4];
        fashionType = new Dictionary<string, int[]>();
        InitFashionAnimation();
        levelsManagers = GridTransform.GetComponentsInChildren<Transform>();
    }

    /// <summary>
    /// 初始化时装条
    /// </summary>
    private void InitializeFashions()
    {
        GameObject mGameObject;
        Transform BackgroundTrans;
        UIDragPanelContents mUIDragPanelContents;
        foreach (UiFashion item in Global.Fashions.Values)
        {
            mGameObject = Instantiate(fashionPrefab) as GameObject;
            mGameObject.name = item.ID;
            // If the prefab has no child with this exact name, FindChild returns null and the next
            // line throws.
            BackgroundTrans = mGameObject.transform.FindChild("Sprite (buff12)");
            mUIDragPanelContents = BackgroundTrans.GetComponent<UIDragPanelContents>();
            // An entry whose Type is outside "0" to "4" keeps no grid parent and stays at the
            // scene root.
            if (item.Type.Equals("0"))
            {
                mGameObject.transform.parent = hatTransform;
            }
            else if (item.Type.Equals("1"))
            {
                mGameObject.transform.parent = tieTransform;
            }
            else if (item.Type.Equals("2"))
            {
                mGameObject.transform.parent = clothesTransform;
            }
            else if (item.Type.Equals("3"))
            {
                mGameObject.transform.parent = shoseTransform;
            }
            else if (item.Type.Equals("4"))
            {
                mGameObject.transform.parent = umbrellaTransform;
            }

            // Position and scale are reset after parenting so each entry starts at the grid origin
            // at unit scale; the grid repositions entries afterwards.
            mGameObject.transform.localPosition = Vector3.zero;
            mGameObject.transform.localScale = Vector3.one;
        }

        // repositionNow makes each NGUI grid lay out its new children on its next update.
        hatUiGrid.repositionNow = true;
        tieUiGrid.repositionNow = true;
        clothesUiGrid.repositionNow = true;
        shoseUiGrid.repositionNow = true;
        umbrellaUiGrid.repositionNow = true;
    }

    /// <summary>
    /// 设置当前时装
    /// </summary>
    /// <param name="mUiFashion"></param>
    public void SetFashion(UiFashion mUiFashion, GameObject mGameObject)
    {
        string tempLabel = string.Empty;
        //金币数
        if (!mUiFashion.Gold.Equals("0"))
        {
            tempLabel = "金币数量: +" + mUiFashion.Gold;
        }
        //生命数
        if (!mUiFashion.Life.Equals("0"))
        {
            if (string.IsNullOrEmpty(tempLabel))
            {
                tempLabel += "生命上限: +" + mUiFashion.Life;
            }
            else
            {
                tempLabel += "\n生命上限: +" + mUiFashion.Life;
            }
        }
        //减速度
        if (!mUiFashion.Slow.Equals("0"))
        {
            if (string.IsNullOrEmpty(tempLabel))
            {
                tempLabel += "减速效果: -" + mUiFashion.Slow + "%";
            }
            else
            {
                tempLabel += "\n减速效果: -" + mUiFashion.Slow + "%";
            }
        }
        //加速
        if (!mUiFashion.Speed.Equals("0"))
        {
            if (string.IsNullOrEmpty(tempLabel))
            {
                tempLabel += "加速时间: +" + mUiFashion.Speed;
            }
            else
            {
                tempLabel += "\n加速时间: +" + mUiFashion.Speed;
            }
        }
        //特效
        if (!mUiFashion.Description.Equals("empty"))
        {
            if (string.IsNullOrEmpty(tempLabel))
            {
                tempLabel += "特殊效果: +" + mUiFashion.Description;
            }
            else
            {
                tempLabel += "\n特殊效果: +" + mUiFashion.Description;
            }
        }

        mUiLabel.text = tempLabel;

        fashion = mUiFashion;
        fashGameObject = mGameObject;
        SetCurrentFashion(mUiFashion);
    }

    /// <summary>
    /// Stores or replaces the slot's four values. When dress is true it recomputes the totals, then
    /// clears the slot flag if the values sum to zero. Example: type "1" with {0,0,0,0} lets
    /// TakeFashion set isTie to true, because the key exists, and the zero sum then sets it back to
    /// false. When dress is false the values are only stored, and the totals wait for the next
    /// dressed call.
    /// </summary>
    public void SetBuffs(string type, int[] buffs, bool dress)
    {
        if (!fashionType.ContainsKey(type))
        {
            fashionType.Add(type, buffs);
        }
        else
        {
            fashionType[type] = buffs;
        }
        if (dress)
        {
            TakeFashion();
            int totalNumber = 0;
            for (int i = 0, length = buffs.Length; i < length; i++)
            {
                totalNumber += buffs[i];
            }
            if (totalNumber == 0)
            {
                if (type.Equals("0"))
                {
                    Global.isHat = false;
                }
                else if (type.Equals("1"))
                {
                    Global.isTie = false;
                }
                else if (type.Equals("2"))
                {
                    Global.isClothes = false;
                }
                else if (type.Equals("3"))
                {
                    Global.isShose = false;
                }
                else if (type.Equals("4"))
                {
                    Global.isUmbrella = false;
                }
            }
        }
    }

    /// <summary>
    /// 设置当前时装
    /// </summary>
    /// <param name="mUiFashion"></param>
    private void SetCurrentFashion(UiFashion mUiFashion)
    {
        if (mUiFashion.Type.Equals("0"))
        {
            if (mUiFashion.Own)
            {
                Global.HatUiFashion = mUiFashion;
            }
            FashionManager[] mFashions = hatTransform.GetComponentsInChildren<FashionManager>();
            for (int i = 0, length = mFashions.Length; i < length; i++)
            {
                // Example: hat A is the global current and hat B is clicked but not owned. B and A
                // keep their state and every other hat is undressed. If no global hat is set yet,
                // nothing is undressed.
                if (mFashions[i].MUiFashion != mUiFashion && Global.HatUiFashion != null && !mFashions[i].MUiFashion.ID.Equals(Global.HatUiFashion.ID))
                {
                    mFashions[i].SetDressState(false);
                }
                mFashions[i].SelectFashion();
            }
        }
        else if (mUiFashion.Type.Equals("1"))
        {
            if (mUiFashion.Own)
            {
                Global.TieUiFashion = mUiFashion;
            }
            FashionManager[] mFashions = tieTransform.GetComponentsInChildren<FashionManager>();
            for (int i = 0, length = mFashions.Length; i < length; i++)
            {
                if (mFashions[i].MUiFashion != mUiFashion && Global.TieUiFashion != null && !mFashions[i].MUiFashion.ID.Equals(Global.TieUiFashion.ID))
                {
                    mFashions[i].SetDressState(false);
                }
                mFashions[i].SelectFashion();
            }
        }
        else if (mUiFashion.Type.Equals("2"))
        {
            if (mUiFashion.Own)
            {
                Global.ClothesUiFashion = mUiFashion;
            }
            FashionManager[] mFashions = clothesTransform.GetComponentsInChildren<FashionManager>();
            for (int i = 0, length = mFashions.Length; i < length; i++)
            {
                if (mFashions[i].MUiFashion != mUiFashion && Global.ClothesUiFashion != null && !mFashions[i].MUiFashion.ID.Equals(Global.ClothesUiFashion.ID))
                {
                    mFashions[i].SetDressState(false);
                }
                mFashions[i].SelectFashion();
            }
        }
        else if (mUiFashion.Type.Equals("3"))
        {
            if (mUiFashion.Own)
            {
                Global.ShoseUiFashion = mUiFashion;
            }
            FashionManager[] mFashions = shoseTransform.GetComponentsInChildren<FashionManager>();
            for (int i = 0, length = mFashions.Length; i < length; i++)
            {
                if (mFashions[i].MUiFashion != mUiFashion && Global.ShoseUiFashion != null && !mFashions[i].MUiFashion.ID.Equals(Global.ShoseUiFashion.ID))
                {
                    mFashions[i].SetDressState(false);
                }
                mFashions[i].SelectFashion();
            }
        }
        else if (mUiFashion.Type.Equals("4"))
        {
            if (mUiFashion.Own)
            {
                Global.UmbrellaUiFashion = mUiFashion;
            }
            FashionManager[] mFashions = umbrellaTransform.GetComponentsInChildren<FashionManager>();
            for (int i = 0, length = mFashions.Length; i < length; i++)
            {
                if (mFashions[i].MUiFashion != mUiFashion && Global.UmbrellaUiFashion != null && !mFashions[i].MUiFashion.ID.Equals(Global.UmbrellaUiFashion.ID))
                {
                    mFashions[i].SetDressState(false);
                }
                mFashions[i].SelectFashion();
            }
        }
    }

    /// <summary>
    /// For each held fashion ID, parses its four stats into fashionType and shows it on the
    /// preview. TakeFashion is not called here, so the global totals are left unchanged.
    /// </summary>
    private void InitFashionAnimation()
    {
		foreach (string item in Global.CurrentRole.HoldEntitys.Values)
		{
			UiFashion mUiFashion = Global.Fashions[item];
			// Convert.ToInt32 throws FormatException if any stat string is not an integer.
			int[] tempBuffs = new int[] { System.Convert.ToInt32(mUiFashion.Gold), System.Convert.ToInt32(mUiFashion.Life), System.Convert.ToInt32(mUiFashion.Slow), System.Convert.ToInt32(mUiFashion.Speed) };
			if (!fashionType.ContainsKey(mUiFashion.Type))
			{
				fashionType.Add(mUiFashion.Type, tempBuffs);
			}
			else
			{
				fashionType[mUiFashion.Type] = tempBuffs;
			}
			SetCurrentAnimation(mUiFashion, true);
		}
    }

    /// <summary>
    /// 设置当前animation
    /// </summary>
    /// <param name="mUiFashion"></param>
    /// <param name="isDress"></param>
    public void SetCurrentAnimation(UiFashion mUiFashion, bool isDress)
    {
        int animationIndex = System.Convert.ToInt32(mUiFashion.Type);
        if (isDress)
        {
            NGUITools.SetActive(fashionAnimations[animationIndex].gameObject, true);
            string tempColor = "0" + mUiFashion.Color;
            fashionAnimations[animationIndex].skeleton.SetSkin(tempColor);
            // Resetting to the setup pose after SetSkin applies the new skin's attachments to the
            // slots.
            fashionAnimations[animationIndex].skeleton.SetToSetupPose();
        }
        else
        {
            NGUITools.SetActive(fashionAnimations[animationIndex].gameObject, false);
        }
    }

    /// <summary>
    /// 初始化动画
    /// </summary>
    private void InitializeAnimationInStart()
    {
        int length = Global.AnimationPrefabInShop.Count;
        GameObject mGameObject = null;
        SkeletonAnimation mSkeletonAnimation = null;
        string nameString = string.Empty;
        fashionAnimations = new SkeletonAnimation[length];
        Vector3 tempPosition = new Vector3(0, 0, -2);
        for (int i = 0; i < length; i++)
        {
            nameString = Global.AnimationPrefabInShop[i.ToString()].name;
            mGameObject = Instantiate(Global.AnimationPrefabInShop[i.ToString()]) as GameObject;
            mGameObject.transform.parent = fashionAnimationTrans;
            // From index 4 on, tempPosition is left at z -1 for every later skeleton; earlier ones
            // use z -2.
            if (i == 4)
            {
                tempPosition = new Vector3(0, 0, -1);
            }
            mGameObject.transform.localPosition = tempPosition;
            mGameObject.transform.localScale = Vector3.one;
            mGameObject.name = nameString;
            mSkeletonAnimation = mGameObject.GetComponent<SkeletonAnimation>();
            fashionAnimations[i] = mSkeletonAnimation;
            NGUITools.SetActive(fashionAnimations[i].gameObject, false);
        }
    }

    private void OnDrag(GameObject go, Vector2 delta)
    {
    }
    /// <summary>
    /// 滑动事件
    /// </summary>
    /// <param name="delta">上下</param>
    /// <param name="duration">持续时间</param>
    /// <param name="showCount">显示个数</param>
    public void MovePanel(Vector2 delta, float duration, int showCount)
    {
        // Tiny deltas are ignored.
        if (Mathf.Abs(delta.y) < 0.2f)
        {
            return;
        }
        Vector3 currentTransformPos = targetGO.transform.localPosition;
        if (!isDrop)
        {
            isDrop = true;
            //显示区域的高度差
            float margin = GridCell * (mUiGrid.transform.childCount - showCount);
            if (delta.y < 0)
            {
                // Moving down stops once y is 0 or less; isDrop is cleared because no tween will
                // run.
                if (currentTransformPos.y <= 0)
                {
                    isDrop = false;
                    return;
                }
                // index moves opposite to the list's y and is clamped to the levelsManagers range.
                index++;
                if (index > levelsManagers.Length - 1)
                {
                    index = levelsManagers.Length - 1;
                }
                currentTrans = levelsManagers[index];
                TweenPosition mTweenPosition = TweenPosition.Begin(targetGO, duration, new Vector3(currentTransformPos.x, currentTransformPos.y - GridCell, currentTransformPos.z));
                // Only the tween's completion re-enables MovePanel.
                mTweenPosition.onFinished = ((UITweener tween) => { isDrop = false; });
            }
            else
            {
                // Moving up stops once y reaches margin.
                if (currentTransformPos.y >= margin)
                {
                    isDrop = false;
                    return;
                }
                index--;
                if (index < 0)
                {
                    index = 0;
                }
                currentTrans = levelsManagers[index];
                TweenPosition mTweenPosition = TweenPosition.Begin(targetGO, duration, new Vector3(currentTransformPos.x, currentTransformPos.y + GridCell, currentTransformPos.z));
                mTweenPosition.onFinished = ((UITweener tween) => { isDrop = false; });
            }
        }
    }

    /// <summary>
    /// Always shows the recharge window. state selects which of two tip sprites is shown, and
    /// MakePixelPerfect sizes the sprite to its pixel dimensions.
    /// </summary>
    public void ShowRecharge(bool state)
    {
        NGUITools.SetActive(RechargeWindows, true);
        RechargeTip.spriteName = state ? "zuanshibuzuchongzhi" : "jinbibuzuduihuan";
        RechargeTip.MakePixelPerfect();
    }
}
