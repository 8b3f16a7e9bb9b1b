using UnityEngine;

/// <summary>
/// The older menu chain: main menu (003mainInterface), difficulty picker (011startGameInterface), stage picker
/// (012levelsInterface) and its loading pause (013levelsLoading). Each loads the others by name; nothing that
/// the first scene leads to loads any of them (the player's command "load SCENE" does).
/// </summary>
static class OldMenus
{
    [Scene("003mainInterface")]
    static void MainInterface()
    {
        GameObject root = Build.Obj("UI Root (2D)");
        Common.Methods(Build.Obj("UI_Script_Control", root));
        mainInterfaceUI ui = Build.Add<mainInterfaceUI>("mainInterfaceUI", root);
        foreach (string b in new[] { "QuitBtn", "StartBtn", "ShopBtn", "ChallengeBtn", "SystemBtn" }) Common.Button(b, ui.gameObject);
        Common.Label("GoldNum", ui.gameObject);
        Common.Sprite("backGround", ui.gameObject).gameObject.SetActive(false);
        GameObject quit = Build.Obj("QuitWin", ui.gameObject);
        Common.Button("QuitWinYesBtn", quit);
        Common.Button("QuitWinNoBtn", quit);
        quit.SetActive(false);
        GameObject challenge = Build.Obj("ChallengeWin", ui.gameObject);
        Common.Button("ChallengeYesBtn", challenge);
        Common.Button("ChallengeNoBtn", challenge);
        TextField(challenge, "NameInput", "NameLabel");
        challenge.SetActive(false);
        Build.Wire(ui);
    }

    [Scene("011startGameInterface")]
    static void StartGameInterface()
    {
        GameObject root = Build.Obj("UI Root (2D)");
        startGameInterfaceUI ui = Build.Add<startGameInterfaceUI>("startGameInterfaceUI", root);
        foreach (string b in new[] { "LeftBtn", "RightBtn", "BackBtn", "NextBtn" }) Common.Button(b, ui.gameObject);
        Common.Label("labelGold", ui.gameObject);
        // The draggable panel is "Panel_Contents" (its spring, found by name, decides the level); its grid
        // holds easy, normal and hard 300 apart, so the panel rests at x 300, 0 or -300.
        UIDraggablePanel panel = Build.Add<UIDraggablePanel>("Panel_Contents", ui.gameObject);
        panel.scale = new Vector3(1, 0, 0);
        ui.GridsPanel = panel.gameObject;
        ui.Grids = Carousel(panel.gameObject, "Grids", 300, -300, "Easy", "Normal", "Hard");
        // The mode tabs: radio checkboxes that send OnActivateNor/Unlimited/Mix(bool) to the screen.
        GameObject tabs = Build.Obj("Modes", ui.gameObject);
        foreach (string m in new[] { "Nor", "Unlimited", "Mix" })
        {
            UICheckbox tab = Build.Obj(m + "Tab", tabs, typeof(BoxCollider), typeof(UICheckbox)).GetComponent<UICheckbox>();
            tab.radioButtonRoot = tabs.transform;
            tab.startsChecked = false;
            tab.eventReceiver = ui.gameObject;
            tab.functionName = "OnActivate" + m;
        }
        Build.Wire(ui);
    }

    [Scene("012levelsInterface")]
    static void LevelsInterface()
    {
        GameObject root = Build.Obj("UI Root (2D)");
        levelsInterfaceUI ui = Build.Add<levelsInterfaceUI>("levelsInterfaceUI", root);
        Common.Button("BackBtn", ui.gameObject);
        Common.Button("PlayBtn", ui.gameObject);
        Common.Label("labelGold", ui.gameObject);
        GameObject contents = Build.Obj("Panel_Contents01", ui.gameObject);
        contents.AddComponent<SpringPanel>().enabled = false;
        ui.panels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ui.panels[i] = Build.Obj("Stage" + (i + 1), contents);
            Common.Label("Label", ui.panels[i]);
        }
        Build.Wire(ui);
    }

    [Scene("013levelsLoading")]
    static void LevelsLoading()
    {
        Build.Add<levelsLoadingUI>("levelsLoadingUI", Build.Obj("UI Root (2D)"));
    }

    /// <summary>A text field: a UIInput (clickable) showing its text on the named label.</summary>
    public static UIInput TextField(GameObject parent, string name, string label)
    {
        UIInput input = Build.Add<UIInput>(name, parent);
        input.gameObject.AddComponent<BoxCollider>();
        input.label = Common.Label(label, input.gameObject);
        return input;
    }

    /// <summary>
    /// A grid (UIGrid + UICenterOnChild) under a draggable panel, with an item for each name laid out
    /// `cell` apart from x = `x`; each item takes a drag (collider + UIDragPanelContents).
    /// </summary>
    public static GameObject Carousel(GameObject panel, string name, float cell, float x, params string[] items)
    {
        GameObject grids = Build.Obj(name, panel, typeof(UIGrid), typeof(UICenterOnChild));
        grids.GetComponent<UIGrid>().cellWidth = cell;
        grids.transform.localPosition = new Vector3(x, 0, 0);
        for (int i = 0; i < items.Length; i++)
        {
            GameObject item = Build.Obj(items[i], grids, typeof(BoxCollider), typeof(UIDragPanelContents));
            item.transform.localPosition = new Vector3(cell * i, 0, 0);
        }
        return grids;
    }
}
