using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Server calls through GlobalMethod and ConvertHelper against the game server stand-in.</summary>
public class GlobalMethodTests
{
    static GlobalMethod Start()
    {
        Fresh.Start();
        Server.Start();
        WindowConstans.windowList.Clear();
        return new GameObject("Main Camera2").AddComponent<GlobalMethod>();
    }

    static T Call<T>(System.Action<System.Action<T>> call) where T : class
    {
        T answer = null;
        call(a => answer = a);
        Server.Until(() => answer != null);
        Assert.NotNull(answer);
        return answer;
    }

    static Role NewRole(GlobalMethod gm, string account, string name)
    {
        Global.myUser = Call<User>(cb => gm.createCountAuto(account, cb));
        return Call<Role>(cb => gm.createRole(name, cb));
    }

    [Fact]
    public void AnAccountAndItsRoleAreCreatedAndTheRoleLoadsAgain()
    {
        GlobalMethod gm = Start();
        Role role = NewRole(gm, "acc-" + System.Guid.NewGuid(), "小红");
        Assert.False(string.IsNullOrEmpty(role._id));
        User user = Call<User>(cb => gm.createCountAuto(Global.myUser.name, cb));
        Assert.Equal(role._id, user.RoleList["1"]);

        Role loaded = Call<Role>(cb => gm.LoadRoleById(role._id, cb));
        Assert.Equal("小红", loaded.name);
        Assert.Equal(5000, loaded.money);
    }

    [Fact]
    public void SavedGoldComesBackInTheRole()
    {
        GlobalMethod gm = Start();
        Role role = NewRole(gm, "gold-" + System.Guid.NewGuid(), "金");
        Role saved = Call<Role>(cb => gm.SaveGold(new SaveGoldConfig { RoleId = role._id, Num = 12345 }, cb));
        Assert.Equal(12345, saved.money);
        Assert.Equal(12345, Call<Role>(cb => gm.LoadRoleById(role._id, cb)).money);
    }

    [Fact]
    public void TheTenRolesComeBestFirst()
    {
        GlobalMethod gm = Start();
        for (int i = 0; i < 12; i++)
        {
            Role r = NewRole(gm, "rank-" + System.Guid.NewGuid(), "r" + i);
            r.Score = 40000 + i * 7;
            Call<string>(cb => gm.SaveRole(r, cb));
        }
        Global.CurrentRole = new Role();
        List<Role> ten = new List<Role>(Call<Dictionary<string, Role>>(cb => gm.getTenRole(cb)).Values);
        Assert.Equal(10, ten.Count);
        for (int i = 1; i < ten.Count; i++) Assert.True(ten[i - 1].Score >= ten[i].Score);
        Assert.Equal(40000 + 11 * 7, ten[0].Score);
    }

    [Fact]
    public void AChallengeIsSentAcceptedAndSettled()
    {
        GlobalMethod gm = Start();
        Role rival = NewRole(gm, "rival-" + System.Guid.NewGuid(), "对手");
        Role me = NewRole(gm, "me-" + System.Guid.NewGuid(), "我");
        ChallengeOp op = new ChallengeOp { BeginId = rival._id, EndId = me._id, mId = me._id, BeginName = "对手", EndName = "我", Uname = "我" };
        int sent = -1, accepted = -1;
        gm.Challenge(op, n => sent = n);
        Server.Until(() => sent >= 0);
        Assert.Equal(1, sent);
        gm.AcceptChallenge(op, n => accepted = n);
        Server.Until(() => accepted >= 0);
        Assert.True(accepted > 0);

        op.EndScore = 900;
        Call<Role>(cb => gm.ChallengeResult(op, cb));
        op.EndScore = 0; op.BeginScore = 500; op.mId = rival._id;
        Role settled = Call<Role>(cb => gm.ChallengeResult(op, cb));
        Assert.Equal(4, settled.CompleteChallengeList[me._id].State);
        Role winner = Call<Role>(cb => gm.LoadRoleById(me._id, cb));
        Assert.True(winner.Score > 1000);
    }

    [Fact]
    public void WithNoServerACallQueuesTheConnectionMessage()
    {
        GlobalMethod gm = Start();
        Global.ServerSource = "http://127.0.0.1:1";
        bool answered = false;
        gm.LoadRoleById("x", r => answered = true);
        Server.Until(() => WindowConstans.windowList.Count > 0);
        Assert.False(answered);
        Assert.Equal(new List<int> { WindowConstans.CONNECT_ERROR }, WindowConstans.windowList);
    }
}
