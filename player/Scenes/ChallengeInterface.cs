using UnityEngine;

/// <summary>
/// The older challenge screen "004challengeInterface" (challengeInterfaceUI on "UI_Scripts_Control"): the
/// opponent grid (challengeprefab rows, given onClickChallenge), the player grid (ChallengeInfoPrefabBtn rows),
/// the request grid (requestPrefab rows), the confirm window and its success popup. targetChallengeWin points
/// the rows' challenge buttons (UIButtonActivate) at the confirm window, which a prefab cannot reference.
/// </summary>
public static class ChallengeInterface
{
    [Scene("004challengeInterface")]
    public static void Scene()
    {
        GameObject root = Build.Obj("UI_Scripts_Control", null, typeof(GlobalMethod), typeof(challengeInterfaceUI));
        challengeInterfaceUI ui = root.GetComponent<challengeInterfaceUI>();
        Common.Button("BackBtn", root);
        foreach (string name in new[] { "Total", "Ranking", "ChallengeTime", "AcceptChallengeTime" }) Common.Label(name, root);

        GameObject win = Build.Obj("ChallengWinRoot", root);
        GameObject confirm = Build.Obj("ChallengeWin", win);
        Common.Button("ChallengeWinSubmitBtn", confirm);
        Common.Button("ChallengeWinCancelBtn", confirm);
        confirm.SetActive(false);

        GameObject lists = Build.Obj("Lists", root);
        lists.AddComponent<targetChallengeWin>().target = confirm;
        foreach (string grid in new[] { "OpponentGrid", "PlayerGrid", "PlayerRequestGrid" })
            Build.Obj(grid, lists, typeof(UIGrid)).GetComponent<UIGrid>().arrangement = UIGrid.Arrangement.Vertical;

        ui.OpponentItem = OpponentRow();
        ui.PlayerItem = PlayerRow();
        ui.PlayerRequestItem = RequestRow();
        ui.ChallengeSuccessWin = Build.Prefab("ChallengeSuccessWin", typeof(UISprite));
        Build.Wire(ui);
    }

    /// <summary>An opponent: the challenge button carries the listener that challengeprefab and onClickChallenge take.</summary>
    static GameObject OpponentRow()
    {
        GameObject row = Build.Prefab("challengeprefab", typeof(challengeprefab));
        GameObject btn = Common.Button("btnChallenge", row);
        btn.AddComponent<UIEventListener>();
        btn.AddComponent<UIButtonActivate>();
        Common.Sprite("Background", btn);
        return row;
    }

    /// <summary>A ranked player: place, name, points and the challenge button.</summary>
    static GameObject PlayerRow()
    {
        GameObject row = Build.Prefab("ChallengeInfoPrefab", typeof(ChallengeInfoPrefabBtn));
        Common.Label("001_Label_Number", row);
        Common.Label("002_Label_Name", row);
        Common.Label("003_Label_Point", row);
        Common.Button("004_Button_Challenge", row);
        return row;
    }

    /// <summary>A request: accept and refuse (with their listeners), and the row that accepting adds.</summary>
    static GameObject RequestRow()
    {
        GameObject row = Build.Prefab("requestPrefab", typeof(GlobalMethod), typeof(requestPrefab));
        Common.Button("003_btn_accept", row).AddComponent<UIEventListener>();
        Common.Button("004_btn_refuse", row).AddComponent<UIEventListener>();
        GameObject accepted = Build.Prefab("playerItem");
        foreach (string name in new[] { "004_label_playname", "005_label_challengename", "006_label_playmeter1", "006_label_playmeter2",
                                        "006_label_playmeter3", "007_label_challengemeter1", "007_label_challengemeter2", "007_label_challengemeter3" })
            Common.Label(name, accepted);
        row.GetComponent<requestPrefab>().targetPrefab = accepted;
        return row;
    }
}
