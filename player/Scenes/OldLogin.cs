using UnityEngine;

/// <summary>
/// The prototype's login form, the two scenes that its buttons load (CreateRole, ScoreList) and its HUD.
/// No code loads the form ("Load") or the HUD ("playingInterfaceUI"); the player's command "load SCENE" does.
/// </summary>
static class OldLogin
{
    /// <summary>
    /// "UI Root (2D)" with the account and password fields (countLabel, passwordLabel), the login button
    /// (Load, whose error button removes itself: Destry), the first-entry button (Fast_Load) and the buttons
    /// to the role and score scenes (Sence_GoCreate, GoScoreList).
    /// </summary>
    [Scene("Load")]
    static void LoginForm()
    {
        GameObject root = Build.Obj("UI Root (2D)");
        Common.Methods(root);
        OldMenus.TextField(root, "CountInput", "countLabel");
        OldMenus.TextField(root, "PasswordInput", "passwordLabel");
        Common.Button("LoginBtn", root).AddComponent<Load>().ErrorButton = Build.Prefab("ErrorButton", typeof(BoxCollider), typeof(UIButton), typeof(Destry));
        Common.Button("FastLoadBtn", root).AddComponent<Fast_Load>();
        Common.Button("CreateRoleBtn", root).AddComponent<Sence_GoCreate>();
        Common.Button("ScoreListBtn", root).AddComponent<GoScoreList>();
    }

    /// <summary>The name and score fields (InputLabel, scopeLabel) and the button that adds the role (CreateName).</summary>
    [Scene("CreateRole")]
    static void CreateRole()
    {
        GameObject root = Build.Obj("UI Root (2D)");
        OldMenus.TextField(root, "NameInput", "InputLabel");
        OldMenus.TextField(root, "ScoreInput", "scopeLabel");
        Common.Button("CreateBtn", root).AddComponent<CreateName>();
    }

    /// <summary>The offline score list: localDate fills Global with its made-up roles.</summary>
    [Scene("ScoreList")]
    static void ScoreList()
    {
        Build.Add<localDate>("localDate", Build.Obj("UI Root (2D)"));
    }

    /// <summary>The prototype HUD: pause and completion windows, the timer bar "010_Progress Bar_Timer"; it adds the level scene itself.</summary>
    [Scene("playingInterfaceUI")]
    static void PlayingInterface()
    {
        playingInterfaceUI ui = Build.Add<playingInterfaceUI>("playingInterfaceUI", Build.Obj("UI Root (2D)"));
        Common.Button("StopBtn", ui.gameObject);
        GameObject stop = Build.Obj("StopWin", ui.gameObject);
        Common.Button("StopContinueBtn", stop);
        Common.Button("StopBackBtn", stop);
        stop.SetActive(false);
        GameObject complete = Build.Obj("CompleteWin", ui.gameObject);
        Common.Button("CompleteBackBtn", complete);
        Common.Button("CompleteNextBtn", complete);
        complete.SetActive(false);
        UISlider timer = Build.Add<UISlider>("010_Progress Bar_Timer", ui.gameObject);
        timer.foreground = Common.Sprite("Foreground", timer.gameObject).transform;
        Build.Wire(ui);
    }
}
