using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Playing a level: stage choice, power-ups, intro, the run, pause, revive and the result windows.</summary>
public class LevelTests
{
    static string Message() { GameObject g = GameObject.Find("MessageBoxUiSprite"); return g == null ? null : g.GetComponent<UISprite>().spriteName; }
    static GameObject Ren { get { return GameObject.Find("Ren"); } }

    /// <summary>A later start at the main view, the tutorial passed (the tables and the role are loaded).</summary>
    static void MainView()
    {
        StartTests.Named("跑者");
        PlayerPrefs.SetInt("firstloading", 1);
        Play.Restart();
    }

    /// <summary>The main view's path to the power-ups of stage 1-1.</summary>
    static void ToPowerUps()
    {
        MainView();
        Play.Do("click btnMainViewStart");
        Play.Do("click ControlsGameObjects1");
        Assert.Equal("scene 005buyAction\n", Play.Do("click nextBtnGameObject"));
    }

    /// <summary>Global as the stage picker sets it for the stage (the first test takes that path).</summary>
    static void Stage(string id)
    {
        UiCustom c = Global.Customs[id];
        Global.levels = c.Level;
        Global.noLevel = int.Parse(c.Customs);
        Global.customId = id;
        Global.SceneName = c.SceneName;
        Global.LevelName = c.Name;
    }

    /// <summary>The run of a stage as the intro leaves it, with the level's time limit (seconds), from its
    /// first frame.</summary>
    static Parkour Run(string id, float time = 88)
    {
        MainView();
        Stage(id);
        Engine.LoadScene("014gameStart");
        Server.Until(() => GameObject.Find("Barrierproperties") != null);
        GameObject.Find("Barrierproperties").GetComponent<Barrierproperties>().time = time;
        Engine.Frame();
        return Parkour.Init;
    }

    /// <summary>Frames until the run is over and its window is open.</summary>
    static void Over()
    {
        Until(() => Global.isOver != 0);
        Play.Do("wait 0.5");
    }

    static void Until(System.Func<bool> done)
    {
        for (int i = 0; i < 3000 && !done(); i++) Engine.Frame();
        Assert.True(done());
    }

    [Fact]
    public void AnOpenStageGoesOnToThePowerUpsALockedOneOrNoPowerShowsItsMessage()
    {
        MainView();
        Play.Do("click btnMainViewStart");
        Play.Do("click ControlsGameObjects2");
        Play.Do("click ControlsGameObjects1");
        Assert.Equal("2", Message());
        Play.Do("wait 1");
        Play.Do("click ControlsGameObjects0");
        Play.Do("click ControlsGameObjects1");
        // The tutorial passed, nothing else: the picker shows 1-1; 1-2, to its right, is locked.
        Play.Do("click RightGameObject");
        Play.Do("click nextBtnGameObject");
        Assert.Equal("3", Message());
        Play.Do("wait 1");
        Play.Do("click LeftBtnGameObject");
        Global.CurrentRole.power = 0;
        Play.Do("click nextBtnGameObject");
        Assert.Equal("4", Message());
        Global.CurrentRole.power = 1;
        Assert.Equal("scene 005buyAction\n", Play.Do("click nextBtnGameObject"));
        Assert.Equal(new object[] { "Parkour1.1", 0, "11101", 1 }, new object[] { Global.SceneName, Global.noLevel, Global.customId, Global.levels });
        Assert.Empty(Engine.Errors);
    }

    /// <summary>Pack 2 bought, the picker moves to chapter 2, which loads its bundle before its stages open.</summary>
    [Fact]
    public void TwoTapsOnAnOpenChapterWhileItLoadsOpenItsStagesOnce()
    {
        MainView();
        Play.Do("click Scenes");
        Play.Do("click 2/btn_buy");
        Play.Do("click YesNObjects0");
        Play.Do("click btnStartBack");
        Play.Do("click btnMainViewStart");
        Play.Do("wait 1");
        UICamera.Click(GameObject.Find("ControlsGameObjects1"));
        UICamera.Click(GameObject.Find("ControlsGameObjects1"));
        Engine.Run(0.5f);
        Transform contents = GameObject.Find("Contents").transform;
        Assert.Equal(1, Enumerable.Range(0, contents.childCount).Count(i => contents.GetChild(i).name == "mainViewStartLevelsWindows(Clone)"));
        Assert.Equal(2, Global.levels);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PowerUpsCountTheirPriceAgainstGoldAndBuyAndStartTakesTheGoldAndOnePower()
    {
        ToPowerUps();
        Assert.Equal("scene 03mainView\n", Play.Do("click BackBtnGameObject"));
        Play.Do("click btnMainViewStart");
        Play.Do("click ControlsGameObjects1");
        Play.Do("click nextBtnGameObject");

        // The first action (a01, 100) comes selected; a02 (100) adds to it.
        Assert.Equal("100", StartTests.Figure("CostGoldposition"));
        Global.CurrentRole.money = 150;
        Play.Do("click a02/actionIcon");
        Assert.Equal("8", Message());
        Global.CurrentRole.money = 5000;
        Play.Do("click a02/actionIcon");
        Assert.Equal("200", StartTests.Figure("CostGoldposition"));
        Assert.Equal("4800", StartTests.Figure("GoldNum"));

        Play.Do("click buyNstartBtnGameObject");
        Play.Do("wait 0.5");
        Assert.Equal("06gameAnimate", Application.loadedLevelName);
        Assert.Equal(4800, Global.CurrentRole.money);
        Assert.Equal(14, Global.CurrentRole.power);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void UncheckingAToolResetsItsOwnBuff()
    {
        ToPowerUps();
        Play.Do("click 101011/Checkbox");
        Play.Do("click 102011/Checkbox");
        Play.Do("click 101011/Checkbox");
        Assert.Equal(0, Global.goldBuff);
        Assert.Equal(10, Global.slowBuff);
    }

    [Fact]
    public void TheIntroPlaysOnToTheRunOrIsSkipped()
    {
        MainView();
        Stage("11101");
        Engine.LoadScene("06gameAnimate");
        Assert.Equal("scene 014gameStart\n", Play.Do("wait 1.5"));
        Engine.LoadScene("06gameAnimate");
        Assert.Equal("scene 014gameStart\n", Play.Do("click btn_skin"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheRunnerJumpsMovesAndIsHitCoinsAndHealthCountAndTheTimeRunsDown()
    {
        Parkour p = Run("11201");
        Until(() => Ren.rigidbody.velocity.x > 0);
        // The first coin lies at the start.
        Assert.Equal(5 + p.MoneyBonus, p.Money);

        Play.Do("touch 100 300");
        Assert.True(p.leap_Play && Ren.transform.position.y > -10);

        // The driver (SiJi) hits the runner unless it does its move over his car.
        Until(() => p.life == 2);
        Assert.Null(GameObject.Find("Lifes2"));
        GameObject health = new GameObject("TiLi");
        health.transform.position = Ren.transform.position + new Vector3(60, 0, 0);
        health.AddComponent<TiLi>();
        Play.Do("wait 1");
        Assert.Equal(3, p.life);
        Assert.NotNull(GameObject.Find("Lifes2"));
        Assert.Equal(p.Money.ToString(), StartTests.Figure("Gold"));
        Assert.InRange(Global.timer, 70, 86);

        Until(() => p.DongZuo_ready == "KuaLan");
        Play.Do("touch 900 300");
        Assert.Equal("KuaLan", p.TeShuDongZuo_Play);
        Assert.Equal(1, p.tesu_num);

        Over();
        Assert.Equal(1, Global.isOver);
        Assert.InRange(Ren.transform.position.x, -2230, -2170);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ANumberedMoveTriggerReadiesItsMove()
    {
        Parkour p = Run("11101");
        GameObject.Find("ZhangAi/KuaLan").name = "KuaLan3";
        Until(() => p.DongZuo_ready != null);
        Play.Do("touch 900 300");
        Assert.Equal("KuaLan", p.TeShuDongZuo_Play);
        Assert.Equal(1, p.tesu_num);
    }

    [Fact]
    public void TheSomersaultStaysOnTheGroundAndTheRunGoesOnToTheFinish()
    {
        Parkour p = Run("11102");
        Until(() => p.DongZuo_ready == "KongFan");
        Play.Do("touch 900 300");
        Assert.Equal("KongFan", p.TeShuDongZuo_Play);
        // Its strong downward push holds the runner on the ground (top -20, feet 10 below its centre).
        float low = 0;
        Until(() => { low = System.Math.Min(low, Ren.transform.position.y); return p.TeShuDongZuo_Play == null; });
        Assert.InRange(low, -10.5f, -9.5f);
        Assert.Equal(3, p.life);
        Over();
        Assert.Equal(1, Global.isOver);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PauseThenContinueQuitQuestionAndRestart()
    {
        Run("11201");
        Until(() => Ren.rigidbody.velocity.x > 0);
        Play.Do("click 001_Btn_Stop");
        Assert.Equal(0, Time.timeScale);
        float x = Ren.transform.position.x;
        Play.Do("wait 1");
        Assert.Equal(x, Ren.transform.position.x);
        Play.Do("click continueBtnGameObject");
        Assert.Equal(1.25f, Time.timeScale);
        Assert.Null(GameObject.Find("gameStart_001_Win_Stop(Clone)"));

        Play.Do("click 001_Btn_Stop");
        Play.Do("click backBtnGameObject");
        Play.Do("click noBtnGameObject");
        Assert.Equal(1.25f, Time.timeScale);
        Play.Do("click 001_Btn_Stop");
        Play.Do("click backBtnGameObject");
        Play.Do("click yesBtnGameObject");
        Assert.True(Application.quitRequested);
        Application.quitRequested = false;

        Play.Do("click 001_Btn_Stop");
        Assert.Equal("scene 005buyAction\n", Play.Do("click returnBtnGameObject"));
        Assert.Equal(1.25f, Time.timeScale);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OutOfTimeThePaidReviveGoesUnpaidToTheFailedWindowWhichPaysHalfTheGold()
    {
        Run("11201", 4);
        Over();
        Assert.Equal(-1, Global.isOver);
        Play.Do("click yesBtnGameObject");
        Assert.Equal("Resurgence", PaySdk.Orders.Last());
        Assert.NotNull(GameObject.Find("gameStart_003_Win_NoComplete(Clone)"));
        Assert.Null(GameObject.Find("gameStart_002_Win_Resurgence(Clone)"));
        // The runner goes on behind the window (its coins count too).
        int gold = Global.playingGold, money = Global.CurrentRole.money;
        Assert.True(gold > 0);
        Assert.Equal("scene 03mainView\n", Play.Do("click backBtnGameObject"));
        Assert.Equal(money + gold / 2, Global.CurrentRole.money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OutOfLivesNoGoesToTheFailedWindow()
    {
        Parkour p = Run("11201");
        p.life = 1;
        Global.ActionCompleteNum = 1; // an earlier passed run's moves
        Over();
        Assert.Equal(0, p.life);
        Play.Do("click NoBtnGameObject");
        Assert.NotNull(GameObject.Find("gameStart_003_Win_NoComplete(Clone)"));
        Assert.Equal(p.tesu_num.ToString(), GameObject.Find("actionLabel").GetComponent<UILabel>().text);
        Assert.Equal("scene 005buyAction\n", Play.Do("click returnBtnGameObject"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StageClearShowsStarsAndGoldSavesTheStageOpensTheChestsAndGoesOnToTheNextStage()
    {
        Run("11201");
        int money = Global.CurrentRole.money;
        Over();
        Play.Do("wait 1.5");
        // One life lost to the driver, no move done, coins short: one star.
        Assert.Equal(1, Global.starNum);
        Assert.Equal(new[] { "star", "star_grey", "star_grey" }, new[] { "001_one", "002_tow", "003_three" }.Select(s => Program.Find(s).GetComponent<UISprite>().spriteName));
        Assert.Equal(Global.playingGold.ToString(), StartTests.Figure("gameStart_001_Win_Scoring(Clone)/GoldNum"));
        Assert.Equal(money + Global.playingGold, Global.CurrentRole.money);
        Assert.Contains(3, Global.CurrentRole.completeList["2"]);
        Assert.Equal(1, Global.CurrentRole.starNum["11201"]);

        // A share shows the loading until the share SDK answers (sent here as it would); then it can share again.
        Play.Do("click ShareBtnGameObject");
        Play.Do("wait 0.5");
        Assert.NotNull(GameObject.Find("gameStart_001_Win_Scoring(Clone)/Loading(Clone)"));
        GameObject.Find("Main Camera2").SendMessage("SinaWeiboCallback", "0");
        Play.Do("wait 0.1");
        Assert.Null(GameObject.Find("gameStart_001_Win_Scoring(Clone)/Loading(Clone)"));
        Play.Do("click ShareBtnGameObject");
        Play.Do("wait 0.5");
        Assert.True(GameObject.Find("gameStart_001_Win_Scoring(Clone)/Loading(Clone)") != null, "a second share shows the loading");

        // The chest picked up on the way.
        Assert.Equal(1, Global.BoxNum);
        int power = Global.CurrentRole.power;
        money = Global.CurrentRole.money;
        Play.Do("click BaoXiangBtn");
        // The back button while the chest pays, the chests opened again and two clicks: no chest
        // pays twice.
        Play.Do("click Btn_Back");
        Play.Do("click BoxBtn");
        Play.Do("click BaoXiangBtn");
        Play.Do("click BaoXiangBtn");
        Play.Do("wait 1");
        Assert.Equal(1, GameObject.Find("BoxGrid").transform.childCount);
        Assert.True(Global.CurrentRole.money > money || Global.CurrentRole.power > power);
        Assert.Equal(0, Global.BoxNum);

        Assert.Equal("scene 005buyAction\n", Play.Do("click NextBtnGameObject"));
        Assert.Equal(new object[] { "Parkour2.4", 4, "11202" }, new object[] { Global.SceneName, Global.noLevel, Global.customId });
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AllTheCoinsOfTheLevelEarnTheCoinStar()
    {
        Parkour p = Run("11201");
        Until(() => p.life < p.life_Max);
        p.Money = (5 + p.MoneyBonus) * GameObject.Find("Barrierproperties").GetComponent<Barrierproperties>().JinBi_Num;
        Until(() => Global.isOver != 0);
        Assert.Equal(2, Global.starNum);
    }

    [Fact]
    public void EachStageReachesItsFinishOnTheRightInput()
    {
        // The right input: the move at each prompt, a jump before each wall or pit, and the jump that
        // the side-step lesson of stage 2-2 (XinShou1) asks for. The boss stage 4-1 starts with one life:
        // its health pickup gives back the life that its NPC takes.
        bool lesson = false;
        for (int i = 0; i < 15; i++)
        {
            Parkour p = Run("11" + (i / 3 + 1) + "0" + (i % 3 + 1));
            Until(() =>
            {
                float x = Ren.transform.position.x;
                bool tip = GameObject.Find("NewTips5") != null;
                lesson |= tip;
                if (p.DongZuo_ready != null) Play.Do("touch 900 300");
                else if (tip || GameObject.Find("ZhangAi").transform.Cast<Transform>()
                    .Any(t => (t.name == "Qiang" || t.name == "Keng") && t.position.x - x > 40 && t.position.x - x < 60)) Play.Do("touch 100 300");
                return Global.isOver != 0;
            });
            Assert.Equal(1, Global.isOver);
            // Next from a chapter's middle stage goes on to its last stage, in the same chapter.
            if (i % 3 == 1)
            {
                Play.Do("wait 0.5");
                Play.Do("click NextBtnGameObject");
                Assert.Equal(i / 3 + 1, Global.levels);
            }
        }
        Assert.True(lesson);
        // The health pickup of the last stage gives back the life that its NPC took.
        Assert.Equal(3, Parkour.Init.life);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheTutorialPausesAtItsTipsAndGoesOnAtTheRightTouch()
    {
        // As the stage picker leaves Global for the tutorial stage (customs 99).
        MainView();
        Stage("11100");
        Engine.LoadScene("014gameStart");
        Until(() => GameObject.Find("NewTips0") != null);
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameObject.Find("001_Btn_Stop").collider.enabled);
        Play.Do("touch 100 300");
        Assert.Null(GameObject.Find("NewTips0"));
        Assert.Equal(1.25f, Time.timeScale);

        Until(() => GameObject.Find("NewTips1") != null);
        Play.Do("touch 900 300");
        Assert.Equal(0, Time.timeScale);
        Play.Do("touch 100 300");
        Assert.Null(GameObject.Find("NewTips1"));
        Assert.True(Parkour.Init.leap_Play);
        Assert.True(GameObject.Find("001_Btn_Stop").collider.enabled);

        Until(() => GameObject.Find("NewTips2") != null);
        Play.Do("touch 900 300");
        Assert.Equal("KongFan", Parkour.Init.TeShuDongZuo_Play);
        // The jump from the step before the finish falls from above y 20, where the umbrella opens.
        Until(() => GameObject.Find("NewTips1") != null);
        Play.Do("touch 100 300");
        Until(() => GameObject.Find("NewTips3") != null);
        Play.Do("touch 900 300");
        Assert.True(Parkour.Init.kaisan_Play);

        // Passed, the tutorial is no chapter stage, and Next offers stage 1-1's power-ups.
        Over();
        Assert.False(Global.CurrentRole.completeList.ContainsKey("1"));
        Assert.Equal("scene 005buyAction\n", Play.Do("click NextBtnGameObject"));
        Assert.Equal("11101", Global.customId);
        Assert.Null(GameObject.Find("a03"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EndlessAndMixRunsShowThisRunsFiguresAndTheirRecordsAndNextRunsTheNextStage()
    {
        Run("11201", 4);
        Global.gameStyle = 2;
        Over();
        Assert.Equal(Global.unlimitedMeter.ToString("F0") + " m", Program.Find("002_Now/001_Meter").GetComponent<UILabel>().text);
        Assert.Equal(Global.CurrentRole.maxMeter + " m", Program.Find("001_Top/001_Meter").GetComponent<UILabel>().text);
        Assert.Equal(Global.CurrentRole.maxGold, Program.Find("002_Now/002_Gold").GetComponent<UILabel>().text);

        // Replayed in the mix mode with one move, to the finish.
        Global.gameStyle = 3;
        Play.Do("click 003_Btn_Return");
        Assert.Equal(0, Global.isOver);
        Until(() => Parkour.Init != null && Parkour.Init.DongZuo_ready == "KuaLan");
        Play.Do("touch 900 300");
        Over();
        Assert.NotNull(GameObject.Find("gameStart_003_Win_Mix(Clone)"));
        Assert.Equal(Global.distance.ToString("F0") + " m", Program.Find("001_Top/001_Meter").GetComponent<UILabel>().text);
        Assert.Equal("1", Program.Find("002_Now/003_Action").GetComponent<UILabel>().text);
        Assert.InRange(int.Parse(Program.Find("002_Now/004_Time").GetComponent<UILabel>().text), 10, 88);

        // Next runs stage 2-2, the fifth.
        Play.Do("click 004_Btn_Next");
        Server.Until(() => GameObject.Find("Barrierproperties") != null);
        Assert.Equal(5, GameObject.Find("Barrierproperties").GetComponent<Barrierproperties>().level_num);
        Assert.Empty(Engine.Errors);
    }
}
