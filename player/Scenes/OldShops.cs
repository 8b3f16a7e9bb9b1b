using UnityEngine;

/// <summary>
/// The older shop screens and windows. No code loads or instantiates any of them, so each has a scene of its
/// own named after its script (the player's command "load SCENE" loads it).
/// </summary>
static class OldShops
{
    static readonly string[] Slots = { "Hat", "Tie", "Clothes", "Shose" };

    [Scene("sceneInterfaceUI")]
    static void SceneInterface()
    {
        sceneInterfaceUI ui = Shop<sceneInterfaceUI>();
        GameObject grids = Build.Obj("Grids", Panel(ui.gameObject, "ScenePanel"), typeof(UIGrid), typeof(UICenterOnChild));
        grids.GetComponent<UIGrid>().cellWidth = 300;
        ui.SceneItemPrefab = Item("SceneItem");
        Build.Wire(ui);
    }

    [Scene("toolInterfaceUI")]
    static void ToolInterface()
    {
        toolInterfaceUI ui = Shop<toolInterfaceUI>();
        OldMenus.Carousel(Panel(ui.gameObject, "ToolPanel"), "Grids", 300, 0, "00Item", "01Item", "02Item");
        ui.ToolItemPrefab = Item("ToolItem");
        Build.Wire(ui);
    }

    [Scene("secretStoreInterfaceUI")]
    static void SecretStoreInterface()
    {
        secretStoreInterfaceUI ui = Shop<secretStoreInterfaceUI>();
        Common.Methods(Build.Obj("UI_Scripts_Control", ui.transform.parent.gameObject));
        Carousels(ui.gameObject);
        ui.fashionItem = Item("fashionItem");
        Build.Wire(ui);
    }

    [Scene("fashionInterfaceUI")]
    static void FashionInterface()
    {
        fashionInterfaceUI ui = Shop<fashionInterfaceUI>();
        Common.Methods(Build.Obj("UI_Scripts_Control", ui.transform.parent.gameObject));
        Carousels(ui.gameObject);
        // The tabs: radio checkboxes that send OnActivateHat/Tie/Clothes/Shose(bool) to the screen.
        GameObject tabs = Build.Obj("Tabs", ui.gameObject);
        foreach (string s in Slots)
        {
            UICheckbox tab = Build.Obj(s + "Tab", tabs, typeof(BoxCollider), typeof(UICheckbox)).GetComponent<UICheckbox>();
            tab.radioButtonRoot = tabs.transform;
            tab.startsChecked = s == "Hat";
            tab.eventReceiver = ui.gameObject;
            tab.functionName = "OnActivate" + s;
        }
        ui.fashionItem = Item("fashionItem");
        Build.Wire(ui);
    }

    /// <summary>
    /// The older outfit window under "Contents", with "goldPosition" and "003_label_money". Each of its four
    /// item panels rests with item n centred at x = 280 - 280*(n-1) and has a fashionCenter (E and Q step it);
    /// each row "10s0n1" holds an itemFashionCbox checkbox, all in one radio group.
    /// </summary>
    [Scene("mainView_006_panel_fashion")]
    static void PanelFashion()
    {
        GameObject contents = Window("mainView_006_panel_fashion");
        GameObject w = Build.Obj("mainView_006_panel_fashion", contents);
        Common.Methods(w);
        w.AddComponent<StringToNumimage>();
        mainView_006_panel_fashion ui = w.AddComponent<mainView_006_panel_fashion>();
        ui.mainViewShopWindows = (GameObject)Resources.Load("mainViewShopWindows");
        ui.nogoldTipPrefab = Build.Prefab("nogoldTip");
        Common.Sprite("Tips", ui.nogoldTipPrefab);
        GameObject btns = Build.Obj("001_btns", w);
        Common.Button("001_back", btns);
        Common.Button("002_next", btns);
        GameObject boxes = Build.Obj("002_checkboxs", w);
        GameObject colliders = Build.Obj("007_collider", w);
        Build.Obj("001_left", colliders, typeof(BoxCollider), typeof(UIDragPanelContents));
        Build.Obj("002_right", colliders, typeof(BoxCollider), typeof(UIDragPanelContents));
        for (int i = 0; i < 4; i++)
        {
            string slot = Slots[i].ToLower();
            UICheckbox tab = Build.Obj("00" + (i + 1) + "_" + slot, boxes, typeof(BoxCollider), typeof(UICheckbox)).GetComponent<UICheckbox>();
            tab.radioButtonRoot = boxes.transform;
            tab.startsChecked = i == 0;
            Common.Sprite("003_image_drag_" + slot, w);
            GameObject panel = Build.Obj("004_panel_item_" + slot, w);
            panel.AddComponent<UIPanel>().clipRange = new Vector4(-280, 0, 280, 400);
            panel.AddComponent<UIDraggablePanel>().scale = new Vector3(1, 0, 0);
            panel.transform.localPosition = new Vector3(280, 0, 0);
            SpringPanel spring = panel.AddComponent<SpringPanel>();
            spring.target = panel.transform.localPosition;
            spring.enabled = false;
            panel.AddComponent<fashionCenter>().NorGameUiDraggablePanel = panel.GetComponent<UIDraggablePanel>();
            GameObject grids = Build.Obj("grids", panel, typeof(UIGrid), typeof(UICenterOnChild));
            grids.GetComponent<UIGrid>().cellWidth = 280;
            grids.transform.localPosition = new Vector3(-280, 0, 0);
            for (int n = 1; n <= 7; n++)
            {
                GameObject row = Build.Obj("10" + (i + 1) + "0" + n + "1", grids, typeof(BoxCollider), typeof(UIDragPanelContents));
                row.transform.localPosition = new Vector3(280 * (n - 1), 0, 0);
                Common.Sprite("001_image_background", row, row.name);
                Common.Sprite("002_image_buy", row, "buy").gameObject.AddComponent<BoxCollider>();
                GameObject cbox = Build.Obj("003_checkbox", row, typeof(BoxCollider), typeof(UICheckbox), typeof(itemFashionCbox));
                cbox.GetComponent<UICheckbox>().startsChecked = false;
                cbox.GetComponent<UICheckbox>().radioButtonRoot = w.transform;
            }
        }
        GameObject buy = Build.Obj("005_windows_buy", w);
        Common.Sprite("003_image_item", buy);
        Common.Button("004_btn_yes", buy);
        Common.Button("005_btn_no", buy);
        Common.Label("006_label_gold", buy);
        Common.Label("007_label_buff", buy);
    }

    [Scene("mainView_007_panel_scene")]
    static void PanelScene()
    {
        GameObject w = Build.Obj("mainView_007_panel_scene", Window("mainView_007_panel_scene"));
        mainView_007_panel_scene ui = w.AddComponent<mainView_007_panel_scene>();
        Common.Button("btnSceneBack", w);
        ui.mainViewShopWindows = (GameObject)Resources.Load("mainViewShopWindows");
        Build.Wire(ui);
    }

    [Scene("mainView_009_panel_store")]
    static void PanelStore()
    {
        GameObject w = Build.Obj("mainView_009_panel_store", Window("mainView_009_panel_store"));
        mainView_009_panel_store ui = w.AddComponent<mainView_009_panel_store>();
        Common.Button("001_back", Build.Obj("001_btns", w));
        ui.mainViewShopWindows = (GameObject)Resources.Load("mainViewShopWindows");
    }

    /// <summary>The shop window that the older windows' back buttons put under "Contents".</summary>
    [Prefab("mainViewShopWindows")]
    static GameObject ShopWindows()
    {
        return Build.Prefab("mainViewShopWindows");
    }

    /// <summary>A buy button with the gold label ("goldNum", the text it is given in the editor) and "UI Root (2D)".</summary>
    [Scene("xiaofeiButton")]
    static void Xiaofei()
    {
        GameObject root = Build.Obj("UI Root (2D)");
        Common.Methods(root);
        Common.Label("goldNum", root, "100");
        Common.Button("xiaofeiButton", root).AddComponent<xiaofeiButton>();
    }

    /// <summary>"UI Root (2D)" and "Contents" (the windows' parent), the gold label and its number position.</summary>
    static GameObject Window(string name)
    {
        GameObject root = Build.Obj("UI Root (2D)");
        Common.Label("003_label_money", root);
        Build.Obj("goldPosition", root);
        return Build.Obj("Contents", root);
    }

    /// <summary>The screen's script under "UI Root (2D)" with its back and buy buttons, the buy window and the gold label.</summary>
    static T Shop<T>() where T : Component
    {
        T ui = Build.Add<T>(typeof(T).Name, Build.Obj("UI Root (2D)"));
        Common.Button("BackBtn", ui.gameObject);
        Common.Button("BuyBtn", ui.gameObject);
        Common.Label("labelGold", ui.gameObject);
        GameObject win = Build.Obj("BuyWin", ui.gameObject);
        Common.Button("YesBtn", win);
        Common.Button("NoBtn", win);
        win.SetActive(false);
        return ui;
    }

    /// <summary>A horizontal draggable panel.</summary>
    static GameObject Panel(GameObject parent, string name)
    {
        UIDraggablePanel panel = Build.Add<UIDraggablePanel>(name, parent);
        panel.scale = new Vector3(1, 0, 0);
        return panel.gameObject;
    }

    /// <summary>The four outfit carousels (HatPanel/HatObject ...) with seven items each, named as the screens' InitializeGrid names them ("1101" ...), and the slot images.</summary>
    static void Carousels(GameObject ui)
    {
        for (int i = 0; i < 4; i++)
        {
            string code = "1" + (i + 1);
            OldMenus.Carousel(Panel(ui, Slots[i] + "Panel"), Slots[i] + "Object", 300, -300,
                code + "01", code + "02", code + "03", code + "04", code + "05", code + "06", code + "07");
            Common.Sprite(Slots[i] + "Image", ui);
        }
    }

    /// <summary>A carousel item prefab: takes a drag.</summary>
    static GameObject Item(string name)
    {
        return Build.Prefab(name, typeof(BoxCollider), typeof(UIDragPanelContents));
    }
}
