/*
 * Takes a new role through the first start to the main view. From there it checks daily quests,
 * rank rises, missions, achievements, the ranking, and the system, settings, help and feedback
 * screens. Server state is read through Ask, which turns a GlobalMethod callback into a value by
 * waiting on Server.Until. ServerRole uses Ask to reload the player's role. Quest state lives in
 * PlayerPrefs: the "task" array holds the drawn rows, "task" plus a number marks a claim, and
 * moving "taskdate" forward makes the next visit a new day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Daily quests, missions, achievements, ranking and the system screens, from a first start.</summary>
public class SystemTests
{
    static string Sprite(string path) { return Program.Find(path).GetComponent<UISprite>().spriteName; }
    static string Text(string path) { return Program.Find(path).GetComponent<UILabel>().text; }

    /// <summary>A first start to the bare main view (daily reward taken, gift box closed), sound and music on.</summary>
    static void MainView()
    {
        // Volumes and key hints start on. The settings test relies on this when it expects every
        // switch checked.
        AudioController.SetCategoryVolume("Music", 1);
        AudioController.SetCategoryVolume("Sound", 1);
        Global.showKeys = true;
        StartTests.Named("小明");
        // GetBtn takes the daily reward and BtnBackGO closes the box.
        Play.Do("click GetBtn");
        Play.Do("click BtnBackGO");
    }

    static void SystemMenu()
    {
        MainView();
        Assert.Equal("scene 015systemInterface\n", Play.Do("click btnMainSystem"));
    }

    static T Ask<T>(Action<Action<T>> call) where T : class
    {
        // The answer counts as arrived only once it is non-null, which is why T is limited to
        // classes.
        T answer = null;
        call(a => answer = a);
        Server.Until(() => answer != null);
        return answer;
    }

    static Role ServerRole()
    {
        // A GlobalMethod on a new object of its own lets the lookup run in any scene.
        GlobalMethod gm = new GameObject("ask").AddComponent<GlobalMethod>();
        return Ask<Role>(cb => gm.LoadRoleById(Global.CurrentRole._id, cb));
    }

    static int[] Shown()
    {
        // Quest rows are named "0_" followed by the row number. The active rows are parsed after
        // that two-character prefix and sorted, so "0_7" counts as 7.
        return Program.Find("Grids").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf)
            .Select(t => int.Parse(t.name.Substring(2))).OrderBy(i => i).ToArray();
    }

    [Fact]
    public void DailyQuestsAreDrawnClaimedOnceAndDrawnAgainOnANewDay()
    {
        MainView();
        // The counters as finished runs, purchases and challenges leave them in PlayerPrefs.
        PlayerPrefs.SetInt("renyifinishNum", 10);
        PlayerPrefs.SetInt("ThreeStarfinishNum", 5);
        PlayerPrefs.SetInt("buyNum", 3);
        PlayerPrefs.SetInt("chanllageNum", 1);
        Play.Do("click Tasks");
        int[] today = PlayerPrefsX.GetIntArray("task").OrderBy(i => i).ToArray();
        // Opening draws four distinct rows, stores them in the "task" array and shows exactly
        // those.
        Assert.Equal(4, today.Distinct().Count());
        Assert.Equal(today, Shown());

        // Row 9 is passed over. The first other drawn row must be claimable with the counters set
        // above.
        int row = today.First(i => i != 9);
        string btn = "Grids/0_" + row + "/challengeBtn";
        Assert.Equal("领取", Sprite(btn));
        // Rows 3 to 5 give power and the others give gold. For example, row 4 adds 5 power and row
        // 7 adds 10000 gold.
        int reward = new[] { 1000, 3000, 5000, 3, 5, 10, 5000, 10000, 20000, 3000, 3000 }[row];
        bool power = row >= 3 && row <= 5;
        int before = power ? Global.CurrentRole.power : Global.CurrentRole.money;
        Play.Do("click " + btn);
        // The second click must add nothing: the total rises by one reward only. For row 4,
        // "task5" then holds 2.
        Play.Do("click " + btn);
        Assert.Equal(before + reward, power ? Global.CurrentRole.power : Global.CurrentRole.money);
        Assert.Equal("已领取点击", Sprite(btn));
        Assert.Equal(2, PlayerPrefs.GetInt("task" + (row + 1)));
        Role saved = DataSave.Instance.GetRole();
        Assert.Equal(before + reward, power ? saved.power : saved.money);

        // Reopened the same day: the same four, the claimed one stays claimed.
        Play.Do("click btnStartBack");
        Play.Do("click Tasks");
        Assert.Equal(today, Shown());
        Assert.Equal("已领取点击", Sprite(btn));

        // A new day: counters and claims are cleared and four quests are drawn again, none finished.
        Play.Do("click btnStartBack");
        // Sets taskdate one day ahead, with % 365 + 1 turning day 365 into 1.
        PlayerPrefs.SetInt("taskdate", DateTime.Now.DayOfYear % 365 + 1);
        Play.Do("click Tasks");
        // The new day deletes claim marks and counters and draws four rows again, each showing the
        // unfinished sprite.
        Assert.False(PlayerPrefs.HasKey("task" + (row + 1)));
        Assert.False(PlayerPrefs.HasKey("renyifinishNum"));
        int[] next = Shown();
        Assert.Equal(next, PlayerPrefsX.GetIntArray("task").OrderBy(i => i).ToArray());
        Assert.All(next, i => Assert.Equal("前往", Sprite("Grids/0_" + i + "/challengeBtn")));

        // An unfinished stage or purchase quest leads to the stage start window.
        Play.Do("click Grids/0_" + next.First(i => i < 9) + "/challengeBtn");
        Assert.Null(GameObject.Find("mainViewTaskWindows(Clone)"));
        Assert.NotNull(GameObject.Find("mainViewStartWindows(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnUnfinishedChallengeQuestBeforeChallengesOpenBringsBackTheMainViewWithTheHint()
    {
        MainView();
        // The rows are fixed so that the challenge row 10 is among them, unfinished.
        PlayerPrefsX.SetIntArray("task", new[] { 0, 1, 2, 10 });
        Play.Do("click Tasks");
        Play.Do("click Grids/0_10/challengeBtn");
        Assert.Null(GameObject.Find("mainViewTaskWindows(Clone)"));
        Assert.NotNull(GameObject.Find("mainviewPanel/btnMainviewChallenge/Hand(Clone)"));
        Assert.NotNull(GameObject.Find("btnGoldAndPower"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ARankRiseIsCountedWhenThePlaceFallsAndForgottenOnANewDay()
    {
        MainView();
        // Place(n) puts the player at place n in returnRoles. An empty dictionary gives the player
        // no place.
        Dictionary<int, Role> Place(int n) { return new Dictionary<int, Role> { { n, Global.CurrentRole } }; }
        Global.returnRoles = Place(5);
        Play.Do("click Tasks");
        // From 5 the places go 6, 3, none, 3. Only the move from 6 to 3 counts as a rise, so the
        // count is 1 and 3 is stored as the ranking.
        foreach (int place in new[] { 6, 3, -1, 3 })
        {
            Play.Do("click btnStartBack");
            Global.returnRoles = place > 0 ? Place(place) : new Dictionary<int, Role>();
            Play.Do("click Tasks");
        }
        Assert.Equal(1, Global.UpPaimingNum);
        Assert.Equal(1, PlayerPrefs.GetInt("UpPaimingNum"));
        Assert.Equal(3, PlayerPrefs.GetInt("ranking"));

        Play.Do("click btnStartBack");
        // A new day clears the count both in Global and in PlayerPrefs.
        PlayerPrefs.SetInt("taskdate", DateTime.Now.DayOfYear % 365 + 1);
        Play.Do("click Tasks");
        Assert.Equal(0, Global.UpPaimingNum);
        Assert.False(PlayerPrefs.HasKey("UpPaimingNum"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AMissionsGoldAndDiamondsAreSavedOnTheServer()
    {
        SystemMenu();
        Play.Do("click MissionBtn");
        Assert.Equal("完成第一章", Text("m2/missionContent"));
        // Gold is read from the server before the claim, so the 5000 is measured against the
        // server's figure.
        int gold = ServerRole().money, diamonds = Global.CurrentRole.DiamondNum;
        Play.Do("click m2/btn");
        // The test waits until the local gold shows the 5000 before reading the server. The server
        // role must then also hold 10 more diamonds.
        Server.Until(() => Global.CurrentRole.money == gold + 5000);
        Role server = ServerRole();
        Assert.Equal(gold + 5000, server.money);
        Assert.Equal(diamonds + 10, server.DiamondNum);
        Assert.Equal(server.DiamondNum, Global.CurrentRole.DiamondNum);
        Play.Do("click backBtn");
        // backBtn leaves the mission screen, so UI_Script_Control is gone.
        Assert.Null(GameObject.Find("UI_Script_Control"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EarnedAchievementsAreMarkedAndANewOneIsRecordedOnTheServer()
    {
        MainView();
        // The next day's login reward (day two of the streak) gives the white tie and its achievement.
        PlayerPrefs.SetInt("date", DateTime.Now.DayOfYear - 1);
        Play.Restart();
        Play.Do("click GetBtn");
        Assert.True(Global.CurrentRole.achievements.ContainsKey("102011"));
        Play.Do("click btnMainSystem");
        Assert.Equal("scene 016achievementInterface\n", Play.Do("click AchievementBtn"));
        Transform grid = Program.Find("Grids").transform;
        // There is one row per table achievement. Only the earned 102011 row has its cap and mark
        // sprites enabled, and each row's label shows the table name.
        Assert.Equal(Global.Achievements.Count, grid.childCount);
        foreach (Transform row in grid)
        {
            bool earned = row.name == "102011";
            Assert.Equal(earned, row.FindChild("001_image_cap").GetComponent<UISprite>().enabled);
            Assert.Equal(earned, row.FindChild("MUiSprite").GetComponent<UISprite>().enabled);
            Assert.Equal(Global.Achievements[row.name].Name, row.FindChild("MUiLabel").GetComponent<UILabel>().text);
        }

        GlobalMethod gm = new GameObject("ask").AddComponent<GlobalMethod>();
        // Saving achievement 13101 directly must answer with its id, and the server's role must
        // then hold it.
        AchievementConfig config = new AchievementConfig { _id = "13101", AchievementId = "13101", Number = 1, RoleId = Global.CurrentRole._id };
        Assert.Equal("13101", Ask<string>(cb => gm.saveAchievement(config, cb)));
        Assert.True(ServerRole().achievements.ContainsKey("13101"));
        Assert.Equal("scene 015systemInterface\n", Play.Do("click BackBtn"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheRankingShowsTheServersBestTenAndThePlayersPlaceAndScore()
    {
        SystemMenu();
        Play.Do("click RankingListBtn");
        // The scene is waited for through Server.Until rather than read straight after the click.
        Server.Until(() => Application.loadedLevelName == "017rankingListInterface");
        GlobalMethod gm = new GameObject("ask").AddComponent<GlobalMethod>();
        Dictionary<string, Role> ten = Ask<Dictionary<string, Role>>(cb => gm.getTenRole(cb));
        // The player's place is the key of the entry holding their id in the challenge-friends
        // answer.
        int place = Ask<Dictionary<int, Role>>(cb => gm.getChallengeFriends(cb)).First(p => p.Value._id == Global.CurrentRole._id).Key;
        // Half a second lets the grid fill before its rows are counted.
        Engine.Run(0.5f);
        Transform grid = Program.Find("MUiGrid").transform;
        Assert.Equal(ten.Count, grid.childCount);
        foreach (Role r in ten.Values)
        {
            // Rows are named by two-digit ranking, so ranking 3 is row "03".
            string row = "MUiGrid/" + r.rankings.ToString("00") + "/";
            Assert.Equal(r.name, Text(row + "NameLabel"));
            Assert.Equal(r.Score.ToString(), Text(row + "ScoreLabel"));
        }
        Assert.Equal("小明", Text("Labels0"));
        Assert.Equal("当前排名: " + place, Text("Labels1"));
        Assert.Equal("当前积分: " + Global.CurrentRole.Score, Text("Labels2"));
        Assert.Equal("scene 03mainView\n", Play.Do("click BackBtn"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheSystemMenuShowsTheFiguresOpensEachScreenAndKeepsItsSwitches()
    {
        SystemMenu();
        Assert.Equal(Global.CurrentRole.money.ToString(), StartTests.Figure("GoldNum"));
        Assert.Equal(Global.CurrentRole.DiamondNum.ToString(), StartTests.Figure("DiamondStringToNumimage"));
        // Turning music and sound off sets both volumes to 0. Each screen is then opened and left,
        // and afterwards the switches must still show off.
        Play.Do("click MusicUiSprites0");
        Play.Do("click SoundUiSprites0");
        Assert.Equal(0, AudioController.GetCategoryVolume("Music"));
        Assert.Equal(0, AudioController.GetCategoryVolume("Sound"));
        foreach (string[] s in new[] { new[] { "AchievementBtn", "016achievementInterface" }, new[] { "SettingBtn", "018settingInterface" },
                                       new[] { "FeedbackBtn", "019feedbackInterface" }, new[] { "HelpBtn", "020helpInterface" } })
        {
            Assert.Equal("scene " + s[1] + "\n", Play.Do("click " + s[0]));
            Assert.Equal("scene 015systemInterface\n", Play.Do("click BackBtn"));
        }
        Assert.Equal("off_btn", Sprite("MusicUiSprites0"));
        Assert.Equal("OFF", Sprite("SoundUiSprites2"));
        Play.Do("click MusicUiSprites0");
        Assert.Equal(1, AudioController.GetCategoryVolume("Music"));
        Assert.Equal("scene 03mainView\n", Play.Do("click QuitBtn"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SettingsSwitchMusicSoundAndKeyHintsAndKeepThem()
    {
        SystemMenu();
        Play.Do("click SettingBtn");
        string[] boxes = { "musiCheckbox", "soundCheckbox", "showKeysCheckbox" };
        Assert.All(boxes, b => Assert.True(Program.Find(b).GetComponent<UICheckbox>().isChecked));
        foreach (string b in boxes) Play.Do("click " + b);
        Assert.Equal(0, AudioController.GetCategoryVolume("Music"));
        Assert.Equal(0, AudioController.GetCategoryVolume("Sound"));
        Assert.False(Global.showKeys);

        Play.Do("click BackBtn");
        Play.Do("click SettingBtn");
        // Reopening the settings shows the off state kept. Ticking sound again restores volume 1.
        Assert.All(boxes, b => Assert.False(Program.Find(b).GetComponent<UICheckbox>().isChecked));
        Play.Do("click soundCheckbox");
        Assert.Equal(1, AudioController.GetCategoryVolume("Sound"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void HelpShowsTheTablesPagesOneAtATime()
    {
        SystemMenu();
        Play.Do("click HelpBtn");
        string[] grids = { "slowTransform", "attachTransform", "buffTransform", "actionTransform" };
        for (int g = 0; g < grids.Length; g++)
            Assert.Equal(Global.Helps.Values.Where(h => h.Type == g.ToString()).Select(h => h.ID),
                         Program.Find(grids[g]).transform.Cast<Transform>().Select(t => t.name));
        Transform slow = Program.Find("slowTransform").transform;
        float cell = slow.GetComponent<UIGrid>().cellWidth;
        // LeftBtn1 moves slowTransform one cell left, and a second click leaves it at -cell.
        // RightBtn1 returns it to 0, and a 40-unit drag left moves it one cell again without
        // moving attachTransform.
        Play.Do("click LeftBtn1");
        Assert.Equal(-cell, slow.localPosition.x);
        Play.Do("click LeftBtn1");
        Assert.Equal(-cell, slow.localPosition.x);
        Play.Do("click RightBtn1");
        Assert.Equal(0, slow.localPosition.x);
        Play.Do("drag slowDrag -40 0");
        Assert.Equal(-cell, slow.localPosition.x);
        Assert.Equal(0, Program.Find("attachTransform").transform.localPosition.x);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EachFeedbackButtonReturnsToTheSystemMenu()
    {
        SystemMenu();
        foreach (string b in new[] { "BackBtn", "SubmitBtn", "CancelBtn" })
        {
            // Each of the three buttons, reached by opening feedback again each time, returns to
            // the system interface.
            Assert.Equal("scene 019feedbackInterface\n", Play.Do("click FeedbackBtn"));
            Assert.Equal("scene 015systemInterface\n", Play.Do("click " + b));
        }
        Assert.Empty(Engine.Errors);
    }
}
