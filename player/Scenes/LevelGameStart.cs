using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The run's scene "014gameStart" (the level is loaded into it): the HUD gameStartUI on "UI_Script_Control"
/// with its gold, time, lives, tips, umbrella and pause buttons, and the windows it opens: pause
/// (gameStart_001_Win_Stop, then gameStart_002_Win_Quit), stage clear (gameStart_001_Win_Scoring with
/// winScoring and the chests, BaoxiangUI), revive (gameStart_002_Win_Resurgence), failed
/// (gameStart_003_Win_NoComplete), endless (gameStart_002_Win_Unlimited) and mix (gameStart_003_Win_Mix).
/// </summary>
public static class LevelGameStart
{
    [Scene("014gameStart")]
    static void GameStart()
    {
        Common.MainCamera2();
        GameObject ui = Build.Obj("UI_Script_Control");
        Common.Sprite("Timer", ui, "calculagraph").gameObject.AddComponent<TimeSprite>();
        Build.Add<StringToNumimage>("Gold", ui);
        GameObject time = Build.Obj("TimeNum", ui, typeof(UISprite), typeof(TimeNumManager), typeof(StringToNumimage));
        time.SetActive(false);
        for (int i = 0; i < 5; i++) Common.Sprite("Lifes" + i, ui, "life");
        for (int i = 0; i < 7; i++) Common.Sprite("NewTips" + i, ui, "newtip" + i).gameObject.SetActive(false);
        Common.Sprite("FunBtn", ui, "yusan").gameObject.SetActive(false);
        Common.SpriteButton("001_Btn_Stop", ui);
        Build.Obj("Panel_Stop", ui);
        GameObject wins = Build.Obj("004_Win_Complete", ui);

        gameStartUI g = ui.AddComponent<gameStartUI>();
        g.GoldStringToNumimage = ui.transform.FindChild("Gold").GetComponent<StringToNumimage>();
        g.TimeStringToNumimage = time.GetComponent<StringToNumimage>();
        g.TimeNumGameObject = time;
        g.Shouchong = Common.Shouchong(ui);
        g.WinPanel = wins.transform;
        g.StopBtn = ui.transform.FindChild("001_Btn_Stop").gameObject;
        g.ScoringPrefab = Scoring();
        g.ResurgencePrefab = Resurgence();
        g.StopPrefab = Stop();
        g.UnlimitedPrefab = Records("gameStart_002_Win_Unlimited", typeof(gameStart_002_Win_Unlimited), false);
        g.MixPrefab = Records("gameStart_003_Win_Mix", typeof(gameStart_003_Win_Mix), true);
        g.ChallengePrefab = (GameObject)Resources.Load("gameStart_004_Win_challenge");
        Build.Wire(g);
    }

    static GameObject Window(string name, params System.Type[] scripts)
    {
        GameObject w = Build.Prefab(name);
        if (System.Array.IndexOf(scripts, typeof(GlobalMethod)) >= 0) Common.Methods(w);
        foreach (System.Type t in scripts) if (t != typeof(GlobalMethod)) w.AddComponent(t);
        return w;
    }

    /// <summary>Stage clear: gold, stars (their animations end on the star sprite), remaining life,
    /// distance, moves; back, again, next, share and pay buttons; the chest panel.</summary>
    static GameObject Scoring()
    {
        GameObject w = Window("gameStart_001_Win_Scoring", typeof(StringToNumimage), typeof(GlobalMethod), typeof(gameStart_001_Win_Scoring), typeof(winScoring));
        gameStart_001_Win_Scoring s = w.GetComponent<gameStart_001_Win_Scoring>();
        w.GetComponent<StringToNumimage>().TargeTransform = Build.Obj("GoldNum", w).transform;
        Common.Sprite("PowerTips", w, "power").gameObject.SetActive(false);
        foreach (string b in new[] { "BackBtnGameObject", "ReturnBtnGameObject", "NextBtnGameObject", "ShareBtnGameObject", "btnLotttery", "BoxBtn" })
            Common.Button(b, w);
        GameObject stars = Build.Obj("005_Sprite_Stars", w);
        s.StarSprites = new[] { Common.Sprite("001_one", stars, "star_grey"), Common.Sprite("002_tow", stars, "star_grey"), Common.Sprite("003_three", stars, "star_grey") };
        s.StarAnimations = new SkeletonAnimation[3];
        for (int i = 0; i < 3; i++)
        {
            SkeletonAnimation a = Build.Add<SkeletonAnimation>("StarAnimations" + i, w);
            a.skeletonDataAsset = new SkeletonDataAsset();
            a._animationName = "animation";
            s.StarAnimations[i] = a;
        }
        GameObject score = Build.Obj("006_Score", w);
        Common.Label("power", score);
        Common.Label("power2", score);
        foreach (string l in new[] { "PowerLabel", "MeterLabel", "ActionLabel", "CurrentLevel" }) Common.Label(l, w);
        Common.Sprite("TipUiSprite", w);
        Common.Sprite("Tips", w, "tips");
        s.BoxPanel = Chests(w);
        Build.Wire(s);
        return w;
    }

    /// <summary>The chests won in the run (BaoxiangUI): the chest button opens them one by one into
    /// Box_Item rewards of gold or power (box.xml).</summary>
    static GameObject Chests(GameObject parent)
    {
        GameObject p = Build.Obj("BoxPanel", parent);
        BaoxiangUI b = p.AddComponent<BaoxiangUI>();
        b.XmlText = Common.Data("box.xml");
        b.Btn_Back = Common.Button("Btn_Back", p).GetComponent<UIButton>();
        b.BaoXiangBtn = Common.Button("BaoXiangBtn", p).GetComponent<UIButton>();
        Build.Obj("BoxGrid", p, typeof(UIGrid));
        b.Xiang = Build.Obj("Xiang", p);
        b.BaoXiang = Common.Sprite("BaoXiang", b.Xiang, "宝箱1");
        b.GuangList = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            GameObject guang = Build.Obj("Guang" + i, p);
            guang.SetActive(false);
            b.GuangList.Add(guang);
        }
        Build.Obj("Xuanzhuanguang", p).SetActive(false);
        b.StringToNumimage = Build.Add<StringToNumimage>("Amount", p);
        Build.Obj("Cha", p);
        Build.Obj("Num", p);
        Build.Wire(b);
        p.SetActive(false);
        return p;
    }

    /// <summary>A chest's reward: its amount and a gold or a power animation.</summary>
    [Prefab("Box_Item")]
    static GameObject BoxItem()
    {
        GameObject item = Build.Prefab("Box_Item", typeof(Reward));
        Common.Sprite("IconName", item);
        Common.Label("Cost", item);
        Build.Obj("goldAnimation", item).SetActive(false);
        Build.Obj("powerAnimation", item).SetActive(false);
        Build.Wire(item.GetComponent<Reward>());
        return item;
    }

    /// <summary>Revive: the paid revive (pay stand-in) or no, both leading to the failed window.</summary>
    static GameObject Resurgence()
    {
        GameObject w = Window("gameStart_002_Win_Resurgence", typeof(gameStart_002_Win_Resurgence));
        gameStart_002_Win_Resurgence r = w.GetComponent<gameStart_002_Win_Resurgence>();
        Common.Sprite("Tips0", w);
        Common.Button("yesBtnGameObject", w);
        Common.Button("NoBtnGameObject", w);
        Build.Add<StringToNumimage>("MStringToNumimage", w);
        Common.Label("Labels", w);
        r.Diamond = new[] { 2 };
        r.NoCompletePrefab = NoComplete();
        Build.Wire(r);
        return w;
    }

    /// <summary>Failed: distance, half the gold, moves, life; back to the main view or again.</summary>
    static GameObject NoComplete()
    {
        GameObject w = Window("gameStart_003_Win_NoComplete", typeof(GlobalMethod), typeof(gameStart_003_Win_NoComplete));
        foreach (string b in new[] { "returnBtnGameObject", "backBtnGameObject", "btnLottery" }) Common.Button(b, w);
        foreach (string l in new[] { "meterLabel", "goldLabel", "actionLabel", "hpLabel", "currentLevel" }) Common.Label(l, w);
        Common.Sprite("loseTipUiLabel", w);
        Build.Add<StringToNumimage>("GoldStringToNumimage", w);
        Build.Wire(w.GetComponent<gameStart_003_Win_NoComplete>());
        return w;
    }

    /// <summary>Pause: continue, again, or the quit question.</summary>
    static GameObject Stop()
    {
        GameObject w = Window("gameStart_001_Win_Stop", typeof(gameStart_001_Win_Stop));
        foreach (string b in new[] { "continueBtnGameObject", "returnBtnGameObject", "backBtnGameObject" }) Common.Button(b, w);
        GameObject quit = Window("gameStart_002_Win_Quit", typeof(GlobalMethod), typeof(gameStart_002_Win_Quit));
        Common.Button("yesBtnGameObject", quit);
        Common.Button("noBtnGameObject", quit);
        Build.Wire(quit.GetComponent<gameStart_002_Win_Quit>());
        w.GetComponent<gameStart_001_Win_Stop>().quitWinPrefab = quit;
        Build.Wire(w.GetComponent<gameStart_001_Win_Stop>());
        return w;
    }

    /// <summary>The endless and mix results: best and this run's distance, gold, moves (and time).</summary>
    static GameObject Records(string name, System.Type script, bool time)
    {
        GameObject w = Window(name, script);
        foreach (string b in new[] { "002_Btn_Back", "003_Btn_Return", "004_Btn_Next" }) Common.Button(b, w);
        GameObject labels = Build.Obj("005_Labels", w);
        foreach (string row in new[] { "001_Top", "002_Now" })
        {
            GameObject r = Build.Obj(row, labels);
            foreach (string l in new[] { "001_Meter", "002_Gold", "003_Action" }) Common.Label(l, r);
            if (time) Common.Label("004_Time", r);
        }
        return w;
    }
}
