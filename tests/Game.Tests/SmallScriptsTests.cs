/*
 * Opens each small script's scene, or starts the game, and checks the one effect the script shows.
 * These effects are scene changes, role lists, sound, fades, sprite swaps, scaling, spring steps,
 * a socket packet and a timed popup. Time is advanced with a "wait" step or Engine.Run before
 * positions, sprites or alpha are read.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The small scripts, each in the scene that holds it (its own scene when nothing loads one).</summary>
public class SmallScriptsTests
{
    static GameObject Find(string path) { return GameObject.Find(path); }

    [Fact]
    public void TheLoginFormsRoleButtonOpensRoleCreationWhichAddsTheTypedRole()
    {
        OldScreensTests.Open("Load");
        // The account name set here becomes the new role's owner. Emptying RoleList first makes
        // the created role its only entry.
        Global.myUser = new User { name = "acc" };
        Global.RoleList.Clear();
        Assert.Equal("scene CreateRole\n", Play.Do("click CreateRoleBtn"));
        Play.Do("type NameInput 小明");
        Play.Do("type ScoreInput 321");
        Play.Do("click CreateBtn");
        Role role = Assert.Single(Global.RoleList);
        Assert.Equal("小明", role.name);
        Assert.Equal(321, role.Score);
        Assert.Equal("acc", role.owner);
        // After creation the input label is empty again.
        Assert.Equal("", Find("InputLabel").GetComponent<UILabel>().text);
    }

    [Fact]
    public void TheLoginFormsScoreButtonOpensTheScoreListFilledWithOfflineRoles()
    {
        OldScreensTests.Open("Load");
        // Both tables are emptied first, so the counts below come only from opening the score
        // list.
        Global.TenRoles.Clear();
        Global.returnRoles.Clear();
        Assert.Equal("scene ScoreList\n", Play.Do("click ScoreListBtn"));
        Assert.Equal(10, Global.TenRoles.Count);
        Assert.Equal(200000, Global.TenRoles["01"].Score);
        Assert.Equal(20, Global.returnRoles.Count);
        Assert.Equal("21", Global.CurrentRole._id);
        Assert.Equal(3, Global.CurrentRole.ChallengeList.Count);
        Assert.Equal(2, Global.CurrentRole.AcceptedChallengeList.Count);
    }

    [Fact]
    public void TheMusicKeysPlayAndPauseTheSound()
    {
        Play.Start();
        // Pausing everything first means the U key is what starts "V1.1". K then pauses it.
        AudioController.PauseAll(0);
        Play.Do("key U");
        Assert.True(AudioController.IsPlaying("V1.1"));
        Play.Do("key K");
        Assert.False(AudioController.IsPlaying("V1.1"));
    }

    [Fact]
    public void TtsPlaysItsAnimationAtStart()
    {
        OldScreensTests.Open("tts");
        Assert.NotNull(Find("AnimationList1"));
        Assert.Null(Find("AnimationList0"));
    }

    [Fact]
    public void ColorTestFadesTheSkeletonOutInASecond()
    {
        OldScreensTests.Open("colorTest");
        SkeletonAnimation skeleton = Find("colorTest").GetComponent<SkeletonAnimation>();
        // Just after opening, the fade is under way with alpha strictly between 0 and 1. After a
        // second of waiting it is exactly 0.
        Assert.InRange(skeleton.skeleton.a, 0.01f, 0.99f);
        Play.Do("wait 1");
        Assert.Equal(0f, skeleton.skeleton.a);
    }

    [Fact]
    public void TestAReportsThatTheAndroidClassCannotBeMade()
    {
        OldScreensTests.Open("testA");
        Assert.Equal("you are error!", Find("mTest").GetComponent<UILabel>().text);
    }

    [Fact]
    public void NewTestSendsItsPacketToTheSocketServer()
    {
        Server.Start();
        // GAME_SOCKET is set before the scene opens and points at the local host, one port above
        // Server.Port.
        Environment.SetEnvironmentVariable("GAME_SOCKET", "127.0.0.1:" + (Server.Port + 1));
        OldScreensTests.Open("NewTest");
        string line = null;
        // Lines are taken from Server.Output, each wait lasting up to 5000 ms, until one starts
        // with "socket:". A timeout ends the loop, and the line left behind fails the comparison.
        while (Server.Output.TryTake(out line, 5000) && !line.StartsWith("socket:")) { }
        Assert.Equal("socket: 7 1 1001 123456", line);
    }

    [Fact]
    public void TheTimerBarTurnsYellowAndThenRed()
    {
        OldScreensTests.Open("timerControl");
        UISlider bar = Find("005_Progress Bar_timer").GetComponent<UISlider>();
        UISprite sprite = bar.foreground.GetComponent<UISprite>();
        // Each value is followed by a short wait so the script can react. 0.4 and 0.25 give yellow
        // and 0.2 gives red, so red begins below 0.25 and at or above 0.2.
        bar.sliderValue = 0.4f;
        Play.Do("wait 0.1");
        Assert.Equal("yellow", sprite.spriteName);
        bar.sliderValue = 0.25f;
        Play.Do("wait 0.1");
        Assert.Equal("yellow", sprite.spriteName);
        bar.sliderValue = 0.2f;
        Play.Do("wait 0.1");
        Assert.Equal("red", sprite.spriteName);
    }

    [Fact]
    public void TheRunsClockTurnsRedWithTenSecondsLeft()
    {
        Fresh.Start();
        Build.Register();
        Global.CurrentRole = new Role();
        // A role, the first level name, level and style 0 and a timer of 88 are set before the
        // scene loads.
        Global.SceneName = Global.strLevels[0];
        Global.noLevel = Global.gameStyle = 0;
        Global.timer = 88;
        Engine.LoadScene("014gameStart");
        Engine.Frame();
        UISprite clock = Find("UI_Script_Control/Timer").GetComponent<UISprite>();
        Assert.Equal("calculagraph", clock.spriteName);
        // Dropping Barrierproperties.time to 10 swaps the clock to its red sprite within 0.2
        // seconds.
        GameObject.Find("Barrierproperties").GetComponent<Barrierproperties>().time = 10;
        Engine.Run(0.2f);
        Assert.Equal("calculagraph_red", clock.spriteName);
    }

    [Fact]
    public void ANumberOfMoreThanFiveDigitsIsShrunk()
    {
        OldScreensTests.Open("timeNumControl");
        GameObject row = Find("TimeNum");
        // Six digits shrink the row to 0.8 scale, and five digits bring it back to 1.
        row.GetComponent<StringToNumimage>().SetNumToImage("123456");
        Play.Do("wait 0.1");
        Assert.Equal(0.8f, row.transform.localScale.x);
        row.GetComponent<StringToNumimage>().SetNumToImage("12345");
        Play.Do("wait 0.1");
        Assert.Equal(1f, row.transform.localScale.x);
    }

    [Fact]
    public void TheSlowMotionOverlayFadesOutOverTwoSeconds()
    {
        OldScreensTests.Open("slowCamera");
        UISprite overlay = Find("slowCamera").GetComponent<UISprite>();
        Assert.Equal(-20f, overlay.transform.localPosition.z);
        Assert.InRange(overlay.alpha, 0.7f, 0.8f);
        Play.Do("wait 1");
        Assert.Equal(0f, overlay.alpha, 1);
    }

    [Fact]
    public void TheArrowMovesDownToItsPlaceFromTwentyAbove()
    {
        OldScreensTests.Open("ArrowsManager");
        Transform arrow = Find("Arrow").transform;
        // Right after opening, the arrow is still above its place, between 105 and 115. After a
        // second it rests at 100.
        Assert.InRange(arrow.localPosition.y, 105f, 115f);
        Play.Do("wait 1");
        Assert.Equal(100f, arrow.localPosition.y);
    }

    [Fact]
    public void ADragStepsTheSpringPanelBy280WithinItsTwoSteps()
    {
        OldScreensTests.Open("DragControl");
        SpringPanel spring = Find("Panel").GetComponent<SpringPanel>();
        // Each leftward drag moves the spring target 280 further left but never past -560, so the
        // third drag leaves it there. A rightward drag brings it back to -280.
        foreach (int step in new[] { -280, -560, -560 })
        {
            Play.Do("drag DragArea -50 0");
            Assert.Equal(step, spring.target.x);
        }
        Play.Do("drag DragArea 50 0");
        Play.Do("wait 1");
        Assert.Equal(-280f, Find("Panel").transform.localPosition.x, 1);
    }

    [Fact]
    public void TheMainPanelShowsItsTipOnTheFirstVisit()
    {
        OldScreensTests.Open("panel_mainview");
        Assert.NotNull(Find("TipGameObject"));
        // Opening again with LoadOnce set to 1 leaves the tip out.
        OldScreensTests.Open("panel_mainview", 1500, () => Global.LoadOnce = 1);
        Assert.Null(Find("TipGameObject"));
    }

    [Fact]
    public void AChallengeFromTheOldMenuOpensTheConfirmationAndItsSuccessPopupGoesAfterTwoSeconds()
    {
        OldScreensTests.Open("003mainInterface");
        Assert.Equal("scene 004challengeInterface\n", Play.Do("click ChallengeBtn"));
        Play.Do("click 11/btnChallenge");
        Assert.NotNull(Find("ChallengeWin"));
        // The popup created on submit is still there after half a second and gone after a full
        // second.
        Play.Do("click ChallengeWinSubmitBtn");
        Assert.NotNull(Find("ChallengeSuccessWin(Clone)"));
        Play.Do("wait 0.5");
        Assert.NotNull(Find("ChallengeSuccessWin(Clone)"));
        Play.Do("wait 0.5");
        Assert.Null(Find("ChallengeSuccessWin(Clone)"));
    }
}
