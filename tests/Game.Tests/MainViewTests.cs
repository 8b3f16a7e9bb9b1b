/*
 * Drives the main view with typed player commands (Play.Do) and checks scene objects, role
 * figures, PlayerPrefs keys and Engine.Errors. Most tests begin from MainView, which makes a first
 * start, claims the day reward and closes the gift box. The others call StartTests.Named directly
 * so they can see the windows that open at start. Play.Restart keeps PlayerPrefs, so a test can
 * set dated keys such as "date" to yesterday's DayOfYear before restarting, and the game then
 * treats the start as a new day.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main view (03mainView) from a first start: its windows, rewards, offers, stamina and quit.</summary>
public class MainViewTests
{
    /// <summary>
    /// Reads the label text of the object that Program.Find resolves for a path. Sprite, below,
    /// reads a sprite's name the same way.
    /// </summary>
    static string Text(string path) { return Program.Find(path).GetComponent<UILabel>().text; }
    static string Sprite(string path) { return Program.Find(path).GetComponent<UISprite>().spriteName; }

    /// <summary>A first start with the daily reward taken and the gift box closed: the bare main view.</summary>
    static void MainView()
    {
        // After a first start, GetBtn claims the day reward and BtnBackGO closes the gift box that
        // follows it.
        StartTests.Named("小明");
        Play.Do("click GetBtn");
        Play.Do("click BtnBackGO");
    }

    [Fact]
    public void EachButtonOpensItsWindowAndItsBackButtonClosesIt()
    {
        MainView();
        // Each triple holds a button, the window clone it opens and that window's back button.
        // Opening the window must hide mainviewPanel, and the back button must destroy the clone
        // and bring back both the panel and the gold and power bar.
        foreach (string[] w in new[] { new[] { "ZhunDian", "ZhunDianWindows(Clone)", "ReturnBtn" }, new[] { "ActivityBtn", "HuodongWindows(Clone)", "Back_Btn" } })
        {
            Play.Do("click " + w[0]);
            Assert.Null(GameObject.Find("mainviewPanel"));
            Play.Do("click " + w[1] + "/" + w[2]);
            Assert.Null(GameObject.Find(w[1]));
            Assert.NotNull(GameObject.Find("mainviewPanel"));
            Assert.NotNull(GameObject.Find("btnGoldAndPower"));
        }
        // Escape opens mainView_004_quitwindows, and its no button must close that window again.
        Play.Do("key Escape");
        Play.Do("click 005_btn_no");
        Assert.Null(GameObject.Find("mainView_004_quitwindows"));

        // The windows that others build, each opened by its button when its prefab is there.
        string[][] others = {
            new[] { "btnMainViewStart", "mainViewStartWindows" }, new[] { "Fashions", "mainViewFashionWindows" },
            new[] { "Scenes", "mainViewSceneWindows" }, new[] { "Risks", "mainViewRiskWindows" },
            new[] { "Tasks", "mainViewTaskWindows" }, new[] { "btnLottery", "mainViewToolWindows" },
            new[] { "btnAddPower", "mainViewToolWindows" }, new[] { "btnAddDiamond", "mainViewToolWindows" },
            new[] { "btnMoney", "rechargeViewWindows" } };
        // Only pairs whose window prefab is in Engine.Prefabs are tried, so this loop may run zero
        // times. After each click the scene is reloaded and run for 0.1 s, so the next button
        // starts from a fresh main view and a freshly counted Contents.
        foreach (string[] w in others.Where(w => Engine.Prefabs.ContainsKey(w[1])))
        {
            Transform contents = Program.Find("Contents").transform;
            int before = contents.childCount;
            Play.Do("click " + w[0]);
            Assert.True(contents.childCount > before, w[0]);
            Application.LoadLevel("03mainView");
            Engine.Run(0.1f);
        }
        // The challenge button adds a Hand pointer under itself instead of leaving the scene.
        Play.Do("click btnMainviewChallenge");
        Assert.NotNull(GameObject.Find("btnMainviewChallenge/Hand(Clone)"));
        // Play.Do returns what the command printed. A scene switch prints "scene NAME" and a
        // newline.
        Assert.Equal("scene 015systemInterface\n", Play.Do("click btnMainSystem"));
        Application.LoadLevel("03mainView");
        Engine.Run(0.1f);
        Play.Do("click btnRanking");
        // Server.Until stops after 300 frames even if the ranking scene has not loaded, so the
        // assert after it checks that the scene really loaded.
        Server.Until(() => Application.loadedLevelName == "017rankingListInterface");
        Assert.Equal("017rankingListInterface", Application.loadedLevelName);
        // The page buttons move the list one page of 840 and back.
        Play.Do("click LeftBtn");
        Play.Do("wait 2");
        // The exact values need the slide to finish within the two-second wait: one page left is x
        // = -840, and RightBtn brings it back to 0.
        Assert.Equal(-840f, Program.Find("GridPanel").transform.localPosition.x);
        Play.Do("click RightBtn");
        Play.Do("wait 2");
        Assert.Equal(0f, Program.Find("GridPanel").transform.localPosition.x);
        // Any error the engine logged during the test fails it.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheDayRewardIsGivenOnceADayAndTheStreakCountsOn()
    {
        StartTests.Named("小明");
        // A first start shows the day reward window with day 1 (index 0) marked as current.
        mainView_010_day day = Program.Find("mainView_010_day(Clone)").GetComponent<mainView_010_day>();
        Assert.True(day.CurrentUiSprites[0].enabled);
        Play.Do("click GetBtn");
        Assert.Null(GameObject.Find("mainView_010_day(Clone)"));
        // The saved role and the GoldNum figure must both read 5600 after the claim.
        Assert.Equal(5600, DataSave.Instance.GetRole().money);
        Assert.Equal("5600", StartTests.Figure("GoldNum"));

        // A second start on the same day must not show the day window again.
        Play.Restart();
        Assert.Null(GameObject.Find("mainView_010_day(Clone)"));

        // With "date" set to yesterday and a streak of 2, the next start counts day 3.
        // "continuous" becomes 3, the first three days show as taken, and the fourth is current
        // but not yet taken. Claiming it adds 1500 to the 5600.
        PlayerPrefs.SetInt("date", DateTime.Now.DayOfYear - 1);
        PlayerPrefs.SetInt("continuous", 2);
        Play.Restart();
        Assert.Equal(3, PlayerPrefs.GetInt("continuous"));
        day = Program.Find("mainView_010_day(Clone)").GetComponent<mainView_010_day>();
        Assert.True(day.GetUiSprites.Take(3).All(s => s.enabled) && !day.GetUiSprites[3].enabled && day.CurrentUiSprites[3].enabled);
        Play.Do("click GetBtn");
        Assert.Equal(5600 + 1500, DataSave.Instance.GetRole().money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ATimedSlotOpenNowGivesOnceAndOneNotYetOpenGivesNothing()
    {
        MainView();
        Play.Do("click ZhunDian");
        // The hour is read once. Slot i is open from begin[i] through the whole of hour end[i]. At
        // 13:xx, for example, slot 1 (12 to 14) is open, slots 2 and 3 are not yet open, and slot
        // 0 has passed. Passed slots match neither branch and go unchecked.
        int hour = DateTime.Now.Hour;
        int[] begin = { 7, 12, 17, 22 }, end = { 9, 14, 19, 24 };
        for (int i = 0; i < 4; i++)
        {
            string button = "ZhunDianWindows(Clone)/Item" + i + "/GetBtn";
            int money = Global.CurrentRole.money, power = Global.CurrentRole.power;
            if (hour >= begin[i] && hour <= end[i])
            {
                // Two clicks must pay only once (+100 gold, +10 power), switch the button to the
                // claimed sprite and save the new gold into the stored role.
                Play.Do("click " + button);
                Play.Do("click " + button);
                Assert.Equal(money + 100, Global.CurrentRole.money);
                Assert.Equal(power + 10, Global.CurrentRole.power);
                Assert.Equal("已领取点击", Sprite(button));
                Assert.Equal(money + 100, DataSave.Instance.GetRole().money);
            }
            else if (hour < begin[i])
            {
                // Before its hour, a click shows the not-yet message in TextLabel and leaves money
                // and power unchanged.
                Play.Do("click " + button);
                Assert.Equal("领取时间未到", Text("TextLabel"));
                Assert.Equal(money, Global.CurrentRole.money);
                Assert.Equal(power, Global.CurrentRole.power);
            }
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheGiftBoxGivesTheDrawnGoldAndTheNoticeWindowShowsTheNotice()
    {
        StartTests.Named("小明");
        Play.Do("click GetBtn");
        // The drawn gold sits between the first ']' and the last '[' of the label. For
        // "[a]800[b]", IndexOf(']') is 2 and LastIndexOf('[') is 6, so Substring(3, 3) gives
        // "800".
        Play.Do("click BtnOpenGO");
        string drawn = Text("AwardUiLabel");
        int gold = int.Parse(drawn.Substring(drawn.IndexOf(']') + 1, drawn.LastIndexOf('[') - drawn.IndexOf(']') - 1));
        // The drawn amount must match the Number of some entry in Global.Lotteries.
        Assert.Contains(Global.Lotteries.Values, l => l.Number == gold.ToString());
        Play.Do("click BtnGetGO");
        // The gift gold comes on top of the 5600 from the day reward.
        Assert.Equal(5600 + gold, DataSave.Instance.GetRole().money);
        Assert.Null(GameObject.Find("mainView_012_award(Clone)"));

        // With a newer package named in the tables, the next start shows the notice and update window.
        PlayerPrefs.SetString("NotiData", "older.zip");
        // NotiData names an older package than the tables, so this start must show the notice
        // window with its text and an update button. cancelBtn must remove the window.
        Play.Restart();
        Assert.Equal("欢迎来到跑酷！每天登录都有奖励，祝你跑得开心。", Text("mainView_011_noti(Clone)/MUiLabel"));
        Assert.NotNull(GameObject.Find("mainView_011_noti(Clone)/updateBtn"));
        Play.Do("click cancelBtn");
        Assert.Null(GameObject.Find("mainView_011_noti(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>The update's download is the package in Assetbundles/; an installer from an earlier update lies beside it.</summary>
    [Fact]
    public void TheUpdateReplacesTheInstallerLeftFromAnEarlierUpdate()
    {
        StartTests.Named("小明");
        // Both paths are relative to the working directory. The package is written with "new" and
        // the installer with "old", so the test can tell which content ends up where.
        string package = "Assetbundles/Parkour_NormeMex_200010_200.zip", apk = "Assetbundles/Parkour_NormeMex_200010_200.apk";
        try
        {
            // After updateBtn the installer must hold the package's content and the package must
            // be gone. The finally block removes both files whether the test passes or fails.
            System.IO.File.WriteAllText(package, "new");
            System.IO.File.WriteAllText(apk, "old");
            PlayerPrefs.SetString("NotiData", "older.zip");
            Play.Restart();
            Play.Do("click mainView_011_noti(Clone)/updateBtn");
            Assert.Equal("new", System.IO.File.ReadAllText(apk));
            Assert.False(System.IO.File.Exists(package));
        }
        finally { System.IO.File.Delete(package); System.IO.File.Delete(apk); }
    }

    [Fact]
    public void UnpaidOrdersFromTheFirstRechargeOfferAndTheMainViewGrantNothing()
    {
        MainView();
        int money = Global.CurrentRole.money;
        // btnAddGold only places a "BuyGold" order with PaySdk, which records it in PaySdk.Orders.
        Play.Do("click btnAddGold");
        Assert.Equal("BuyGold", PaySdk.Orders.Last());
        Play.Do("click ActivityBtn");
        Assert.Equal("去充值按钮", Sprite("HuodongWindows(Clone)/Btn"));
        // With nothing paid, the activity window's button stays in the GoPay state, and clicking
        // it opens the gold panel instead of granting a gift.
        Assert.Equal(PowerUI.State.GoPay, PowerUI.BtnState);
        Play.Do("click HuodongWindows(Clone)/Btn");
        Assert.NotNull(GameObject.Find("mainView_008_panel_gold(Clone)"));

        // The first recharge offer is switched on directly through Common.Shouchong(null), not by
        // a button.
        NGUITools.SetActive(Common.Shouchong(null), true);
        Play.Do("click mainView_013_shouchong/BuyBtn");
        // An order that is only placed must leave money unchanged, write no "Gift" key and leave
        // "FristPay" non-zero; GetInt defaults to 1 when the key is absent.
        Assert.Equal("30000824934015", PaySdk.Orders.Last());
        Assert.Equal(money, Global.CurrentRole.money);
        Assert.False(PlayerPrefs.HasKey("Gift"));
        Assert.NotEqual(0, PlayerPrefs.GetInt("FristPay", 1));
        Play.Do("click mainView_013_shouchong/BackBtn");
        // The offer's back button hides the offer while mainviewUI stays.
        Assert.Null(GameObject.Find("mainView_013_shouchong"));
        Assert.NotNull(GameObject.Find("mainviewUI"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BelowFullPowerTheStaminaCountdownRuns()
    {
        MainView();
        // Power 14 is below full, so after two seconds the figure shows 14 and the countdown has
        // started at 19 minutes and 50-odd seconds. Five seconds later the label must have
        // changed.
        Global.CurrentRole.power = 14;
        Play.Do("wait 2");
        Assert.Equal("14", StartTests.Figure("PowerStringToNumimage"));
        string first = Text("CountdownLabel");
        Assert.StartsWith("19 : 5", first);
        Play.Do("wait 5");
        Assert.NotEqual(first, Text("CountdownLabel"));
    }

    [Fact]
    public void StaminaComesBackEveryTwentyMinutesAndForTheTimeAway()
    {
        MainView();
        Global.CurrentRole.power = 14;
        // Twenty minutes in steps of a second (the main view moves no bodies).
        Time.fixedDeltaTime = 1;
        Engine.Run(1210, 1);
        Time.fixedDeltaTime = 0.02f;
        Assert.Equal("15", StartTests.Figure("PowerStringToNumimage"));

        // Two hours away give 12 points back, from a server started again on its store.
        Global.CurrentRole.power = 3;
        // Power 3 is saved and LastTime is set two hours back, in DateTime's default string form.
        // Server.Restart then brings the server up on the same store file at a new port before the
        // game starts again.
        DataSave.Instance.SaveRole(Global.CurrentRole);
        PlayerPrefs.SetString("LastTime", DateTime.Now.AddHours(-2).ToString());
        Server.Restart();
        Play.Restart();
        Play.Do("wait 1");
        Assert.Equal("15", StartTests.Figure("PowerStringToNumimage"));
    }

    [Fact]
    public void OnANewDayTheTimedRewardsAndTheFirstPayOfferStartAgain()
    {
        MainView();
        // Yesterday every slot was claimed and the offer was over.
        for (int i = 1; i <= 4; i++) PlayerPrefs.SetInt("bool" + i, 1);
        // Yesterday's state: all four slot flags (bool1 to bool4) set, "State" at 3, and all three
        // dated keys set to yesterday's day of year.
        PlayerPrefs.SetInt("State", 3);
        foreach (string day in new[] { "date", "zhundiandate", "paydate" }) PlayerPrefs.SetInt(day, DateTime.Now.DayOfYear - 1);
        Play.Restart();
        Play.Do("click ZhunDian");
        // The first opening on a new day clears the slot flags, so bool2 reads 0.
        Assert.Equal(0, PlayerPrefs.GetInt("bool2"));
        // A slot claimed today stays claimed when the window opens again.
        PlayerPrefs.SetInt("bool2", 1);
        Play.Do("click ZhunDianWindows(Clone)/ReturnBtn");
        Play.Do("click ZhunDian");
        // "zhundiandate" now holds today, so reopening the window must keep the flag set since
        // then.
        Assert.Equal(1, PlayerPrefs.GetInt("bool2"));
        Play.Do("click ZhunDianWindows(Clone)/ReturnBtn");
        Play.Do("click ActivityBtn");
        // The first pay offer is back to its go-pay button.
        Assert.Equal("去充值按钮", Sprite("HuodongWindows(Clone)/Btn"));
    }

    [Fact]
    public void EscapeOpensTheQuitWindowWhichSavesTheRoleAndQuits()
    {
        MainView();
        // The 4321 is set only in memory, so the check below proves that the yes button saves the
        // role.
        Global.CurrentRole.money = 4321;
        Play.Do("key Escape");
        Play.Do("click 004_btn_yes");
        Assert.True(Application.quitRequested);
        // quitRequested is reset so later code does not see a quit. PlayerPrefs.Reload makes the
        // check read what was stored.
        Application.quitRequested = false;
        PlayerPrefs.Reload();
        Assert.Equal(4321, DataSave.Instance.GetRole().money);
    }
}
