using UnityEngine;

/// <summary>
/// The shop windows of 03mainView (outfits, tool shop and recharge, adventure draw) and the prefabs they
/// instantiate: outfit rows, gift rows, the shop's preview layers and the outfit pieces worn in a run.
/// </summary>
public static class ShopWindows
{
    static readonly string[] slots = { "hat", "tie", "clothes", "shose", "umbrella" };

    /// <summary>mainView_006_panel_fashion_new: a tab, a panel and a grid of rows per slot, the preview and the recharge prompt.</summary>
    [Prefab("mainViewFashionWindows")]
    static GameObject FashionWindow()
    {
        GameObject w = Build.Prefab("mainView_006_panel_fashion_new", typeof(mainView_006_panel_fashion_new), typeof(GlobalMethod), typeof(StringToNumimage));
        mainView_006_panel_fashion_new f = w.GetComponent<mainView_006_panel_fashion_new>();
        f.fashionPrefab = FashionRow();
        Common.Button("backBtnGameObject", w);
        GameObject tabs = Build.Obj("Tabs", w);
        f.MUiDraggablePanels = new UIDraggablePanel[slots.Length];
        for (int i = 0; i < slots.Length; i++)
        {
            UICheckbox tab = Build.Obj(slots[i] + "UiCheckbox", tabs, typeof(BoxCollider), typeof(UICheckbox)).GetComponent<UICheckbox>();
            tab.startsChecked = i == 0;
            tab.radioButtonRoot = tabs.transform;
            f.MUiDraggablePanels[i] = Build.Add<UIDraggablePanel>(slots[i] + "Panel", w);
            UIGrid grid = Build.Add<UIGrid>(slots[i] + "Transform", f.MUiDraggablePanels[i].gameObject);
            grid.arrangement = UIGrid.Arrangement.Vertical;
            grid.cellHeight = 100;
        }
        Build.Obj("mUiDragPanelContents", w, typeof(BoxCollider), typeof(UIDragPanelContents));
        Common.Label("mUiLabel", w);
        Build.Obj("fashionAnimationTrans", w);
        Common.Button("LeftBtnGameObject", w);
        Common.Button("RightBtnGameObject", w);
        Build.Obj("dragGO", w, typeof(BoxCollider));
        Build.Obj("goldPosition", w);
        GameObject recharge = Build.Obj("RechargeWindows", w);
        Common.Button("RechargeBtns0", recharge);
        Common.Button("RechargeBtns1", recharge);
        Common.Sprite("RechargeTip", recharge);
        recharge.SetActive(false);
        Build.Wire(f);
        f.GridTransform = f.hatTransform;
        f.targetGO = f.MUiDraggablePanels[0].gameObject;
        return w;
    }

    /// <summary>FashionManager: one outfit of the shop, named by its id when instantiated.</summary>
    static GameObject FashionRow()
    {
        GameObject r = Build.Prefab("FashionRow", typeof(FashionManager), typeof(StringToNumimage), typeof(GlobalMethod));
        FashionManager m = r.GetComponent<FashionManager>();
        UISprite item = Common.Sprite("itemUiSprite", r);
        item.gameObject.AddComponent<BoxCollider>();
        item.atlas.name = "fashion"; // the outfits' atlas (the table's atlasname)
        Common.Sprite("chooseUiSprite", r);
        Common.Sprite("mSkeletonAnimation", r);
        Common.Sprite("redLineUiSprite", r);
        Build.Obj("EffectGO", r);
        Common.Button("buyBtnGameObject", r);
        UICheckbox wear = Build.Obj("mUiCheckbox", r, typeof(BoxCollider), typeof(UICheckbox)).GetComponent<UICheckbox>();
        wear.startsChecked = false;
        for (int i = 0; i < 2; i++) Common.Label("Label", Build.Obj("gos" + i, r));
        Build.Obj("Sprite (buff12)", r, typeof(UIDragPanelContents));
        m.MaoZi = (GameObject)Resources.Load("MaoZi");
        m.LingDai = (GameObject)Resources.Load("LingDai");
        m.YiFu = (GameObject)Resources.Load("YiFu");
        m.XieZi = (GameObject)Resources.Load("XieZi");
        m.YuSan = (GameObject)Resources.Load("YuSan");
        return Build.Wire(m).gameObject;
    }

    /// <summary>An outfit piece worn in a run (the main asset of its bundle Assetbundles/clothes/NAME.assetbundle):
    /// ZhuangBei parents it to Ren and RenDongZuo plays it with AnimalTest.</summary>
    [Prefab("MaoZi"), Prefab("LingDai"), Prefab("YiFu"), Prefab("XieZi"), Prefab("YuSan")]
    static GameObject OutfitPiece() { return Skeleton("Outfit", typeof(AnimalTest)); }

    // The layers of the outfit shop's preview figure, under the names of their mainviewUI fields.
    [Prefab("HatAnimagtion")] static GameObject HatLayer() { return Skeleton("HatAnimagtion"); }
    [Prefab("TieAnimagtion")] static GameObject TieLayer() { return Skeleton("TieAnimagtion"); }
    [Prefab("ClothesAnimation")] static GameObject ClothesLayer() { return Skeleton("ClothesAnimation"); }
    [Prefab("ShoseAnimation")] static GameObject ShoseLayer() { return Skeleton("ShoseAnimation"); }
    [Prefab("UmbrellaAnimation")] static GameObject UmbrellaLayer() { return Skeleton("UmbrellaAnimation"); }

    /// <summary>A Spine figure (its skeleton data blank), with the given scripts after it.</summary>
    static GameObject Skeleton(string name, params System.Type[] scripts)
    {
        GameObject g = Build.Prefab(name, typeof(SkeletonAnimation), typeof(MeshFilter), typeof(MeshRenderer));
        g.GetComponent<SkeletonAnimation>().skeletonDataAsset = new SkeletonDataAsset();
        foreach (System.Type t in scripts) g.AddComponent(t);
        return g;
    }

    /// <summary>mainView_008_panel_tool, the tool shop: gift, power, gold and diamond tabs. The recharge
    /// window is the same shop (its gold and diamond tabs are what the "too little" prompts lead to).</summary>
    [Prefab("mainViewToolWindows"), Prefab("rechargeViewWindows")]
    static GameObject ToolWindow()
    {
        GameObject w = Build.Prefab("mainView_008_panel_gold", typeof(mainView_008_panel_tool), typeof(GlobalMethod));
        mainView_008_panel_tool t = w.GetComponent<mainView_008_panel_tool>();
        t.GiftPrefab = GiftRow();
        Common.Button("btnToolBack", w);
        GameObject tabs = Build.Obj("Tabs", w);
        foreach (string tab in new[] { "GiftCheckbox", "PowerCheckbox", "GoldUiCheckbox", "RmbUiCheckbox" })
        {
            UICheckbox c = Build.Obj(tab, tabs, typeof(BoxCollider), typeof(UICheckbox)).GetComponent<UICheckbox>();
            c.startsChecked = false;
            c.radioButtonRoot = tabs.transform;
        }
        for (int i = 0; i < 4; i++) Build.Obj("DragGo" + i, w);
        Build.Add<UIGrid>("MUiGrid", Build.Obj("Gifts", w));
        GameObject powers = Build.Obj("Powers", w);
        for (int i = 0; i < 4; i++) Common.Button("PowerBtnGameObjects" + i, powers);
        GameObject golds = Build.Obj("Golds", w);
        foreach (int n in new[] { 50, 100, 200, 500 }) Common.Button("Gold" + n + "BtnGameObject", golds);
        GameObject rmbs = Build.Obj("Rmbs", w);
        int k = 0;
        foreach (int n in new[] { 10, 20, 50, 100, 200, 300 })
        {
            GameObject b = Common.Button("Rmb" + n + "BtnGameObject", rmbs);
            Common.Label("RmbUiLabels" + k, b);
            Build.Add<StringToNumimage>("DiamondsNumimages" + k++, b);
        }
        Popup("GoldWin", w, "GoldWinCommitBtnGameObject", "GoldWinCancelBtnGameObject");
        Popup("RmbWin", w, "RmbWinCommitBtnGameObject", "RmbWinCancelBtnGameObject");
        Popup("PowerObjects0", w, "PowerObjects1", "PowerObjects2");
        return Build.Wire(t).gameObject;
    }

    /// <summary>A confirm window, closed, with its yes and no buttons.</summary>
    static void Popup(string name, GameObject parent, string yes, string no)
    {
        GameObject win = Build.Obj(name, parent);
        Common.Button(yes, win);
        Common.Button(no, win);
        win.SetActive(false);
    }

    /// <summary>GiftManager: one gift pack of the tool shop, named by its key in Global.Gifts when instantiated.</summary>
    static GameObject GiftRow()
    {
        GameObject r = Build.Prefab("GiftRow", typeof(GiftManager));
        GiftManager g = r.GetComponent<GiftManager>();
        for (int i = 0; i < 3; i++) Common.Label("Labels" + i, r);
        Build.Obj("StringToNumimages0", r, typeof(StringToNumimage));
        Build.Obj("StringToNumimages1", r, typeof(StringToNumimage));
        Common.Sprite("Sprite (gold)", r);
        Build.Obj("BuyBtn", r, typeof(BoxCollider), typeof(UIImageButton));
        Build.Add<UIGrid>("EquitGrid", r);
        return Build.Wire(g).gameObject;
    }

    /// <summary>ResultRisk, the adventure draw: one draw for 2000 gold, ten for 18000 (the button labels),
    /// the two result grids, the not-enough-gold prompt and the odds table Data/risk.xml.</summary>
    [Prefab("mainViewRiskWindows")]
    static GameObject RiskWindow()
    {
        GameObject w = Build.Prefab("mainView_risk", typeof(ResultRisk));
        ResultRisk r = w.GetComponent<ResultRisk>();
        r.XmlText = Resources.Load("Data/risk") as TextAsset;
        Common.Button("btnStartBack", w);
        Common.Label("Label", Common.Button("BtnReward0", w), "2000");
        Common.Label("Label", Common.Button("BtnReward1", w), "18000");
        GameObject result = Common.Button("Result_UI", w);
        UIGrid once = Build.Add<UIGrid>("GridTransform0", result);
        RewardItem("Reward_Item", once.gameObject);
        once.gameObject.SetActive(false);
        UIGrid more = Build.Add<UIGrid>("GridTransform1", result);
        for (int i = 0; i < 10; i++) RewardItem("MoreCount" + i, more.gameObject).SetActive(false);
        result.SetActive(false);
        GameObject prompt = Build.Obj("NotEnoughGold", w);
        Common.Button("BtnBuyOrNot0", prompt);
        Common.Button("BtnBuyOrNot1", prompt);
        prompt.SetActive(false);
        r.RewardResult = new[] { once.gameObject, more.gameObject, prompt };
        return Build.Wire(r).gameObject;
    }

    /// <summary>A prize shown by the draw (Reward): its icon, its amount, and a gold or power effect.</summary>
    static GameObject RewardItem(string name, GameObject parent)
    {
        Reward r = Build.Add<Reward>(name, parent);
        Common.Sprite("IconName", r.gameObject);
        Common.Label("Cost", r.gameObject);
        Build.Obj("goldAnimation", r.gameObject);
        Build.Obj("powerAnimation", r.gameObject);
        return Build.Wire(r).gameObject;
    }
}
