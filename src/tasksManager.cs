/*
 * Drives one task row: its button claims the reward of a finished task, sends the player to the
 * matching game mode for an unfinished one, or only logs once the reward is claimed. goFinghtTasks
 * fills the row's labels, TaskId, task_Type and state when it builds the panel. A claim adds money
 * or power to Global.CurrentRole, refreshes the matching number display and saves the role. It
 * also writes "task" + TaskId = 2 so that goFinghtTasks.Reflash restores the claimed state on the
 * next open.
 */
using UnityEngine;

public class tasksManager : MonoBehaviour
{

    private goFinghtTasks tasksPanel;
    public GameObject challengeBtn;
    public UILabel task_Title;
    public UILabel task_Content;
    public UILabel reward_Task;
    public UISprite reward_Icon;
    public UISprite reward_Power;
    public UISprite task_Icon;
    public string task_Type;
    StringToNumimage mStringToNumimage;
    StringToNumimage powerStringToNumimage;
    UIGrid gridTranform;
    /// <summary>
    /// Set by goFinghtTasks from the counters and saved claims, and by TaskReward; this value alone
    /// decides what a click does.
    /// </summary>
    public TaskState NowTaskState;
    public string TaskId;
    private GlobalMethod mGlobalMethod;

    /// <summary>
    /// Reflash compares the stored ints 0, 1 and 2 directly against these states, and TaskReward
    /// writes 2, so the numeric values must stay as they are.
    /// </summary>
    public enum TaskState
    {
        NotFinished = 0,
        Finished = 1,
        IsOver = 2,
    }
    void Awake()
    {
        // mStringToNumimage redraws the money total and powerStringToNumimage the power total
        // after a claim.
        mStringToNumimage = mainviewUI.Init.GetComponent<StringToNumimage>();
        powerStringToNumimage = mainviewUI.Init.PowerStringToNumimage.GetComponent<StringToNumimage>();
    }

    // Use this for initialization
    void Start()
    {
        // The click handler is wired in Start, so the row responds only after Start has run.
        // tasksPanel is the goFinghtTasks above this row in the hierarchy and is what gets
        // destroyed when the row leads away.
        InitializeTaskChallengeEvent();
        tasksPanel = GetComponentInParent<goFinghtTasks>();
        mGlobalMethod = mainviewUI.Init.GetComponent<GlobalMethod>();
    }

    void InitializeTaskChallengeEvent()
    {
        UIEventListener.Get(challengeBtn).onClick = ClickChallengeTask;
    }

    void ClickChallengeTask(GameObject go)
    {
        Debug.Log(NowTaskState);
        AudioController.Play("24001");
        // A row without a TaskId ignores the click after the sound has played.
        if (string.IsNullOrEmpty(TaskId)) return;

        if (NowTaskState == TaskState.Finished)
        {
            Debug.Log("领取");
            Debug.Log(TaskId);
            TaskReward(TaskId);
        }
        else if (NowTaskState == TaskState.NotFinished)
        {

            // The id is recorded before the power check, so it is set even when the player has no
            // power and nothing opens.
            Global.challengeTaskId = TaskId;

            // At least 1 power is required; at 0, a POWER_ERROR window is queued and the panel
            // stays open.
            if (Global.CurrentRole.power > 0)
            {
                Debug.Log(task_Type);
                // The first two types open the challenge view with the clicked button, the other
                // two open the level window, and any other task_Type opens nothing.
                switch (task_Type)
                {
                    case "竞技场":
                        mainviewUI.Init.onBtnMainviewChallenge(go);
                        break;
                    case "挑战":
                        mainviewUI.Init.onBtnMainviewChallenge(go);
                        break;
                    case "付费":
                        mainviewUI.Init.onBtnMainviewStart(mainviewUI.Init.mainViewStartLevelsWindows);
                        break;
                    case "通关":
                        mainviewUI.Init.onBtnMainviewStart(mainviewUI.Init.mainViewStartLevelsWindows);
                        break;
                }

                // The panel is destroyed even when task_Type matches no case, or the challenge is
                // not open yet (only its hint is shown); the main view comes back as on back.
                NGUITools.SetActive(mainviewUI.Init.mainviewPanel, true);
                mainviewUI.Init.btnGoldAndPower.SetActive(true);
                Destroy(tasksPanel.gameObject);
            }
            else
            {
                WindowConstans.windowList.Add(WindowConstans.POWER_ERROR);
                Debug.Log("WindowConstans.POWER_ERROR");
            }
        }
        else if (NowTaskState == TaskState.IsOver)
        {
            Debug.Log("已领取");
        }

    }

    /// <summary>
    /// Grants a reward fixed by TaskId. IDs 1-3 and 7-11 add money (for example, 1 gives 1000 and 8
    /// gives 10000), and IDs 4-6 add power (3, 5 and 10). Each branch marks the row IsOver, so a
    /// second click only logs, and writes "task" + ID = 2 for Reflash. An unknown ID changes
    /// nothing and leaves the row Finished, so it can be clicked again.
    /// </summary>
    void TaskReward(string _taskID)
    {

        if (_taskID.Equals("1"))
        {
            Global.CurrentRole.money = Global.CurrentRole.money + 1000;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task1", 2);
            // The display is redrawn from the new total before DataSave stores the role, so the
            // screen matches the saved value.
            mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
        }

        else if (_taskID.Equals("2"))
        {
            Global.CurrentRole.money = Global.CurrentRole.money + 3000;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task2", 2);
            mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
        }

        else if (_taskID.Equals("3"))
        {
            Global.CurrentRole.money = Global.CurrentRole.money + 5000;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task3", 2);
            mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
        }

        else if (_taskID.Equals("4"))
        {
            Global.CurrentRole.power = Global.CurrentRole.power + 3;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task4", 2);
            // Power rewards redraw the power display instead of the money display.
            powerStringToNumimage.SetNumToImage(Global.CurrentRole.power.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
            Debug.Log(Global.CurrentRole.power.ToString());
        }

        else if (_taskID.Equals("5"))
        {
            Global.CurrentRole.power = Global.CurrentRole.power + 5;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task5", 2);
            powerStringToNumimage.SetNumToImage(Global.CurrentRole.power.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
            Debug.Log(Global.CurrentRole.power.ToString());
        }

        else if (_taskID.Equals("6"))
        {
            Global.CurrentRole.power = Global.CurrentRole.power + 10;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task6", 2);
            powerStringToNumimage.SetNumToImage(Global.CurrentRole.power.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
            Debug.Log(Global.CurrentRole.power.ToString());
        }
        else if (_taskID.Equals("7"))
        {
            Global.CurrentRole.money = Global.CurrentRole.money + 5000;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task7", 2);
            mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
        }

        else if (_taskID.Equals("8"))
        {
            Global.CurrentRole.money = Global.CurrentRole.money + 10000;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task8", 2);
            mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
        }

        else if (_taskID.Equals("9"))
        {
            Global.CurrentRole.money = Global.CurrentRole.money + 20000;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task9", 2);
            mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
        }

        else if (_taskID.Equals("10"))
        {
            Global.CurrentRole.money = Global.CurrentRole.money + 3000;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task10", 2);
            mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
        }

        else if (_taskID.Equals("11"))
        {
            Global.CurrentRole.money = Global.CurrentRole.money + 3000;
            this.challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
            NowTaskState = TaskState.IsOver;
            PlayerPrefs.SetInt("task11", 2);
            mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
            DataSave.Instance.SaveRole(Global.CurrentRole);
        }
    }

}
