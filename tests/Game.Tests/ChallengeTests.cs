using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Challenges between players: the others are roles that their own accounts made on the server stand-in.</summary>
public class ChallengeTests
{
    /// <summary>The other players' clients, kept across scene loads; the test also looks at the server through it.</summary>
    static GlobalMethod others;

    static T Call<T>(Action<Action<T>> call)
    {
        T answer = default(T);
        bool done = false;
        call(a => { answer = a; done = true; });
        Server.Until(() => done);
        Assert.True(done);
        return answer;
    }

    /// <summary>A first start up to the main view as "我", then the rivals make their accounts and roles. Returns
    /// the rivals, then the player.</summary>
    static Role[] Players(params string[] rivals)
    {
        StartTests.Named("我");
        User mine = Global.myUser;
        others = new GameObject("Others").AddComponent<GlobalMethod>();
        UnityEngine.Object.DontDestroyOnLoad(others);
        List<Role> roles = rivals.Select(n =>
        {
            Global.myUser = Call<User>(cb => others.createCountAuto("rival-" + Guid.NewGuid(), cb));
            return Call<Role>(cb => others.createRole(n, cb));
        }).ToList();
        Global.myUser = mine;
        roles.Add(Global.CurrentRole);
        return roles.ToArray();
    }

    /// <summary>The main view's challenge button, once the first three stages are played (it opens the lobby only
    /// then); the rivals and the role come from the server on the way.</summary>
    static void Lobby()
    {
        Global.CurrentRole.completeList["1"] = new List<int> { 1, 2, 3 };
        Global.canUpdateChallengeList = true;
        Play.Do("click btnMainviewChallenge");
        Server.Until(() => Application.loadedLevelName == "04challengeView");
        Play.Do("wait 0.5");
    }

    /// <summary>rival challenges me, as its own client would; the op is as my list holds it (State 1).</summary>
    static ChallengeOp Challenge(Role rival, Role me)
    {
        ChallengeOp op = new ChallengeOp { BeginId = rival._id, BeginName = rival.name, BeginIntegral = rival.Score, EndId = me._id, EndName = me.name, EndIntegral = me.Score, mId = rival._id, Uname = me.name, BeginTime = DateTime.Now, SenceNum = 1, State = 1 };
        Assert.Equal(1, Call<int>(cb => others.Challenge(op, cb)));
        return op;
    }

    static Role OnServer(Role role) { return Call<Role>(cb => others.LoadRoleById(role._id, cb)); }

    static string Text(string path) { return Program.Find(path).GetComponent<UILabel>().text; }

    const string Mine = "mainviewUI/PanelGo1/MUiGrids1/";

    /// <summary>A rival's row in the lobby ("&lt;place&gt;_&lt;role id&gt;").</summary>
    static string Rival(Role rival)
    {
        return "MUiGrids0/" + Program.Find("MUiGrids0").transform.Cast<Transform>().Last(t => t.name.EndsWith("_" + rival._id)).name + "/";
    }

    [Fact]
    public void ARivalIsChallengedFromTheLobbyAndTheRaceStarts()
    {
        Role[] p = Players("对手");
        Lobby();
        Assert.Equal("对手", Text(Rival(p[0]) + "MUiLabels0"));
        Assert.Equal("golden-crown", Program.Find("MUiGrids0").transform.GetChild(0).GetComponent<FirstTenManager>().MUiSprite.spriteName);
        Play.Do("click " + Rival(p[0]) + "005_btn");
        Assert.Equal("scene 06gameAnimate\n", Play.Do("click SendChallengeWindowsBtns0"));
        // The request stays open to the rival (State 1, its accept and refuse row), also once my race is in.
        for (int s = 0; s < 150 && GameObject.Find("gameStart_004_Win_challenge(Clone)/backBtnGameObject") == null; s++) Play.Do("wait 1");
        Play.Do("wait 1");
        ChallengeOp open = OnServer(p[0]).CompleteChallengeList[p[1]._id];
        Assert.Equal(1, open.State);
        Assert.True(open.BeginScore > 0);
        Assert.Equal(1, PlayerPrefs.GetInt("chanllageNum"));
        Assert.Equal("Parkour1.PK", Global.SceneName);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WithNoPowerLeftNoChallengeIsSent()
    {
        Role[] p = Players("对手");
        Lobby();
        Global.CurrentRole.power = 0;
        Play.Do("click " + Rival(p[0]) + "005_btn");
        Play.Do("click SendChallengeWindowsBtns0");
        Assert.Equal("04challengeView", Application.loadedLevelName);
        Assert.Empty(OnServer(p[0]).CompleteChallengeList);
        Assert.False(PlayerPrefs.HasKey("chanllageNum"));
        Assert.NotNull(GameObject.Find("MessageBoxGameObject"));
    }

    [Fact]
    public void ARequestAcceptedGoesToItsRace()
    {
        Role[] p = Players("甲", "乙");
        Challenge(p[0], p[2]);
        Challenge(p[1], p[2]);
        Lobby();
        Play.Do("click UiCheckboxes1");
        Assert.Equal("甲", Text(Mine + p[0]._id + "/ChallengeUiLabels0"));
        Assert.Equal("我", Text(Mine + p[0]._id + "/MyUiLabels0"));
        Assert.Equal("scene 06gameAnimate\n", Play.Do("click " + Mine + p[0]._id + "/Btns0"));
        // The first row's challenge is the one accepted, not the one of the row shown last.
        Assert.Equal(2, OnServer(p[0]).CompleteChallengeList[p[2]._id].State);
        Assert.Equal(1, OnServer(p[1]).CompleteChallengeList[p[2]._id].State);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ARequestRefusedLosesItsRow()
    {
        Role[] p = Players("甲");
        Challenge(p[0], p[1]);
        Lobby();
        Play.Do("click UiCheckboxes1");
        Play.Do("click " + Mine + p[0]._id + "/Btns1");
        Assert.Equal(0, Program.Find("MUiGrids1").transform.childCount);
        Assert.Empty(OnServer(p[0]).CompleteChallengeList);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FinishedChallengesShowTheirScoresAndEachStartsItsOwnRace()
    {
        Role[] p = Players("甲", "乙", "丙");
        ChallengeOp won = Challenge(p[0], p[3]);
        won.BeginScore = 500;
        Call<Role>(cb => others.ChallengeResult(won, cb));
        won.BeginScore = 0; won.EndScore = 900; won.mId = p[3]._id;
        Call<Role>(cb => others.ChallengeResult(won, cb));
        foreach (ChallengeOp op in new[] { Challenge(p[1], p[3]), Challenge(p[2], p[3]) })
            Call<int>(cb => others.AcceptChallenge(op, cb));
        Lobby();
        Play.Do("click UiCheckboxes1");
        Assert.Equal("900", Text(Mine + p[0]._id + "/MyUiLabels1"));
        Assert.Equal("500", Text(Mine + p[0]._id + "/ChallengeUiLabels1"));
        Assert.Equal("胜", Text(Mine + p[0]._id + "/MyUiLabels3"));
        Assert.Null(GameObject.Find(Mine + p[0]._id + "/StartBtn"));
        Assert.Equal("scene 06gameAnimate\n", Play.Do("click " + Mine + p[1]._id + "/StartBtn"));
        // The race is run and settled on the clicked row's challenge, not on the row shown last.
        Assert.Equal(p[1]._id, Global.beginChallenge.BeginId);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheRaceEndsInTheChallengeWindowIsSettledAndBackGoesToTheMainView()
    {
        Role[] p = Players("对手");
        ChallengeOp op = Challenge(p[0], p[1]);
        Call<int>(cb => others.AcceptChallenge(op, cb));
        op.BeginScore = 500;
        Call<Role>(cb => others.ChallengeResult(op, cb));
        Lobby();
        int money = Global.CurrentRole.money;
        Play.Do("click UiCheckboxes1");
        Play.Do("click " + Mine + p[0]._id + "/StartBtn");
        string win = "gameStart_004_Win_challenge(Clone)/";
        for (int s = 0; s < 150 && GameObject.Find(win + "backBtnGameObject") == null; s++) Play.Do("wait 1");
        Assert.Equal("获得金币: " + Global.playingGold, Text(win + "goldUiLabel"));
        Assert.True(Global.distance > 0 && Global.playingGold > 0);
        Play.Do("wait 1");
        // The distance when the window opened (the runner, out of time at a wall, still goes on).
        ChallengeOp settled = OnServer(p[0]).CompleteChallengeList[p[1]._id];
        Assert.Equal(4, settled.State);
        Assert.Equal("完成路程: " + settled.EndScore, Text(win + "distanceUiLabel"));
        Play.Do("click " + win + "backBtnGameObject");
        Assert.Equal("scene 03mainView\n", Play.Do("wait 3"));
        Assert.Equal(money + Global.playingGold, DataSave.Instance.GetRole().money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheOlderScreenFillsItsGridsAndOpensTheConfirmWindow()
    {
        StartTests.Named("我");
        Engine.LoadScene("004challengeInterface");
        Play.Do("wait 0.5");
        Assert.Equal(20, Program.Find("OpponentGrid").transform.childCount);
        Assert.Equal(10, Program.Find("PlayerGrid").transform.childCount);
        Assert.Equal(10, Program.Find("PlayerRequestGrid").transform.childCount);
        Play.Do("click PlayerGrid/03Item/004_Button_Challenge");
        Play.Do("click ChallengeWinSubmitBtn");
        Assert.Null(GameObject.Find("ChallengeWin"));
        Assert.NotNull(GameObject.Find("ChallengWinRoot/ChallengeSuccessWin(Clone)"));
        Play.Do("wait 2");
        Assert.Null(GameObject.Find("ChallengeSuccessWin(Clone)"));
        Play.Do("click OpponentGrid/11/btnChallenge");
        Assert.Equal("22challengeState", Program.Find("OpponentGrid/11/btnChallenge/Background").GetComponent<UISprite>().spriteName);
        Play.Do("click ChallengeWinCancelBtn");
        Assert.Null(GameObject.Find("ChallengeWin"));
        Assert.Equal("scene 03mainView\n", Play.Do("click UI_Scripts_Control/BackBtn"));
        Assert.Empty(Engine.Errors);
    }
}
