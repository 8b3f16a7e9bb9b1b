using UnityEngine;

/// <summary>
/// The challenge lobby "04challengeView" (challengeviewnew on "mainviewUI") and its rows: rivals
/// (ChallengeManager), pending requests (requestNewProfab) and accepted or finished challenges (playerPrefab).
/// </summary>
public static class ChallengeView
{
    [Scene("04challengeView")]
    public static void Scene()
    {
        Common.MainCamera2();
        GameObject root = Build.Obj("mainviewUI");
        Common.Methods(root);
        root.AddComponent<challengeviewnew>();
        Build.Obj("TargeTransform", root);

        // Two tabs: the rivals (on at start) and my challenges, each showing its panel and drag area.
        GameObject tabs = Build.Obj("Tabs", root);
        for (int i = 0; i < 2; i++)
        {
            UICheckbox tab = Common.Button("UiCheckboxes" + i, tabs).AddComponent<UICheckbox>();
            tab.radioButtonRoot = tabs.transform;
            tab.startsChecked = i == 0;
            Build.Add<UIGrid>("MUiGrids" + i, Build.Obj("PanelGo" + i, root)).arrangement = UIGrid.Arrangement.Vertical;
            Build.Obj("DragGo" + i, root, typeof(BoxCollider));
        }

        Common.Button("BackBtn", root);
        Common.Button("TiaozhanguizeBtn", root);
        Build.Obj("GameRule", root).SetActive(false);
        for (int i = 0; i < 5; i++) Common.Label("MyUiLabels" + i, root);
        Build.Obj("AcceptChallengeTimeGo", root);
        GameObject send = Build.Obj("SendChallengeWindows", root);
        Common.Button("SendChallengeWindowsBtns0", send);
        Common.Button("SendChallengeWindowsBtns1", send);
        send.SetActive(false);

        challengeviewnew ui = root.GetComponent<challengeviewnew>();
        ui.Prefabs = new[] { FirstTenRow(), RivalRow(), RequestRow(), PlayerRow() };
        Build.Wire(ui);
    }

    /// <summary>A top-ten row (FirstTenManager), the first of the lobby's prefabs; the lobby never adds one.</summary>
    static GameObject FirstTenRow()
    {
        GameObject row = Build.Prefab("FirstTenPrefab", typeof(FirstTenManager));
        Common.Sprite("MUiSprite", row);
        for (int i = 0; i < 3; i++) Common.Label("MUiLabels" + i, row);
        Build.Obj("Huangguan", row).AddComponent<SkeletonAnimation>().skeletonDataAsset = new SkeletonDataAsset();
        Build.Wire(row.GetComponent<FirstTenManager>());
        return row;
    }

    /// <summary>A rival: crown or place, name, score and the challenge button "005_btn".</summary>
    static GameObject RivalRow()
    {
        GameObject row = Build.Prefab("ChallengeManager", typeof(ChallengeManager));
        Common.Sprite("Background", Common.Button("005_btn", row));
        Common.Sprite("MUiSprite", row);
        for (int i = 0; i < 3; i++) Common.Label("MUiLabels" + i, row);
        ChallengeManager m = row.GetComponent<ChallengeManager>();
        m.challengeBtn = row.transform.FindChild("005_btn").gameObject;
        Build.Wire(m);
        return row;
    }

    /// <summary>A request from another player: both sides' name, score and points, accept and refuse.</summary>
    static GameObject RequestRow()
    {
        GameObject row = Build.Prefab("requestNewProfab", typeof(GlobalMethod), typeof(requestNewProfab));
        for (int i = 0; i < 3; i++)
        {
            Common.Label("MyUiLabels" + i, row);
            Common.Label("ChallengeUiLabels" + i, row);
        }
        Common.Button("Btns0", row);
        Common.Button("Btns1", row);
        Build.Wire(row.GetComponent<requestNewProfab>());
        return row;
    }

    /// <summary>An accepted or finished challenge: both sides' name, score, points and win mark, and start.</summary>
    static GameObject PlayerRow()
    {
        GameObject row = Build.Prefab("playerPrefab", typeof(playerPrefab));
        for (int i = 0; i < 4; i++)
        {
            Common.Label("MyUiLabels" + i, row);
            Common.Label("ChallengeUiLabels" + i, row);
        }
        Common.Button("StartBtn", row);
        Build.Wire(row.GetComponent<playerPrefab>());
        return row;
    }
}
