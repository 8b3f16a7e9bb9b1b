using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The main view, "03mainView" (mainviewUI with its buttons and figures, the stamina countdown, the exit
/// dialog), and the windows of it that open here: quit, daily login reward, gift box, notice, timed
/// rewards and the first-pay promotion.
/// </summary>
public static class MainView
{
    [Scene("03mainView")]
    static void Scene()
    {
        Common.MainCamera2();
        Common.MusicManager();
        Common.Downloader();

        GameObject root = Build.Obj("mainviewUI");
        GlobalMethod methods = Common.Methods(root);
        StringToNumimage gold = Figure(root);
        mainviewUI ui = root.AddComponent<mainviewUI>();

        Build.Obj("mainBGPanel", root);
        GameObject contents = Build.Obj("Contents", root);
        // The windows' back buttons show the panel again as the first child of "Contents".
        GameObject panel = Build.Obj("mainviewPanel", contents);
        Common.Button("btnMainViewStart", panel);
        ui.btnMainviewFashions = Common.Button("Fashions", panel);
        ui.btnMainviewScenes = Common.Button("Scenes", panel);
        ui.btnMainviewRisk = Common.Button("Risks", panel);
        ui.btnMainViewTask = Common.Button("Tasks", panel);
        ui.btnMainViewZhunDian = Common.Button("ZhunDian", panel);
        ui.btnMainViewHuodong = Common.Button("ActivityBtn", panel);
        foreach (string b in new[] { "btnMainviewChallenge", "btnMainSystem", "btnMoney", "btnRanking", "btnLottery" })
            Common.Button(b, panel);
        Common.Label("TimeLabel", panel);
        Common.Sprite("kerry_lock", panel);

        GameObject bar = Build.Obj("btnGoldAndPower", root);
        gold.TargeTransform = Build.Obj("GoldNum", bar).transform;
        foreach (string f in new[] { "DiamondStringToNumimage", "DiamondStringToNumimage_PK", "PowerStringToNumimage" })
            Figure(Build.Obj(f, bar));
        Common.Label("CountdownLabel", bar);
        foreach (string b in new[] { "btnAddPower", "btnAddDiamond", "btnAddGold" })
            Common.Button(b, bar);

        ui.contectsTransform = contents.transform;
        ui.myGlobalMethod = methods;
        ui.obj = Build.Prefab("Hand");
        ui.NotiGameObject = NotiWindow();
        ui.ZhunDian = ZhunDianWindow();
        ui.Huodong = HuodongWindow();
        // Each window field from the prefab registered under its name (null until its builder exists).
        foreach (FieldInfo f in typeof(mainviewUI).GetFields())
            if (f.FieldType == typeof(GameObject) && f.Name.EndsWith("Windows"))
                f.SetValue(ui, (GameObject)Resources.Load(f.Name));
        foreach (string f in new[] { "HatAnimagtion", "TieAnimagtion", "ClothesAnimation", "ShoseAnimation", "UmbrellaAnimation" })
            typeof(mainviewUI).GetField(f).SetValue(ui, (GameObject)Resources.Load(f));
        Build.Wire(ui);

        // Escape (the back key) shows the quit window, which holds the exit dialog's two buttons.
        GameObject quit = Build.Obj("mainView_004_quitwindows", contents);
        QuitWindow(quit);
        quit.SetActive(false);
        ExitGame exit = Build.Add<ExitGame>("ExitGame");
        exit.ExitGo = quit;
        exit.Btns = new[] { quit.transform.FindChild("004_btn_yes").gameObject, quit.transform.FindChild("005_btn_no").gameObject };
    }

    /// <summary>A figure drawn as digit sprites (StringToNumimage) with a blank digit atlas.</summary>
    static StringToNumimage Figure(GameObject g)
    {
        StringToNumimage s = g.AddComponent<StringToNumimage>();
        s.Atlas = Build.Prefab("NumAtlas", typeof(UIAtlas)).GetComponent<UIAtlas>();
        return s;
    }

    static void QuitWindow(GameObject g)
    {
        Common.Button("004_btn_yes", g);
        Common.Button("005_btn_no", g);
        g.AddComponent<mainView_004_quitwindows>();
    }

    [Prefab("mainViewQuitWindows")]
    static GameObject QuitWindows()
    {
        GameObject g = Build.Prefab("mainView_004_quitwindows");
        QuitWindow(g);
        return g;
    }

    /// <summary>The daily login reward: a tick for each day of the streak and the get button.</summary>
    [Prefab("dayViewWindows")]
    static GameObject DayWindows()
    {
        GameObject g = Build.Prefab("mainView_010_day");
        Common.Methods(g);
        Common.Button("GetBtn", g);
        for (int i = 0; i < 7; i++)
            foreach (string s in new[] { "UiSprites", "GetUiSprites", "CurrentUiSprites" })
                Common.Sprite(s + i, g).enabled = false;
        mainView_010_day day = Build.Wire(g.AddComponent<mainView_010_day>());
        day.AwardGameObject = AwardWindows();
        return g;
    }

    /// <summary>The free gift box: open it, get the drawn gold, or go back.</summary>
    [Prefab("awardViewWindows")]
    static GameObject AwardWindows()
    {
        GameObject g = Build.Prefab("mainView_012_award");
        Common.Methods(g);
        Common.Button("BtnBackGO", g);
        Common.Button("BtnOpenGO", g);
        Common.Button("BtnGetGO", g);
        Build.Obj("giftboxGO", g);
        GameObject award = Build.Obj("AwardGO", g);
        Common.Label("AwardUiLabel", award);
        award.SetActive(false);
        mainView_012_award a = Build.Wire(g.AddComponent<mainView_012_award>());
        a.NotiPanel = NotiWindow();
        return g;
    }

    /// <summary>The notice and update window.</summary>
    static GameObject NotiWindow()
    {
        GameObject g = Build.Prefab("mainView_011_noti");
        Common.Methods(g);
        Build.Add<UISlider>("MUiSlider", g);
        Common.Label("MUiLabel", g);
        Common.Button("updateBtn", g);
        Common.Button("cancelBtn", g);
        Build.Wire(g.AddComponent<mainView_011_noti>());
        return g;
    }

    /// <summary>The timed rewards: four slots, each with its get button, and the text that tells what a click did.</summary>
    static ZhunDianManager ZhunDianWindow()
    {
        GameObject g = Build.Prefab("ZhunDianWindows");
        GameObject text = Build.Obj("TextShow", g);
        Common.Label("TextLabel", text);
        text.SetActive(false);
        Common.Button("ReturnBtn", g);
        ZhunDianManager m = g.AddComponent<ZhunDianManager>();
        m.Items = new List<ZhunDianItem>();
        m.Bools = new List<bool>();
        for (int i = 0; i < 4; i++)
        {
            ZhunDianItem item = Build.Add<ZhunDianItem>("Item" + i, g);
            GameObject b = Common.SpriteButton("GetBtn", item.gameObject);
            item.GetBtn = b.GetComponent<UIButton>();
            item.GetBtnSprite = b.GetComponent<UISprite>();
            item.ZhunDian = m;
            m.Items.Add(item);
        }
        return Build.Wire(m);
    }

    /// <summary>The first-pay promotion: its button (pay, start, over) and the two-hour countdown.</summary>
    static PowerUI HuodongWindow()
    {
        GameObject g = Build.Prefab("HuodongWindows");
        Common.SpriteButton("Btn", g);
        Common.Button("Back_Btn", g);
        Common.Label("LastTime", g).gameObject.SetActive(false);
        return Build.Wire(g.AddComponent<PowerUI>());
    }
}
