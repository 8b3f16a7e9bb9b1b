/*
 * Builds the daily task panel each time it is enabled. It first deletes the previous day's saved
 * counters and picks, then loads today's progress counters from PlayerPrefs into Global. Next it
 * parses the task XML into one hidden row per Table entry and shows four rows, picked at random
 * once per day. Each shown row whose counter has reached its goal becomes claimable, and Reflash
 * then applies the claims tasksManager saved under "task1" to "task11". Global.taskList is rebuilt
 * on every enable, and its index is the XML row order that both the goal check and Reflash rely
 * on.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Linq;
using System.Linq;
using System;

public class goFinghtTasks : MonoBehaviour
{

    private GlobalMethod mGlobalMethod;

    public string Task_Type;
	public string task_Type;
    public UIGrid Grids;
    public GameObject[] Prefabs;
    /// <summary>
    /// Main view panel taken from mainviewUI.Init; the back button shows it again when this panel
    /// closes.
    /// </summary>
    private GameObject mainviewPanel;
    public GameObject btnStartBack;
    /// <summary>
    /// XML whose ROOT&gt;0&gt;Table entries define the task rows; InitializePrefabs parses it again
    /// on every enable.
    /// </summary>
    public TextAsset XmlText;

    //解析XML
    private XMLParser xmlParser; //获取XML解析工具类
    /// <summary>
    /// Kept after parsing so each row's attributes can be read by path inside the build loop.
    /// </summary>
    private XMLNode xmlNode;
    private XMLNodeList xmlNodeList;


    private int Task1, Task2, Task3, Task4;

    /// <summary>
    /// Holds the row being built; it is cleared after the build, so no row reference is left
    /// between enables.
    /// </summary>
    private GameObject prefabGo = null;

    public GameObject SendChallengeWindows;
    public GameObject[] SendChallengeTaskBtns;

    private int length;
    private int m;


    /// <summary>
    /// Awake runs before the first OnEnable, so mainviewPanel and the back handler exist before
    /// rows are first built.
    /// </summary>
    void Awake()
    {
        mainviewPanel = mainviewUI.Init.mainviewPanel;
        UIEventListener.Get(btnStartBack).onClick = BackBtnGameObjectOnClick;
    }

    // Use this for initialization
    void Start()
    {
        // In Unity, Start runs after the first OnEnable, so mGlobalMethod is still unset while the
        // rows are first built.
        mGlobalMethod = mainviewUI.Init.GetComponent<GlobalMethod>();
    }

    /// <summary>
    /// Rebuilds Global.taskList from scratch, so it must run after BoolOtherDay and
    /// InitializeGetData have set today's counters, and before Reflash indexes the new list. Row
    /// indices up to 10 are used below, so the XML must supply at least 11 Table rows.
    /// </summary>
    private void InitializePrefabs()
    {
        Global.taskList = new System.Collections.Generic.List<tasksManager>();
        Transform gridTransform = Grids.transform;

        prefabGo = null;

        xmlParser = new XMLParser();
        xmlNode = xmlParser.Parse(XmlText.text);
        xmlNodeList = xmlNode.GetNodeList("ROOT>0>Table");  //格式：    XmlDataList定义的路径名1>这个路径名重复的次数（默认为0）>这个路径在之前的字符串的下级路径1

        for (int i = 0; i < xmlNodeList.Count; i++)
        {

            // Each row is named "0_" plus its XML index; for example, the fourth entry becomes
            // "0_3".
            prefabGo = Instantiate(Prefabs[0]) as GameObject;
            prefabGo.name = "0_" + i;

            tasksManager taskRow = prefabGo.GetComponent<tasksManager>();

            taskRow.task_Content.text = xmlNode.GetValue("ROOT>0>Table>" + i + ">@Name");
            // The label only shows the @Reward text; the amount actually granted is fixed in
            // tasksManager.TaskReward.
            taskRow.reward_Task.text = ("奖励：         X " + xmlNode.GetValue("ROOT>0>Table>" + i + ">@Reward"));
            taskRow.task_Type = xmlNode.GetValue("ROOT>0>Table>" + i + ">@TaskType");

            string rewardType = xmlNode.GetValue("ROOT>0>Table>" + i + ">@RewardType");

            // Only the two listed reward types turn on an icon; any other value leaves both icons
            // as the prefab has them.
            switch (rewardType)
            {
                case "体力":
                    taskRow.reward_Power.gameObject.SetActive(true);
                    break;

                case "金币":
                    taskRow.reward_Icon.gameObject.SetActive(true);
                    break;
            }

            // The ID must equal the row index plus one. TaskReward saves a claim under "task" +
            // ID, and Reflash reads "task1" back into taskList[0], "task4" into taskList[3], and
            // so on.
            taskRow.TaskId = xmlNode.GetValue("ROOT>0>Table>" + i + ">@ID");
            Global.taskID.Add(taskRow.TaskId);

            Global.taskList.Add(taskRow);

            // Rows start hidden; only the day's picks are activated below.
            prefabGo.SetActive(false);
            prefabGo.transform.parent = gridTransform;
            prefabGo.transform.localPosition = Vector3.zero;
            prefabGo.transform.localScale = Vector3.one;
        }

        // With no "task" key there are no picks yet today, since BoolOtherDay deletes it on a new
        // day. Four distinct indices from 0 to 10 are drawn and saved, and later opens on the same
        // day reuse them.
        if (!PlayerPrefs.HasKey("task"))
        {
            int[] array = getRandomNum(4);

            // A fresh pick gets the goal check below too: on a first run mainviewUI has already
            // written today's "taskdate", so BoolOtherDay kept the counters.
            foreach (int i in array)
            {
                UnityEngine.Debug.Log(i);
                Global.taskList[i].gameObject.SetActive(true);
            }

            PlayerPrefsX.SetIntArray("task", array);
        }
        {
            int[] array = PlayerPrefsX.GetIntArray("task");
            foreach (int i in array)
            {
                Debug.Log(i);
                // Goals per index: 0-2 count renyifinishNum (3, 5, 10), 3-5 count
                // ThreeStarfinishNum (1, 3, 5), 6-8 count BuyNum (1, 2, 3), 9 counts UpPaimingNum
                // (1), 10 counts ChallengeNum (1).
                if (i.Equals(0))
                {
                    Global.taskList[0].gameObject.SetActive(true);

                    // Example: with renyifinishNum at 4, this row's goal of 3 is met but index 1's
                    // goal of 5 is not, so only this row becomes claimable.
                    if (Global.renyifinishNum >= 3)
                    {
                        // The NotFinished test sees the fresh prefab's state, not a saved claim. A
                        // task already claimed today is put back to IsOver, with its claimed
                        // sprite, by Reflash, which runs after this.
                        if (Global.taskList[0].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[0].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[0].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(1))
                {
                    Global.taskList[1].gameObject.SetActive(true);
                    if (Global.renyifinishNum >= 5)
                    {
                        if (Global.taskList[1].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[1].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[1].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(2))
                {
                    Global.taskList[2].gameObject.SetActive(true);
                    if (Global.renyifinishNum >= 10)
                    {
                        if (Global.taskList[2].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[2].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[2].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(3))
                {
                    Global.taskList[3].gameObject.SetActive(true);
                    if (Global.ThreeStarfinishNum >= 1)
                    {
                        if (Global.taskList[3].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[3].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[3].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(4))
                {
                    Global.taskList[4].gameObject.SetActive(true);
                    if (Global.ThreeStarfinishNum >= 3)
                    {
                        if (Global.taskList[4].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[4].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[4].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(5))
                {
                    Global.taskList[5].gameObject.SetActive(true);
                    if (Global.ThreeStarfinishNum >= 5)
                    {
                        if (Global.taskList[5].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[5].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[5].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(6))
                {
                    Global.taskList[6].gameObject.SetActive(true);
                    if (Global.BuyNum >= 1)
                    {
                        if (Global.taskList[6].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[6].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[6].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(7))
                {
                    Global.taskList[7].gameObject.SetActive(true);
                    if (Global.BuyNum >= 2)
                    {
                        if (Global.taskList[7].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[7].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[7].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(8))
                {
                    Global.taskList[8].gameObject.SetActive(true);
                    if (Global.BuyNum >= 3)
                    {
                        if (Global.taskList[8].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[8].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[8].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(9))
                {
                    Global.taskList[9].gameObject.SetActive(true);
                    if (Global.UpPaimingNum >= 1)
                    {
                        if (Global.taskList[9].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[9].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[9].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
                else if (i.Equals(10))
                {
                    Global.taskList[10].gameObject.SetActive(true);
                    if (Global.ChallengeNum >= 1)
                    {
                        if (Global.taskList[10].NowTaskState == tasksManager.TaskState.NotFinished)
                        {
                            Global.taskList[10].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "领取";
                            Global.taskList[10].NowTaskState = tasksManager.TaskState.Finished;
                        }
                    }
                }
            }

            Grids.enabled = true;
        }

        Grids.enabled = true;
        prefabGo = null;
    }

    /// <summary>
    /// Draws num distinct values from 0 to 10 without replacement. Each pass takes a random
    /// position in a shrinking list and removes the value found there. With num 4, a draw of 7 out
    /// of 11 values removes 7, and the next draw picks among the 10 left, so no index repeats. num
    /// must not exceed 11, or a pass would index an empty list.
    /// </summary>
    public int[] getRandomNum(int num)
    {
        System.Random random = new System.Random(unchecked((int)DateTime.Now.Ticks));
        int[] arrNum = new int[num];


        int[] ints = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        System.Collections.ArrayList arr = new System.Collections.ArrayList(ints);
        for (int i = 0; i <= num - 1; i++)
        {
            // The int overload of Range excludes its upper bound, so result is always a valid
            // position in arr.
            int result = UnityEngine.Random.Range(0, arr.Count);
            arrNum[i] = (int)arr[result];
            // Remove works by value; the values are unique, so exactly the drawn item leaves the
            // list.
            arr.Remove(arr[result]);
        }
        return arrNum;
    }

    public int getNum(int[] arrNum, int tmp, int minValue, int maxValue, System.Random ra)
    {
        for (int i = 0; i < arrNum.Length; i++)
        {
        }
        return tmp;
    }


    /// <summary>
    /// Runs on every activation, and the order matters. BoolOtherDay must delete stale keys before
    /// InitializeGetData reads the counters, and InitializePrefabs must rebuild Global.taskList
    /// before Reflash indexes it.
    /// </summary>
    void OnEnable()
    {
        BoolOtherDay();
        InitializeGetData();
        InitializePrefabs();
        Reflash();
    }

    /// <summary>
    /// Copies today's progress counters from PlayerPrefs into Global, using 0 for any missing key;
    /// that is the state right after BoolOtherDay clears them on a new day.
    /// </summary>
    void InitializeGetData()
    {
        if (PlayerPrefs.HasKey("ThreeStarfinishNum")) { Global.ThreeStarfinishNum = PlayerPrefs.GetInt("ThreeStarfinishNum"); }
        else { Global.ThreeStarfinishNum = 0; }

        if (PlayerPrefs.HasKey("renyifinishNum")) { Global.renyifinishNum = PlayerPrefs.GetInt("renyifinishNum"); }
        else { Global.renyifinishNum = 0; }

        // The stored key names differ from the Global fields ("buyNum" for BuyNum, "chanllageNum"
        // for ChallengeNum), so code writing these counters must use exactly these spellings.
        if (PlayerPrefs.HasKey("buyNum")) { Global.BuyNum = PlayerPrefs.GetInt("buyNum"); }
        else { Global.BuyNum = 0; }

        if (PlayerPrefs.HasKey("chanllageNum")) { Global.ChallengeNum = PlayerPrefs.GetInt("chanllageNum"); }
        else { Global.ChallengeNum = 0; }

        // Counts a rise when the current place is known (not -1) and smaller than the stored one
        // (1 is the top), then stores it as the new baseline, so each rise counts only once.
        Global.UpPaimingNum = PlayerPrefs.GetInt("UpPaimingNum");
        if (PlayerPrefs.HasKey("ranking"))
        {
            // rankingCurrentRole keeps the stored baseline even when a rise is found; only the
            // saved "ranking" key moves to the new place.
            Global.rankingCurrentRole = PlayerPrefs.GetInt("ranking");
            int _ranking = Global.returnRoleRanking(Global.CurrentRole._id);

            // Example: stored place 8, current place 5, so 5 < 8 counts one rise and "ranking"
            // becomes 5. A later open still at place 5 counts nothing.
            if (_ranking > 0 && _ranking < Global.rankingCurrentRole)
            {
                Global.UpPaimingNum++;
                PlayerPrefs.SetInt("ranking", _ranking);
                PlayerPrefs.SetInt("UpPaimingNum", Global.UpPaimingNum);
            }
        }
        else
        {
            // The first call of the day with a known place only stores the baseline, so no rise
            // is counted on that open.
            int _ranking = Global.returnRoleRanking(Global.CurrentRole._id);
            if (_ranking > 0) PlayerPrefs.SetInt("ranking", _ranking);
        }
    }

    /// <summary>
    /// Applies saved claim states. Key "task" + n maps to taskList[n-1] and holds a TaskState value
    /// of 0, 1 or 2; only 2 also swaps the button sprite. All 11 rows are read, hidden or shown,
    /// and any other stored value leaves the row unchanged.
    /// </summary>
    void Reflash()
    {

        if (PlayerPrefs.HasKey("task1"))
        {

            switch (PlayerPrefs.GetInt("task1"))
            {
                case 0:
                    Global.taskList[0].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[0].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[0].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[0].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task2"))
        {

            switch (PlayerPrefs.GetInt("task2"))
            {
                case 0:
                    Global.taskList[1].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[1].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[1].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[1].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task3"))
        {

            switch (PlayerPrefs.GetInt("task3"))
            {
                case 0:
                    Global.taskList[2].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[2].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[2].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[2].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task4"))
        {

            switch (PlayerPrefs.GetInt("task4"))
            {
                case 0:
                    Global.taskList[3].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[3].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[3].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[3].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task5"))
        {

            switch (PlayerPrefs.GetInt("task5"))
            {
                case 0:
                    Global.taskList[4].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[4].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[4].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[4].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task6"))
        {

            switch (PlayerPrefs.GetInt("task6"))
            {
                case 0:
                    Global.taskList[5].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[5].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[5].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[5].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task7"))
        {

            switch (PlayerPrefs.GetInt("task7"))
            {
                case 0:
                    Global.taskList[6].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[6].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[6].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[6].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task8"))
        {

            switch (PlayerPrefs.GetInt("task8"))
            {
                case 0:
                    Global.taskList[7].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[7].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[7].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[7].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task9"))
        {

            switch (PlayerPrefs.GetInt("task9"))
            {
                case 0:
                    Global.taskList[8].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[8].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[8].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[8].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task10"))
        {

            switch (PlayerPrefs.GetInt("task10"))
            {
                case 0:
                    Global.taskList[9].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[9].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[9].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[9].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }

        if (PlayerPrefs.HasKey("task11"))
        {

            switch (PlayerPrefs.GetInt("task11"))
            {
                case 0:
                    Global.taskList[10].NowTaskState = tasksManager.TaskState.NotFinished;
                    break;
                case 1:
                    Global.taskList[10].NowTaskState = tasksManager.TaskState.Finished;
                    break;
                case 2:
                    Global.taskList[10].NowTaskState = tasksManager.TaskState.IsOver;
                    Global.taskList[10].challengeBtn.GetComponentInChildren<UISprite>().spriteName = "已领取点击";
                    break;
            }
        }
    }

    /// <summary>
    /// Compares the day of year stored under "taskdate" with today's. A missing key reads as 0,
    /// which no DayOfYear (1 to 366) equals, so it counts as a new day. On a new day every counter,
    /// the ranking baseline, the daily picks and all eleven claim keys are deleted, and then today
    /// is stored, so the rest of OnEnable starts from zero.
    /// </summary>
    public void BoolOtherDay()
    {
        // mainviewUI.Init.taskDate gets the stored day before any update, so on a new day it holds
        // the previous day, not today.
        int jiluDate = mainviewUI.Init.taskDate = PlayerPrefs.GetInt("taskdate");
        int date = DateTime.Now.DayOfYear;

        if (date != jiluDate)
        {
            // 记录的数据
            if (PlayerPrefs.HasKey("ThreeStarfinishNum")) { PlayerPrefs.DeleteKey("ThreeStarfinishNum"); }
            if (PlayerPrefs.HasKey("renyifinishNum")) { PlayerPrefs.DeleteKey("renyifinishNum"); }
            if (PlayerPrefs.HasKey("buyNum")) { PlayerPrefs.DeleteKey("buyNum"); }
            if (PlayerPrefs.HasKey("chanllageNum")) { PlayerPrefs.DeleteKey("chanllageNum"); }
            if (PlayerPrefs.HasKey("UpPaimingNum")) { PlayerPrefs.DeleteKey("UpPaimingNum"); }
            if (PlayerPrefs.HasKey("ranking")) { PlayerPrefs.DeleteKey("ranking"); }

            if (PlayerPrefs.HasKey("task")) { PlayerPrefs.DeleteKey("task"); }
            if (PlayerPrefs.HasKey("task1")) { PlayerPrefs.DeleteKey("task1"); }
            if (PlayerPrefs.HasKey("task2")) { PlayerPrefs.DeleteKey("task2"); }
            if (PlayerPrefs.HasKey("task3")) { PlayerPrefs.DeleteKey("task3"); }
            if (PlayerPrefs.HasKey("task4")) { PlayerPrefs.DeleteKey("task4"); }
            if (PlayerPrefs.HasKey("task5")) { PlayerPrefs.DeleteKey("task5"); }
            if (PlayerPrefs.HasKey("task6")) { PlayerPrefs.DeleteKey("task6"); }
            if (PlayerPrefs.HasKey("task7")) { PlayerPrefs.DeleteKey("task7"); }
            if (PlayerPrefs.HasKey("task8")) { PlayerPrefs.DeleteKey("task8"); }
            if (PlayerPrefs.HasKey("task9")) { PlayerPrefs.DeleteKey("task9"); }
            if (PlayerPrefs.HasKey("task10")) { PlayerPrefs.DeleteKey("task10"); }
            if (PlayerPrefs.HasKey("task11")) { PlayerPrefs.DeleteKey("task11"); }

            PlayerPrefs.SetInt("taskdate", date);
        }
        else
        {
        }
    }

    public void ShowSendChallengeWindows(string roleId)
    {

    }



    /// <summary>
    /// Builds a jar:file URL into the assets/XML folder inside the archive at Application.dataPath
    /// and loads taskxml.xml with XElement.Load, which throws if the file cannot be read.
    /// </summary>
    private XElement ReadXML()
    {
        string path = "jar:file://" + Application.dataPath + "!/assets/" + "XML" + "/" + "taskxml.xml";

        XElement taskXml = XElement.Load(path);

        return taskXml;

    }

    /// <summary>
    /// Plays sound "24001", shows the main view and btnGoldAndPower again, then destroys this
    /// panel's GameObject.
    /// </summary>
    void BackBtnGameObjectOnClick(GameObject go)
    {
        AudioController.Play("24001");
        NGUITools.SetActive(mainviewPanel, true);
        mainviewUI.Init.btnGoldAndPower.SetActive(true);
        Destroy(this.gameObject);
    }

}
