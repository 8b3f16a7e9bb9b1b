/*
 * Runs the shop panel with four tabs: gifts, power, gold exchanged for diamonds, and diamond packs
 * sold for payment. Awake picks the opening tab and wires every button. Each offer button only
 * stores amounts in GoldNum, diamondNum or powerNum and opens a confirm window, and the commit
 * handler then acts on those stored values. The gold and diamond flows share the isClick flag,
 * which blocks repeated confirms until a cancel, the end of the exchange or a two-second timer
 * clears it. Gold exchanges update Global.CurrentRole locally and send the totals through
 * GlobalMethod; diamond and power purchases go through gunshiTest.
 */
using System;
using System.Collections;
using UnityEngine;

public class mainView_008_panel_tool: MonoBehaviour
{
    #region transform
    private StringToNumimage goldStringToNumimage;
    #endregion

    #region other context
    private mainviewUI mMainviewUi;
    private gunshiTest mGunshiTest;

    private int GoldNum;  //兑换的金币数量
    private int diamondNum; //兑换的钻石数量
    private int powerNum;//兑换的体力数量
    private int powerCoseDiamondNum;    //体力兑换消耗的钻石数量

    #endregion
    #region button
    public GameObject btnToolBack;
    
    private GameObject mainViewShopWindows;
    private GameObject mainviewPanel;
	private GameObject DiamondGold;
    private Transform parenTransform;
    public UICheckbox GoldUiCheckbox;
    public UICheckbox RmbUiCheckbox;
    public UICheckbox GiftCheckbox;
    public UICheckbox PowerCheckbox;

    //拖动的面板
    public GameObject[] DragGo;

    public UIGrid MUiGrid;
	
    public GameObject GiftPrefab;      //礼包预制.

    public GameObject
        Gold50BtnGameObject,Gold100BtnGameObject,Gold200BtnGameObject,Gold500BtnGameObject,
        Rmb10BtnGameObject,Rmb20BtnGameObject,Rmb50BtnGameObject,Rmb100BtnGameObject,Rmb200BtnGameObject,Rmb300BtnGameObject;
    public GameObject[] PowerBtnGameObjects;
    public GameObject Golds,Rmbs,Gifts,Powers;

    public GameObject GoldWin,GoldWinCommitBtnGameObject,GoldWinCancelBtnGameObject,
        RmbWin,RmbWinCommitBtnGameObject,RmbWinCancelBtnGameObject;

    public GameObject[] PowerObjects; 
    public UILabel[] RmbUiLabels;
    public StringToNumimage[]  DiamondsNumimages;
    /// <summary>
    /// Diamond amounts of the six paid offers as strings, matched by index with RmbUiLabels and the
    /// pay codes. It stays null until ChangeStype runs, so the Rmb offers depend on the Rmb tab
    /// having been turned on.
    /// </summary>
    string[] DiamondsNum;
    #endregion


    private GlobalMethod mGlobalMethod;

    private bool isClick = false;   //防止一次点击过多次

    #region  单例MainView_008_panel_tool
    /// <summary>
    /// Set to this in Awake, so each new panel replaces it.
    /// </summary>
    private static mainView_008_panel_tool instance;

    public static mainView_008_panel_tool Instance
    {
        get
        {
            // The panel set in Awake: the component placed in the scene.
            return instance;
        }
    }
    #endregion
    void Awake()
    {
        instance = this;
        // Both branches open the power tab when mainviewUI asks for added power and the gift tab
        // otherwise; the first-shop-click path also stores 0 under firstClickShopBtn.
        // startsChecked is set in Awake so it is in place before the checkboxes start.
        if (Global.FirstClickShopBtn == 1)
        {
            if (GameObject.Find("mainviewUI").GetComponent<mainviewUI>().isAddPower)
            {
                PowerCheckbox.startsChecked = true;
            }
            else
            {
                GiftCheckbox.startsChecked = true;
            }
            PlayerPrefs.SetInt("firstClickShopBtn", 0);
        }
        else if (GameObject.Find("mainviewUI").GetComponent<mainviewUI>().isAddPower)
        {
            PowerCheckbox.startsChecked = true;
        }
        else 
        {
            GiftCheckbox.startsChecked = true;
        }        

        UIEventListener.Get(btnToolBack).onClick = onBtnToolBack;
        
        parenTransform = GameObject.Find ("Contents").transform;
        
        GoldUiCheckbox.onStateChange = OnStateChangeGold;
        RmbUiCheckbox.onStateChange = OnStateChangeRmb;
        GiftCheckbox.onStateChange = OnStateChangeGift;
        PowerCheckbox.onStateChange = OnStateChangePower;

        // In the order of these four buttons, the handlers set 10 diamonds for 10000 gold, 20 for
        // 28000, 30 for 50000 and 40 for 65000.
        UIEventListener.Get(Gold50BtnGameObject).onClick = ClickGold10;
        UIEventListener.Get(Gold100BtnGameObject).onClick = ClickGold20;
        UIEventListener.Get(Gold200BtnGameObject).onClick = ClickGold40;
        UIEventListener.Get(Gold500BtnGameObject).onClick = ClickGold100;

        UIEventListener.Get(Rmb10BtnGameObject).onClick = ClickRmb10;
        UIEventListener.Get(Rmb20BtnGameObject).onClick = ClickRmb20;
        UIEventListener.Get(Rmb50BtnGameObject).onClick = ClickRmb50;
        UIEventListener.Get(Rmb100BtnGameObject).onClick = ClickRmb100;
        UIEventListener.Get(Rmb200BtnGameObject).onClick = ClickRmb200;
        UIEventListener.Get(Rmb300BtnGameObject).onClick = ClickRmb300;
        UIEventListener.Get(PowerBtnGameObjects[0]).onClick = ClickPower1;
        UIEventListener.Get(PowerBtnGameObjects[1]).onClick = ClickPower2;
        UIEventListener.Get(PowerBtnGameObjects[2]).onClick = ClickPower5;
        UIEventListener.Get(PowerBtnGameObjects[3]).onClick = ClickPower10;
        UIEventListener.Get(GoldWinCommitBtnGameObject).onClick = ClickGoldCommit;
        UIEventListener.Get(GoldWinCancelBtnGameObject).onClick = ClickGoldCancel;
        UIEventListener.Get(RmbWinCommitBtnGameObject).onClick  = ClickRmbCommit;
        UIEventListener.Get(RmbWinCancelBtnGameObject).onClick  = ClickRmbCancel;

        UIEventListener.Get(PowerObjects[1]).onClick = ClickPowerCommit;
        UIEventListener.Get(PowerObjects[2]).onClick = ClickPowerCancel;

        mGlobalMethod = GetComponent<GlobalMethod>();

        // Power and diamond purchases go through this component, found on the camera named Main
        // Camera2.
        mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
        goldStringToNumimage = mainviewUI.Init.GetComponent<StringToNumimage>();
        mMainviewUi = mainviewUI.Init.GetComponent<mainviewUI>();
    }

    #region 体力
    /// <summary>
    /// Closes the power dialog and frees isClick, with no sound.
    /// </summary>
    void ClickPowerCancel(GameObject go)
    {
        isClick = false;
        NGUITools.SetActive(PowerObjects[0], false);
    }
    void ClickPowerCommit(GameObject go)
    {
        AudioController.Play("24001");
        // Passes the stored powerNum as a string and does not change the role here.
        mGunshiTest.Order(powerNum.ToString());
    }

    /// <summary>
    /// Adds the bought power, saves the role and closes the dialog. Example: power 13 plus 3 gives
    /// 16, which reaches 15 and clears Global.DaoShuShiJian.
    /// </summary>
    public void BuyPowerSucceed(int power)
    {
        Global.CurrentRole.power += power;
        DataSave.Instance.SaveRole(Global.CurrentRole);
        NGUITools.SetActive(PowerObjects[0], false);
        if (Global.CurrentRole.power >= 15)
        {
            Global.DaoShuShiJian = string.Empty;
        }
    }
    #endregion
    void ClickRmbCancel(GameObject go)
    {
        AudioController.Play("24001");
        isClick = false;
        NGUITools.SetActive(RmbWin, false);
    }
    void ClickRmbCommit(GameObject go)
    {
        AudioController.Play("24001");
        // Blocks a second confirm until the ResetClickState started in saveDiamond frees it two
        // seconds later.
        if (isClick)
        {
            return;
        }
        isClick = true;
        saveDiamond(diamondNum);
        NGUITools.SetActive(RmbWin, false);
    }

    void ClickGoldCancel(GameObject go)
    {
        AudioController.Play("24001");
        isClick = false;
        NGUITools.SetActive(GoldWin, false);
    }
    void ClickGoldCommit(GameObject go)
    {
        AudioController.Play("24001");
        if (isClick)
        {
            return;
        }
        isClick = true;
        // The request carries the gold total after the exchange, not the amount added. Example:
        // money 3000 with the 10000 offer sends 13000, and the role then holds 13000 gold and 10
        // fewer diamonds.
        mGlobalMethod.DemondToGold(new DemondToGoldConfig { DemondNum = diamondNum, GoldNum = Global.CurrentRole.money + GoldNum, RoleId = Global.CurrentRole._id }, null);
        // The role is changed locally right after the request, without waiting for a reply, then
        // saved and shown.
        Global.CurrentRole.DiamondNum -= diamondNum;
        Global.CurrentRole.money += GoldNum;
        DataSave.Instance.SaveRole(Global.CurrentRole);
        UpdateNum();
        isClick = false;
        AudioController.Play("24002");
        NGUITools.SetActive(GoldWin, false);
    }
    /// <summary>
    /// Accepts the returned role only when it has the same owner, then removes the loading overlay
    /// and frees isClick.
    /// </summary>
    void DemondeToGoldCallback(Role mRole)
    {
        if (mRole.owner.Equals(Global.CurrentRole.owner))
        {
            Global.CurrentRole = mRole;
            UpdateNum();
        }
        mGlobalMethod.DeleteLoading();
        isClick = false;
        AudioController.Play("24002");
    }

    /// <summary>
    /// Each tab shows or hides its panel together with its drag area: gift uses DragGo[0], power
    /// [1], gold [2] and Rmb [3].
    /// </summary>
    void OnStateChangePower(bool state)
    {
        NGUITools.SetActive(DragGo[1], state);
        NGUITools.SetActive(Powers, state);
    }
    void OnStateChangeGift(bool state)
    {
        NGUITools.SetActive(DragGo[0], state);
        NGUITools.SetActive(Gifts, state);
    }
    void OnStateChangeRmb(bool state)
    {
        NGUITools.SetActive(DragGo[3], state);
        NGUITools.SetActive(Rmbs, state);
        // Turning the Rmb tab on rebuilds the offer table each time.
        if (state)
        {
            ChangeStype();
        }
    }
    void OnStateChangeGold(bool state)
    {
        NGUITools.SetActive(DragGo[2], state);
        NGUITools.SetActive(Golds, state);
    }
    void ClickPower10(GameObject go)
    {
        powerNum = Convert.ToInt32(float.PositiveInfinity);
        NGUITools.SetActive(PowerObjects[0], true);
    }
    void ClickPower5(GameObject go)
    {
        powerNum = 10;
        NGUITools.SetActive(PowerObjects[0], true);
    }
    void ClickPower2(GameObject go)
    {
        powerNum = 6;
        NGUITools.SetActive(PowerObjects[0], true);
    }
    /// <summary>
    /// Only this offer also sets powerCoseDiamondNum, to 10.
    /// </summary>
    void ClickPower1(GameObject go)
    {
        powerNum = 3;
        powerCoseDiamondNum = 10;
        NGUITools.SetActive(PowerObjects[0], true);
    }

    void ClickRmb300(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        int costDiamondNum = Convert.ToInt32(RmbUiLabels[5].text);
        // Stores the diamond amount at this offer's index, 420 after ChangeStype, for the confirm
        // button.
        int num = Convert.ToInt32(DiamondsNum[5]);
		diamondNum = num;
        NGUITools.SetActive(RmbWin, true);
    }

    void ClickRmb200(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        int costDiamondNum = Convert.ToInt32(RmbUiLabels[4].text);
        int num = Convert.ToInt32(DiamondsNum[4]);
		diamondNum = num;
        NGUITools.SetActive(RmbWin, true);
    }

    void ClickRmb100(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        int costDiamondNum = Convert.ToInt32(RmbUiLabels[3].text);
        int num = Convert.ToInt32(DiamondsNum[3]);
		diamondNum = num;
        NGUITools.SetActive(RmbWin, true);
    }

    void ClickRmb50(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        int costDiamondNum = Convert.ToInt32(RmbUiLabels[2].text);
        int num = Convert.ToInt32(DiamondsNum[2]);
		diamondNum = num;
        NGUITools.SetActive(RmbWin, true);
    }

    void ClickRmb20(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        int costDiamondNum = Convert.ToInt32(RmbUiLabels[1].text);
        int num = Convert.ToInt32(DiamondsNum[1]);
		diamondNum = num;
        NGUITools.SetActive(RmbWin, true);
    }

    void ClickRmb10(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        int costDiamondNum = Convert.ToInt32(RmbUiLabels[0].text);
        int num = Convert.ToInt32(DiamondsNum[0]);
		diamondNum = num;
        NGUITools.SetActive(RmbWin, true);
    }


    /// <summary>
    /// Each gold offer is ignored while isClick is set, so no new offer can be picked during a
    /// pending confirm.
    /// </summary>
    void ClickGold100(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        GoldNum = 65000;
        diamondNum = 40;
        NGUITools.SetActive(GoldWin, true);
    }

    void ClickGold40(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        GoldNum = 50000;
        diamondNum = 30;
        NGUITools.SetActive(GoldWin, true);
    }

    void ClickGold20(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        GoldNum = 28000;
        diamondNum = 20;
        NGUITools.SetActive(GoldWin, true);
    }

    void ClickGold10(GameObject go)
    {
        if (isClick)
        {
            return;
        }
        GoldNum = 10000;
        diamondNum = 10;
        NGUITools.SetActive(GoldWin, true);
    }
    
    void Start()
    {
        mainviewPanel = mainviewUI.Init.mainviewPanel;
        DiamondGold = mainviewUI.Init.btnGoldAndPower;
        // Marks mainviewUI as showing this panel; onBtnToolBack clears it.
        mainviewUI.Init.isToolView = true;
        Initialization();
    }

    /// <summary>
    /// Restores the main panel and its gold and power button before destroying this panel.
    /// </summary>
    void onBtnToolBack(GameObject mGameObject)
    {
        AudioController.Play("24001");
        NGUITools.SetActive(mainviewPanel, true);
        NGUITools.SetActive(DiamondGold, true);
        mainviewUI.Init.isToolView = false;

        Destroy(this.gameObject);
    }

    void saveDiamond(int diamond)
    {
        // The offers of DiamondsNum are sold with the pay codes 30000824934007 to 012, in order (gunshiTest.PayReturn).
        mGunshiTest.YDMMBuy((30000824934007 + Array.IndexOf(DiamondsNum, diamond.ToString())).ToString(), 1);
        // isClick, set by ClickRmbCommit, stays set for two seconds, and then ResetClickState
        // clears it.
        StartCoroutine(ResetClickState());
    }

    /// <summary>
    /// Accepts the returned role only when its owner matches, and then refreshes the numbers.
    /// </summary>
    void saveDiamondCallback(Role mRole)
    {
        if (mRole.owner.Equals(Global.CurrentRole.owner))
        {
            Global.CurrentRole = mRole;
            UpdateNum();
        }
        AddPowerConfig conf = new AddPowerConfig();
        conf.RoleID = Global.CurrentRole._id;
        conf.PowerNum = powerNum;
    }
    void addPowerCallback(string power)
    {
        // The power is replaced by the parsed string, not added to, and the loading overlay is
        // removed.
        Global.CurrentRole.power = Convert.ToInt32(power);
        mGlobalMethod.DeleteLoading();
    }
    /// <summary>
    /// Refreshes the diamond count through mainviewUI and the gold count through the
    /// StringToNumimage on the mainviewUI object.
    /// </summary>
    public  void UpdateNum()
    {
        mMainviewUi.SetDiamondNum(Global.CurrentRole.DiamondNum.ToString());
        goldStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
    }
    private void Initialization()
    {
        InitializeGifts();
    }

    #region 初始化数据
    /// <summary>
    /// Initialize Gift
    /// </summary>
    private void InitializeGifts()
    {
        // Makes one GiftPrefab copy for each entry in Global.Gifts, named by its key and placed
        // under MUiGrid at zero offset and unit scale.
        Transform mTransform = MUiGrid.transform;
        foreach (var mUiGift in Global.Gifts)
        {
            GameObject MGameObject = Instantiate(GiftPrefab) as GameObject;
            MGameObject.name = mUiGift.Key;
            MGameObject.transform.parent = mTransform;
            MGameObject.transform.localPosition = Vector3.zero;
            MGameObject.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// 修改为人民币的时候改变物体的位置
    /// </summary>
    void ChangeStype()
    {
        // Builds a fresh array each time. The six prices (2 to 30) and diamond amounts (20 to 420)
        // pair by index, for example label 8 with 110, and the amounts must match these strings
        // exactly because saveDiamond finds them with Array.IndexOf.
        DiamondsNum = new string[] {
			string.Empty,  string.Empty,  string.Empty,   string.Empty,  string.Empty,  string.Empty 
		};
        RmbUiLabels[0].text = "2";
        RmbUiLabels[1].text = "4";
        RmbUiLabels[2].text = "8";
        RmbUiLabels[3].text = "15";
        RmbUiLabels[4].text = "20";
        RmbUiLabels[5].text = "30";

        DiamondsNumimages[0].SetNumToImage( "20");
        DiamondsNumimages[1].SetNumToImage( "45");
        DiamondsNumimages[2].SetNumToImage( "110");
        DiamondsNumimages[3].SetNumToImage( "190");
        DiamondsNumimages[4].SetNumToImage( "280");
        DiamondsNumimages[5].SetNumToImage( "420");

        DiamondsNum[0] = "20";
        DiamondsNum[1] = "45";
        DiamondsNum[2] = "110";
        DiamondsNum[3] = "190";
        DiamondsNum[4] = "280";
        DiamondsNum[5] = "420";
    }
    #endregion
    private IEnumerator ResetClickState()
    {
        // Two seconds pass before another paid offer can be picked or confirmed.
        yield return new WaitForSeconds(2f);
        isClick = false;
    }
}
