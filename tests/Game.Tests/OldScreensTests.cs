/*
 * Plays the older screens by making a first start, setting the role's money and loading a scene
 * with the "load" command. The tests then check carousel scales (1.3 for the centred item, 1 for
 * the others), windows that appear and disappear, Global buffs and flags, and money after
 * purchases. Find is GameObject.Find, so a window counts as gone once it is destroyed or inactive.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The older screens. Nothing that the first scene leads to loads any of them, so each test makes a first start
/// and loads its scene with the player's command (load SCENE), then plays it with typed commands.
/// </summary>
public class OldScreensTests
{
    /// <summary>
    /// The money is set before the optional set action, so the action can change or even null the
    /// role, and both happen before the scene starts.
    /// </summary>
    public static void Open(string scene, int money = 1500, System.Action set = null)
    {
        StartTests.Named("小明");
        Global.CurrentRole.money = money;
        if (set != null) set();
        Play.Do("load " + scene);
    }

    static GameObject Find(string path) { return GameObject.Find(path); }
    static float ScaleOf(string path) { return Find(path).transform.localScale.x; }
    static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }

    [Fact]
    public void TheOldMainMenuOpensItsQuitWindowAndLeadsToTheDifficultyPicker()
    {
        // The money given to Open (4321) must show in GoldNum.
        Open("003mainInterface", 4321);
        Assert.Equal("4321", Text("GoldNum"));
        Play.Do("click QuitBtn");
        Assert.NotNull(Find("QuitWin"));
        Play.Do("click QuitWinNoBtn");
        Assert.Null(Find("QuitWin"));
        Assert.Equal("scene 011startGameInterface\n", Play.Do("click StartBtn"));
        Assert.Equal("scene 003mainInterface\n", Play.Do("click BackBtn"));
        Assert.Equal("scene 015systemInterface\n", Play.Do("click SystemBtn"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WithNoRoleTheChallengeButtonOpensTheChallengePopup()
    {
        // With no role, ChallengeBtn prints nothing, meaning no scene switch, and opens
        // ChallengeWin instead.
        Open("003mainInterface", 1500, () => Global.CurrentRole = null);
        Assert.Equal("", Play.Do("click ChallengeBtn"));
        Assert.NotNull(Find("ChallengeWin"));
        Play.Do("click ChallengeNoBtn");
        Assert.Null(Find("ChallengeWin"));
    }

    /// <summary>After a first start Global.noLevel is the tutorial's stage (99): the pause runs it.</summary>
    [Fact]
    public void TheCentredDifficultyPicksTheChapterAndTheModeTabTheRunsResultWindow()
    {
        Open("011startGameInterface");
        Play.Do("click LeftBtn");
        // LeftBtn moves Panel_Contents to x = -500. Dragging Hard 300 to the left then centres it,
        // enlarged to 1.3 within three decimals.
        Assert.Equal(-500, Find("Panel_Contents").transform.localPosition.x);
        Play.Do("click RightBtn");
        Play.Do("drag Hard -300 0");
        Assert.Equal(1.3f, ScaleOf("Hard"), 3);
        Play.Do("click UnlimitedTab");
        Assert.Equal("scene 012levelsInterface\n", Play.Do("click NextBtn"));
        // After the Unlimited tab and NextBtn, the levels scene uses chapter 3 and labels its
        // stages as "3-2" and so on.
        Assert.Equal(3, Global.levels);
        Assert.Equal("3-2", Find("Stage2").GetComponentInChildren<UILabel>().text);
        Assert.Equal("scene 013levelsLoading\n", Play.Do("click PlayBtn"));
        Play.Do("wait 2");
        // Two seconds of loading print nothing. The next second switches to the game scene.
        Assert.Equal("scene 014gameStart\n", Play.Do("wait 1"));
        Assert.Equal("XinShou", Global.SceneName);
        // At most 80 touches are made: on the right while NewTips2 or NewTips3 is shown, otherwise
        // on the left, until the unlimited result window appears.
        for (int i = 0; i < 80 && Find("gameStart_002_Win_Unlimited(Clone)") == null; i++)
            Play.Do(Find("NewTips2") != null || Find("NewTips3") != null ? "touch 900 300" : "touch 100 300");
        Assert.NotNull(Find("gameStart_002_Win_Unlimited(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("sceneInterfaceUI", "01Item", "02Item")]
    [InlineData("toolInterfaceUI", "01Item", "02Item")]
    [InlineData("secretStoreInterfaceUI", "1103", "1104")]
    [InlineData("fashionInterfaceUI", "1103", "1104")]
    public void AShopCarouselEnlargesTheCentredItemAndShrinksItAfterTheNextDrag(string scene, string first, string second)
    {
        // The second drag centres the second item at 1.3 and returns the first one to 1. BuyBtn
        // opens BuyWin and NoBtn closes it.
        Open(scene);
        Play.Do("drag " + first + " -300 0");
        Play.Do("drag " + second + " -300 0");
        Assert.Equal(1.3f, ScaleOf(second), 3);
        Assert.Equal(1f, ScaleOf(first), 3);
        Play.Do("click BuyBtn");
        Assert.NotNull(Find("BuyWin"));
        Play.Do("click NoBtn");
        Assert.Null(Find("BuyWin"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheOldOutfitShopTakesAThousandGoldOnlyWhenThereIsEnough()
    {
        // Open's default 1500 covers one buy. The first YesBtn takes 1000 and closes BuyWin. The
        // second, with only 500, takes nothing and leaves BuyWin open.
        Open("fashionInterfaceUI");
        Play.Do("click TieTab");
        Assert.NotNull(Find("TiePanel"));
        Assert.Null(Find("HatPanel"));
        Play.Do("click BuyBtn");
        Play.Do("click YesBtn");
        Assert.Equal(500, Global.CurrentRole.money);
        Assert.Null(Find("BuyWin"));
        Play.Do("click BuyBtn");
        Play.Do("click YesBtn");
        Assert.Equal(500, Global.CurrentRole.money);
        Assert.NotNull(Find("BuyWin"));
    }

    [Fact]
    public void TheOutfitWindowStepsWithTheKeysAndOffersTheCentredOutfit()
    {
        // With 800 gold, key E steps the carousel so that 101021 is centred after one second. The
        // 1200 price is more than the 800 held, so yes closes the buy window and shows the nogold
        // tip, which goes away within two seconds.
        Open("mainView_006_panel_fashion", 800);
        Play.Do("key E");
        Play.Do("wait 1");
        Assert.Equal(1.3f, ScaleOf("101021"), 2);
        Assert.Equal(1f, ScaleOf("101011"), 2);
        Play.Do("click 002_next");
        Assert.Equal("1200", Text("006_label_gold"));
        Assert.Equal("金币 +2", Text("007_label_buff"));
        Play.Do("click 004_btn_yes");
        Assert.Null(Find("005_windows_buy"));
        Assert.Equal("nogold", Find("nogoldTip(Clone)/Tips").GetComponent<UISprite>().spriteName);
        Play.Do("wait 2");
        Assert.Null(Find("nogoldTip(Clone)"));
        Play.Do("click 001_back");
        // The back button puts the shop window under Contents and removes this panel.
        Assert.NotNull(Find("Contents/mainViewShopWindows(Clone)"));
        Assert.Null(Find("mainView_006_panel_fashion"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnOwnedOutfitIsNotOfferedAgain()
    {
        Open("mainView_006_panel_fashion");
        // With entity "10101" in the role, 002_next must open no buy window.
        Global.CurrentRole.Entitys.Add("10101", "1");
        Play.Do("click 002_next");
        Assert.Null(Find("005_windows_buy"));
    }

    [Fact]
    public void TheChosenOutfitSetsItsBuffsAndTheOneItReplacesLosesThem()
    {
        Open("mainView_006_panel_fashion");
        // Choosing the hat 101021 sets a gold buff of 2 and isHat. Choosing the tie 102011 clears
        // both, sets a slow buff of 10 and isTie, and makes 102011 the EntityId.
        Play.Do("click 101021/003_checkbox");
        Assert.Equal(2, Global.goldBuff);
        Assert.True(Global.isHat);
        Play.Do("click 002_checkboxs/002_tie");
        Play.Do("click 102011/003_checkbox");
        Assert.Equal(0, Global.goldBuff);
        Assert.False(Global.isHat);
        Assert.Equal(10, Global.slowBuff);
        Assert.True(Global.isTie);
        Assert.Equal(102011, Global.EntityId);
    }

    [Theory]
    [InlineData("mainView_007_panel_scene", "btnSceneBack")]
    [InlineData("mainView_009_panel_store", "001_back")]
    public void AnOldWindowsBackButtonPutsTheShopWindowInItsPlace(string window, string back)
    {
        // Each window's back button must put the shop window under Contents and remove the window
        // itself.
        Open(window);
        Play.Do("click " + back);
        Assert.NotNull(Find("Contents/mainViewShopWindows(Clone)"));
        Assert.Null(Find(window));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheToolButtonBuysItsItemOnceForTenGold()
    {
        Open("xiaofeiButton");
        // This scene sets the money to 100 itself, overriding Open's 1500. Two clicks must cost 10
        // only once and record entity "1001" as "0".
        Assert.Equal(100, Global.CurrentRole.money);
        Play.Do("click xiaofeiButton");
        Play.Do("click xiaofeiButton");
        Assert.Equal(90, Global.CurrentRole.money);
        Assert.Equal("0", Global.CurrentRole.Entitys["1001"]);
    }

    /// <summary>The HUD adds the stage of Global.noLevel (the tutorial after a first start).</summary>
    [Fact]
    public void ThePrototypeHudPausesShowsTheTimeLeftAndTheCompletionWindow()
    {
        // Global.timer is set to 176 before the scene loads, and the timer bar must start at 0.5.
        Open("playingInterfaceUI", 1500, () => Global.timer = 176);
        Assert.NotNull(Find("XinShou"));
        Assert.Equal(0.5f, Find("010_Progress Bar_Timer").GetComponent<UISlider>().sliderValue);
        Play.Do("click StopBtn");
        // StopBtn pauses with timeScale 0 and the continue button restores 1. Key E brings up
        // CompleteWin, which pauses again, and its next button loads 03mainView.
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("StopWin"));
        Play.Do("click StopContinueBtn");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("StopWin"));
        Play.Do("key E");
        Assert.NotNull(Find("CompleteWin"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("scene 03mainView\n", Play.Do("click CompleteNextBtn"));
    }

    [Fact]
    public void TheLoginFormTakesAnAccountNameOfTwoToTenCharacters()
    {
        Open("Load");
        // Names of 1 and 11 characters must each raise ErrorButton, which closes when clicked. A
        // 10-character name is accepted, and FastLoadBtn then prints nothing and shows no error.
        foreach (string name in new[] { "a", "abcdefghijk" })
        {
            Play.Do("type CountInput " + name);
            Play.Do("click LoginBtn");
            Assert.NotNull(Find("ErrorButton(Clone)"));
            Play.Do("click ErrorButton(Clone)");
            Assert.Null(Find("ErrorButton(Clone)"));
        }
        Play.Do("type CountInput abcdefghij");
        Play.Do("click LoginBtn");
        Assert.Equal("", Play.Do("click FastLoadBtn"));
        Assert.Null(Find("ErrorButton(Clone)"));
        Assert.Empty(Engine.Errors);
    }
}
