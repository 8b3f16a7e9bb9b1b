using UnityEngine;

/// <summary>
/// The main view's windows for choosing what to play (mainviewUI builds them from these prefabs): the
/// chapter picker (mainView_003_panel_start_new, a cell per chapter with LevelsManager), the stage picker
/// (mainView_004_panel_start_levels_new2, a cell per stage with CustomManager) and the scene packs
/// (mainView_007_panel_scene_new2: a pack per chapter whose buy button opens the buy window).
/// </summary>
public static class StartWindows
{
    [Prefab("mainViewStartWindows")]
    static GameObject Chapters()
    {
        GameObject w = Build.Prefab("mainViewStartWindows", typeof(mainView_003_panel_start_new));
        mainView_003_panel_start_new ui = w.GetComponent<mainView_003_panel_start_new>();
        // Left pages back, centre opens the chapter, right pages on.
        for (int i = 0; i < 3; i++) Common.Button("ControlsGameObjects" + i, w);
        foreach (string b in new[] { "btnStartBack", "btnStartNext", "btnLottery", "dragNor" }) Common.Button(b, w);
        Build.Add<UISlider>("MUiSlider", w);
        ui.startSpringPanelNor = Spring("startSpringPanelNor", w);
        ui.GridTransform = Build.Add<UIGrid>("GridTransform", ui.startSpringPanelNor.gameObject).transform;
        ui.GridTransform.GetComponent<UIGrid>().cellWidth = 300;
        ui.LevelPrefab = Chapter("LevelPrefab", false);
        Build.Wire(ui);
        return w;
    }

    [Prefab("mainViewStartLevelsWindows")]
    static GameObject Stages()
    {
        GameObject w = Build.Prefab("mainViewStartLevelsWindows", typeof(mainView_004_panel_start_levels_new2));
        mainView_004_panel_start_levels_new2 ui = w.GetComponent<mainView_004_panel_start_levels_new2>();
        foreach (string b in new[] { "nextBtnGameObject", "backBtnGameObject", "btnLottery", "LeftBtnGameObject", "RightGameObject", "CenterBtnGameObject", "mUiDragPanelContents" })
            Common.Button(b, w);
        Common.Label("levelUiLabel", w);
        ui.level1UiGrid = Build.Add<UIGrid>("level1UiGrid", Spring("level1Panel", w).gameObject);
        ui.level1UiGrid.cellWidth = 300;
        ui.CustomTipPrefab = Build.Prefab("CustomTip", typeof(UISprite));
        GameObject stage = Build.Prefab("CustomPrefab", typeof(CustomManager));
        Common.Sprite("001_image_background", stage);
        Common.Label("Label", stage);
        for (int i = 0; i < 3; i++) Common.Sprite("StarsUiSprites" + i, stage, "star_grey");
        Build.Wire(stage.GetComponent<CustomManager>());
        ui.CustomPrefab = stage;
        Build.Wire(ui);
        return w;
    }

    [Prefab("mainViewSceneWindows")]
    static GameObject Packs()
    {
        GameObject w = Build.Prefab("mainViewSceneWindows");
        Common.Methods(w);
        mainView_007_panel_scene_new2 ui = w.AddComponent<mainView_007_panel_scene_new2>();
        Common.Label("BigLevelName", w);
        Common.Sprite("BigLevelSprite", w);
        Common.Button("btnStartBack", w);
        Common.Button("dragNor", w);
        GameObject target = Build.Obj("targetGO", w);
        UIGrid grid = Build.Add<UIGrid>("GridTransform", target);
        grid.arrangement = UIGrid.Arrangement.Vertical;
        grid.cellHeight = 150;
        GameObject buy = Build.Obj("BuyWin", w);
        Build.Add<StringToNumimage>("MStringToNumimage", buy);
        Common.Button("YesNObjects0", buy);
        Common.Button("YesNObjects1", buy);
        buy.SetActive(false);
        GameObject recharge = Build.Obj("RechargeWindows", w);
        Common.Sprite("RechargeTip", recharge, "recharge");
        Common.Button("RechargeBtns0", recharge);
        Common.Button("RechargeBtns1", recharge);
        recharge.SetActive(false);
        ui.LevelPrefab = Chapter("LevelPrefab", true);
        Build.Wire(ui);
        return w;
    }

    /// <summary>A chapter's cell (named by its key when placed): its picture, white when open (LevelsManager),
    /// and for a scene pack the buy button "btn_buy".</summary>
    static GameObject Chapter(string name, bool buy)
    {
        GameObject cell = Build.Prefab(name, typeof(LevelsManager));
        Common.Sprite("MUiSprite", cell);
        if (buy) Common.Button("btn_buy", cell);
        Build.Wire(cell.GetComponent<LevelsManager>());
        return cell;
    }

    /// <summary>A panel that a SpringPanel pages (off until the picker begins it, resting where it is).</summary>
    static SpringPanel Spring(string name, GameObject parent)
    {
        SpringPanel sp = Build.Add<SpringPanel>(name, parent);
        sp.gameObject.AddComponent<UIPanel>();
        sp.enabled = false;
        return sp;
    }
}
