using UnityEngine;

/// <summary>
/// Small scripts that no loaded scene or instantiated prefab holds: each has a scene of its own named after
/// it (the player's command "load SCENE" loads it). MusicManager sits on "MusicManager" (Common), TimeSprite in
/// 014gameStart, targetChallengeWin and WinSuccessPrefab in 004challengeInterface.
/// </summary>
static class OldScripts
{
    /// <summary>The countdown bar "005_Progress Bar_timer", coloured by timerControl.</summary>
    [Scene("timerControl")]
    static void TimerControl()
    {
        GameObject root = Build.Obj("UI Root (2D)");
        UISlider bar = Build.Add<UISlider>("005_Progress Bar_timer", root);
        bar.foreground = Common.Sprite("Foreground", bar.gameObject, "blue").transform;
        Build.Add<timerControl>("timerControl", root);
    }

    /// <summary>A row of digits (drawn by StringToNumimage) that timeNumControl shrinks when long.</summary>
    [Scene("timeNumControl")]
    static void TimeNumControl()
    {
        Build.Obj("TimeNum", Build.Obj("UI Root (2D)"), typeof(StringToNumimage), typeof(timeNumControl));
    }

    /// <summary>A full-screen sprite that slowCamera fades out.</summary>
    [Scene("slowCamera")]
    static void SlowCamera()
    {
        Common.Sprite("slowCamera", Build.Obj("UI Root (2D)"), "white").gameObject.AddComponent<slowCamera>();
    }

    /// <summary>An arrow (TweenPosition) that ArrowsManager makes bob down from 20 units above its place.</summary>
    [Scene("ArrowsManager")]
    static void Arrows()
    {
        GameObject arrow = Common.Sprite("Arrow", Build.Obj("UI Root (2D)"), "arrow").gameObject;
        arrow.transform.localPosition = new Vector3(0, 100, 0);
        arrow.AddComponent<TweenPosition>();
        arrow.AddComponent<ArrowsManager>().Vector3Y = 20;
    }

    /// <summary>A spring panel with items 280 apart and the area whose drags DragControl turns into steps.</summary>
    [Scene("DragControl")]
    static void Drag()
    {
        GameObject root = Build.Obj("UI Root (2D)");
        DragControl control = Build.Add<DragControl>("DragControl", root);
        GameObject panel = Build.Obj("Panel", root, typeof(UIPanel));
        control.MSpringPanel = panel.AddComponent<SpringPanel>();
        control.MSpringPanel.enabled = false;
        control.MGameObject = Build.Obj("DragArea", root, typeof(BoxCollider));
    }

    /// <summary>A centring grid that OnFinished listens to.</summary>
    [Scene("OnFinished")]
    static void Finished()
    {
        GameObject panel = Build.Obj("Panel", Build.Obj("UI Root (2D)"), typeof(UIDraggablePanel));
        OldMenus.Carousel(panel, "Grids", 300, 0, "00Item", "01Item").AddComponent<OnFinished>();
    }

    /// <summary>The main panel with its first-visit tip, hidden until panel_mainview shows it.</summary>
    [Scene("panel_mainview")]
    static void PanelMainview()
    {
        panel_mainview p = Build.Add<panel_mainview>("panel_mainview", Build.Obj("UI Root (2D)"));
        Common.Sprite("TipGameObject", p.gameObject, "tip").gameObject.SetActive(false);
        Build.Wire(p);
    }

    /// <summary>An AnimationManager with two animations (hidden); tts plays the second at start.</summary>
    [Scene("tts")]
    static void Tts()
    {
        GameObject root = Build.Obj("UI Root (2D)");
        AnimationManager manager = Build.Add<AnimationManager>("AnimationManager", root);
        for (int i = 0; i < 2; i++) Build.Obj("AnimationList" + i, manager.gameObject).SetActive(false);
        Build.Wire(manager);
        tts t = Build.Add<tts>("tts", root);
        t.ManagerUi = manager;
        t._nVal = 1;
    }

    /// <summary>A Spine skeleton that colorTest fades.</summary>
    [Scene("colorTest")]
    static void ColorTest()
    {
        GameObject g = Build.Obj("colorTest");
        g.AddComponent<SkeletonAnimation>().skeletonDataAsset = new SkeletonDataAsset();
        g.AddComponent<colorTest>();
    }

    /// <summary>The label on which testA reports that the Android class can't be made.</summary>
    [Scene("testA")]
    static void TestA()
    {
        testA t = Build.Add<testA>("testA", Build.Obj("UI Root (2D)"));
        Common.Label("mTest", t.gameObject, "test");
        Build.Wire(t);
    }

    /// <summary>NewTest, which sends its packet through JFSocket at start.</summary>
    [Scene("NewTest")]
    static void NewTestScene()
    {
        Build.Obj("NewTest", null, typeof(NewTest));
    }
}
