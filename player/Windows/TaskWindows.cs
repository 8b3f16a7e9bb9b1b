using UnityEngine;

/// <summary>The main view's daily-quest window (goFinghtTasks) and its quest row (tasksManager).</summary>
public static class TaskWindows
{
    /// <summary>The quest window: back button, the grid that holds the rows, the quest table and the row prefab.</summary>
    [Prefab("mainViewTaskWindows")]
    static GameObject TaskWindow()
    {
        GameObject w = Build.Prefab("mainViewTaskWindows", typeof(goFinghtTasks));
        Common.Button("btnStartBack", w);
        UIGrid grid = Build.Add<UIGrid>("Grids", w);
        grid.arrangement = UIGrid.Arrangement.Vertical;
        goFinghtTasks tasks = Build.Wire(w.GetComponent<goFinghtTasks>());
        tasks.XmlText = Resources.Load("Data/tasks") as TextAsset;
        tasks.Prefabs = new[] { TaskRow() };
        return w;
    }

    /// <summary>A quest row: its button (whose sprite tells go / claim / claimed), texts and reward icons.</summary>
    static GameObject TaskRow()
    {
        GameObject row = Build.Prefab("TaskItem", typeof(tasksManager));
        GameObject btn = Common.Button("challengeBtn", row);
        UISprite s = btn.AddComponent<UISprite>();
        s.atlas = Build.Prefab("TaskAtlas", typeof(UIAtlas)).GetComponent<UIAtlas>();
        s.spriteName = "前往";
        foreach (string l in new[] { "task_Title", "task_Content", "reward_Task" }) Common.Label(l, row);
        Common.Sprite("task_Icon", row);
        Common.Sprite("reward_Icon", row, "金币").gameObject.SetActive(false);
        Common.Sprite("reward_Power", row, "体力").gameObject.SetActive(false);
        Build.Wire(row.GetComponent<tasksManager>());
        return row;
    }
}
