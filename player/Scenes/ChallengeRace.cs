using UnityEngine;

/// <summary>
/// The challenge race "Parkour&lt;N&gt;.PK" (a level of chapter N, made by the level builder) and its result
/// window gameStart_004_Win_challenge.
/// </summary>
public static class ChallengeRace
{
    /// <summary>The lobby's challenges all race on SenceNum 1 (challengeviewnew's Random.Range(1,2)). The race has
    /// no tables of its own: it runs the first stage of its chapter in Global.strLevels.</summary>
    [Scene("Parkour1.PK")]
    static void Race(string scene)
    {
        string chapter = scene.Substring(0, scene.IndexOf('.') + 1);
        LevelScene.Level(scene, System.Array.Find(Global.strLevels, l => l.StartsWith(chapter)));
    }

    [Prefab("gameStart_004_Win_challenge")]
    public static GameObject ResultWindow()
    {
        GameObject win = Build.Prefab("gameStart_004_Win_challenge");
        Common.Methods(win);
        win.AddComponent<gameStart_004_Win_challenge>();
        Common.Button("backBtnGameObject", win);
        Common.Button("btnLottery", win);
        Common.Label("distanceUiLabel", win);
        Common.Label("goldUiLabel", win);
        Build.Wire(win.GetComponent<gameStart_004_Win_challenge>());
        return win;
    }
}
