using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 跑酷界面 on "UI_Script_Control": the gold picked up, time won or lost, lives, tutorial tips, the
/// umbrella button, the pause button and the first-recharge window. It loads the stage's level into
/// its scene and ends the run: when Parkour sets Global.isOver it saves the run once (the save flag)
/// and opens the scoring window (passed) or the revive window (failed), or the mode's own window.
/// </summary>
public class gameStartUI : MonoBehaviour
{
    public static gameStartUI Init;

    /// <summary>
    /// 本局金币
    /// </summary>
    public StringToNumimage GoldStringToNumimage;

    /// <summary>
    /// 加减时间: the digits, and the object that fades them in and out (TimeNumManager)
    /// </summary>
    public StringToNumimage TimeStringToNumimage;
    public GameObject TimeNumGameObject;

    /// <summary>
    /// 生命, one per life
    /// </summary>
    public GameObject[] Lifes;

    /// <summary>
    /// 新手提示, by the number XinShou and XinShou1 give
    /// </summary>
    public GameObject[] NewTips;

    /// <summary>
    /// 开伞按钮
    /// </summary>
    public GameObject FunBtn;

    /// <summary>
    /// 首充窗口 "mainView_013_shouchong"
    /// </summary>
    public GameObject Shouchong;

    /// <summary>
    /// 结算窗口 and 复活窗口 prefabs, opened under WinPanel ("004_Win_Complete")
    /// </summary>
    public GameObject ScoringPrefab;
    public GameObject ResurgencePrefab;
    public Transform WinPanel;

    /// <summary>
    /// 结果窗口 of the other modes (gameStyle 2 无尽, 3 混合, 3 with noLevel -1 挑战), opened in place of the
    /// scoring and revive windows; gameStyle 0 and 1 (Nor) are normal runs
    /// </summary>
    public GameObject UnlimitedPrefab;
    public GameObject MixPrefab;
    public GameObject ChallengePrefab;

    /// <summary>
    /// 暂停按钮 "001_Btn_Stop" and the pause window it opens
    /// </summary>
    public GameObject StopBtn;
    public GameObject StopPrefab;

    /// <summary>
    /// Set once this run's end has been handled; the revive window clears it.
    /// </summary>
    private bool isSave;

    private bool lifeLoad;

    /// <summary>
    /// The seconds this run has taken, pauses left out (the mix window's time).
    /// </summary>
    private float runTime;

    void Awake()
    {
        Init = this;
        UIEventListener.Get(StopBtn).onClick = OnStop;
    }

    void Start()
    {
        // A new run: no result yet, no gold; the level the stage picker named is loaded into this
        // scene.
        Global.isOver = 0;
        Global.WinScoringNum = 0;
        AddPlayingGold(0);
        Application.LoadLevelAdditive(Global.SceneName);
    }

    // Pauses the run (KongZhi) and opens the pause window, whose buttons go on from the pause.
    private void OnStop(GameObject go)
    {
        Parkour.Init.pause();
        OpenWin(StopPrefab);
    }

    void Update()
    {
        // The runner's lives are known once its Parkour has started.
        if (!lifeLoad && Parkour.Init != null)
        {
            Global.power = Parkour.Init.life;
            ShowLife();
            lifeLoad = true;
        }
        if (Global.isOver == 0 && Time.timeScale > 0)
        {
            runTime += Time.deltaTime / Time.timeScale;
        }
        if (isSave || Global.isOver == 0)
        {
            return;
        }
        isSave = true;
        if (Global.gameStyle == 2 || Global.gameStyle == 3)
        {
            // The run's figures that the endless and mix windows show: moves, distance and time.
            Global.unlimitedAction = Global.mixAction = Parkour.Init.tesu_num;
            Global.mixMeter = (int)Global.distance;
            Global.mixTime = (int)runTime;
            OpenWin(Global.gameStyle == 2 ? UnlimitedPrefab : Global.noLevel != -1 ? MixPrefab : ChallengePrefab);
        }
        else if (Global.isOver > 0)
        {
            SavePass();
            OpenWin(ScoringPrefab);
        }
        else
        {
            OpenWin(ResurgencePrefab);
        }
    }

    /// <summary>
    /// 通关保存: the run's gold and the action refund go to the role, the stage (not the tutorial, whose
    /// row is no chapter stage) is marked complete with its best stars (as CustomManager reads them), a
    /// passed tutorial is remembered, and the role is saved. Then the scoring window's buttons may
    /// leave (it waits for WinScoringNum).
    /// </summary>
    private void SavePass()
    {
        Role role = Global.CurrentRole;
        role.money += Global.playingGold + Global.RewardGold;
        UiCustom custom;
        if (Global.noLevel != 99 && Global.customId != null && Global.Customs.TryGetValue(Global.customId, out custom))
        {
            string level = custom.Level.ToString();
            int customs = Convert.ToInt32(custom.Customs);
            if (!role.completeList.ContainsKey(level) || role.completeList[level] == null)
            {
                role.completeList[level] = new List<int>();
            }
            if (!role.completeList[level].Contains(customs))
            {
                role.completeList[level].Add(customs);
            }
            int stars;
            if (!role.starNum.TryGetValue(Global.customId, out stars) || stars < Global.starNum)
            {
                role.starNum[Global.customId] = Global.starNum;
            }
        }
        // The tutorial is passed: the next launch skips it (loadingUI reads "firstloading"); this
        // session keeps LoadOnce 0 for its first-visit hints.
        if (Global.noLevel == 99)
        {
            PlayerPrefs.SetInt("firstloading", 1);
        }
        DataSave.Instance.SaveRole(role);
        Global.WinScoringNum++;
    }

    private void OpenWin(GameObject prefab)
    {
        GameObject win = Instantiate(prefab) as GameObject;
        win.transform.parent = WinPanel;
        win.transform.localPosition = new Vector3(0, 0, -60);
        win.transform.localScale = Vector3.one;
    }

    private void ShowLife()
    {
        for (int i = 0; i < Lifes.Length; i++)
        {
            NGUITools.SetActive(Lifes[i], i < Global.power);
        }
    }

    /// <summary>
    /// The gold picked up so far in this run (JinBi passes Parkour.Money, the running total).
    /// </summary>
    public void AddPlayingGold(int gold)
    {
        Global.playingGold = gold;
        GoldStringToNumimage.SetNumToImage(gold.ToString());
    }

    public void ShowFunBtn(bool show)
    {
        NGUITools.SetActive(FunBtn, show);
    }

    /// <summary>
    /// Shows a change of the clock, such as "+1" or "-3", fading in and out again.
    /// </summary>
    public void SetTimeNum(string num)
    {
        TimeStringToNumimage.SetNumToImage(num);
        NGUITools.SetActive(TimeNumGameObject, false);
        NGUITools.SetActive(TimeNumGameObject, true);
    }

    public void DamageLife(int life)
    {
        Global.power -= life;
        ShowLife();
    }

    public void ReplyLife(int life)
    {
        Global.power += life;
        ShowLife();
    }

    public void SetNewTips(int index, bool show)
    {
        NGUITools.SetActive(NewTips[index], show);
    }

    public void ShowShouchong()
    {
        NGUITools.SetActive(Shouchong, true);
    }

    public void SetIsSave(bool state)
    {
        isSave = state;
    }
}
