using UnityEngine;

/// <summary>
/// The system menu (015systemInterface) with its mission panel, and the screens it opens: achievements
/// (016), ranking (017), settings (018), feedback (019) and help (020), with their row prefabs.
/// </summary>
public static class SystemScenes
{
    /// <summary>
    /// The system menu: its buttons, the gold (the StringToNumimage on the script's own object, drawn under
    /// GoldNum) and diamond figures, the music, sound and gesture switches, and the mission panel, which
    /// the mission button shows.
    /// </summary>
    [Scene("015systemInterface")]
    static void SystemInterface()
    {
        GameObject root = Build.Obj("UI_Scripts_Control", null, typeof(StringToNumimage));
        Common.Methods(root);
        systemInterfaceUI ui = root.AddComponent<systemInterfaceUI>();
        GameObject content = Build.Obj("ContentTransform", root);
        root.GetComponent<StringToNumimage>().TargeTransform = Build.Obj("GoldNum", content).transform;
        foreach (string b in new[] { "QuitBtn", "AchievementBtn", "RankingListBtn", "SettingBtn", "FeedbackBtn", "HelpBtn", "MissionBtn" })
            Common.Button(b, content);
        Build.Add<StringToNumimage>("DiamondStringToNumimage", content);
        foreach (string s in new[] { "MusicUiSprites", "SoundUiSprites", "CaoZuoUiSprites" })
        {
            Common.SpriteButton(s + "0", content).GetComponent<UISprite>().spriteName = "on_button";
            Common.Sprite(s + "1", content);
            Common.Sprite(s + "2", content);
        }
        Build.Wire(ui);

        ui.MissionBtn.AddComponent<UIButtonActivate>().target = MissionPanel();
    }

    /// <summary>
    /// The mission panel (missionInterface on "UI_Script_Control", which each missionManager row finds):
    /// hidden until the system menu's mission button shows it; one row per mission of the table, named by
    /// its id.
    /// </summary>
    static GameObject MissionPanel()
    {
        GameObject panel = Build.Obj("UI_Script_Control");
        Common.Methods(panel);
        panel.AddComponent<missionInterface>();
        GameObject content = Build.Obj("ContentTransform", panel);
        Common.Button("backBtn", content);
        GameObject grid = Build.Obj("Grid", content, typeof(UIGrid));
        grid.GetComponent<UIGrid>().arrangement = UIGrid.Arrangement.Vertical;
        foreach (string id in Global.Missions.Keys)
        {
            GameObject row = Build.Obj(id, grid, typeof(missionManager));
            Common.Label("missionContent", row);
            Build.Add<StringToNumimage>("GoldStringToNumimage", row);
            Build.Add<StringToNumimage>("DiamondStringToNumimage", row);
            Common.Sprite("MUiSprite", row, "mission");
            Common.Button("btn", row);
            Build.Wire(row.GetComponent<missionManager>());
        }
        Build.Wire(panel.GetComponent<missionInterface>());
        panel.SetActive(false);
        return panel;
    }

    /// <summary>The achievements: one row per achievement of the table under "Grids", earned ones marked.</summary>
    [Scene("016achievementInterface")]
    static void AchievementInterface()
    {
        GameObject root = Build.Obj("UI_Scripts_Control", null, typeof(achievementInterfaceUI), typeof(achievement));
        GameObject content = Build.Obj("ContenTransform", root);
        Common.Button("BackBtn", content);
        UIGrid grid = Build.Add<UIGrid>("Grids", content);
        grid.arrangement = UIGrid.Arrangement.Vertical;
        Build.Wire(root.GetComponent<achievementInterfaceUI>());
        achievement a = root.GetComponent<achievement>();
        a.MTransform = grid.transform;
        a.AchievementPrefab = AchievementRow();
    }

    /// <summary>An achievement row: its name, the medal (shown when earned) and the earned cap, off until marked.</summary>
    static GameObject AchievementRow()
    {
        GameObject row = Build.Prefab("AchievementItem", typeof(AchievementManager));
        Common.Label("MUiLabel", row);
        Common.Sprite("MUiSprite", row);
        Common.Sprite("001_image_cap", row, "001_image_cap").enabled = false;
        Build.Wire(row.GetComponent<AchievementManager>());
        return row;
    }

    /// <summary>The ranking: the best ten as rows of a paged panel, and the player's name, rank and score.</summary>
    [Scene("017rankingListInterface")]
    static void RankingListInterface()
    {
        GameObject root = Build.Obj("UI_Scripts_Control", null, typeof(rankingListInterfaceUI));
        GameObject content = Build.Obj("ContentTransform", root);
        foreach (string b in new[] { "BackBtn", "LeftBtn", "RightBtn" }) Common.Button(b, content);
        GameObject panel = Build.Obj("GridPanel", content, typeof(UIPanel), typeof(SpringPanel));
        SpringPanel spring = panel.GetComponent<SpringPanel>();
        spring.target = panel.transform.localPosition;
        spring.enabled = false;
        UIGrid grid = Build.Add<UIGrid>("MUiGrid", panel);
        grid.arrangement = UIGrid.Arrangement.Vertical;
        grid.sorted = true;
        for (int i = 0; i < 3; i++) Common.Label("Labels" + i, content);
        rankingListInterfaceUI ui = Build.Wire(root.GetComponent<rankingListInterfaceUI>());
        ui.RankingPrefab = RankingRow();
    }

    /// <summary>A ranking row: rank, name and score.</summary>
    static GameObject RankingRow()
    {
        GameObject row = Build.Prefab("RankingItem", typeof(RankingManager));
        foreach (string l in new[] { "RankingLabel", "NameLabel", "ScoreLabel" }) Common.Label(l, row);
        Build.Wire(row.GetComponent<RankingManager>());
        return row;
    }

    /// <summary>Settings: the music, sound and key-hint checkboxes (each with its sprite) and back.</summary>
    [Scene("018settingInterface")]
    static void SettingInterface()
    {
        GameObject root = Build.Obj("UI_Scripts_Control", null, typeof(settingInterfaceUI));
        GameObject content = Build.Obj("ContentTransform", root);
        Common.Button("BackBtn", content);
        foreach (string c in new[] { "musi", "sound", "showKeys" })
        {
            Build.Obj(c + "Checkbox", content, typeof(BoxCollider), typeof(UICheckbox));
            Common.Sprite((c == "musi" ? "Music" : c) + "UiSprite", content, "on_button");
        }
        Build.Wire(root.GetComponent<settingInterfaceUI>());
    }

    /// <summary>Feedback: back, submit and cancel.</summary>
    [Scene("019feedbackInterface")]
    static void FeedbackInterface()
    {
        GameObject root = Build.Obj("UI_Scripts_Control", null, typeof(feedbackInterfaceUI));
        GameObject content = Build.Obj("obGameObject", root);
        foreach (string b in new[] { "BackBtn", "SubmitBtn", "CancelBtn" }) Common.Button(b, content);
        Build.Wire(root.GetComponent<feedbackInterfaceUI>());
    }

    /// <summary>
    /// Help: four groups (slow, attach, buff, action), each a grid of pages that its pager
    /// (DragScriptHelp) moves one cell at a time, by a drag or by the group's left and right buttons.
    /// </summary>
    [Scene("020helpInterface")]
    static void HelpInterface()
    {
        GameObject root = Build.Obj("UI_Scripts_Control", null, typeof(helpInterfaceUI));
        GameObject content = Build.Obj("obGameObject", root);
        Common.Button("BackBtn", content);
        string[] groups = { "slow", "attach", "buff", "action" };
        for (int i = 0; i < groups.Length; i++)
        {
            GameObject pager = Build.Obj("MDragScriptHelps" + i, content, typeof(DragScriptHelp));
            Common.Button("LeftBtn" + (i + 1), pager);
            Common.Button("RightBtn" + (i + 1), pager);
            GameObject drag = Build.Obj(groups[i] + "Drag", pager, typeof(BoxCollider));
            GameObject panel = Build.Obj(groups[i] + "Panel", pager, typeof(UIPanel));
            UIGrid grid = Build.Add<UIGrid>(groups[i] + "Transform", panel);
            grid.cellWidth = 600f;
            grid.sorted = true;
            DragScriptHelp d = pager.GetComponent<DragScriptHelp>();
            d.GridTransform = grid.transform;
            d.dragGO = drag;
            d.targetGO = grid.gameObject;
            d.duration = 0.3f;
        }
        helpInterfaceUI ui = Build.Wire(root.GetComponent<helpInterfaceUI>());
        ui.HelpPrefab = Build.Prefab("HelpItem", typeof(UISprite));
    }
}
