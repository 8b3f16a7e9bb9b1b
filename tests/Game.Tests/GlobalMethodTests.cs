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

    /// <summary>
    /// Waits until the callback sets a non-null answer. A null answer cannot be told apart from no
    /// answer, which is why T must be a class and the result is asserted not null.
    /// </summary>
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
        // Global.myUser is set to the new account before createRole is called, since createRole is
        // passed only the name.
        Global.myUser = Call<User>(cb => gm.createCountAuto(account, cb));
        return Call<Role>(cb => gm.createRole(name, cb));
    }

    [Fact]
    public void SavedGoldComesBackInTheRole()
    {
        GlobalMethod gm = Start();
        // A fresh Guid in the account name keeps each run's account distinct on the server.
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
            // With 12 roles, the highest score is r11's, 40000 + 11 * 7 = 40077. The list must
            // return only ten roles and must put that one first.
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
    public void WithNoServerACallQueuesTheConnectionMessage()
    {
        GlobalMethod gm = Start();
        // A loopback port where nothing listens, so the request fails.
        Global.ServerSource = "http://127.0.0.1:1";
        bool answered = false;
        gm.LoadRoleById("x", r => answered = true);
        // The wait is on the window queue rather than the callback, because a failed call never
        // answers. The queue must then hold exactly one CONNECT_ERROR.
        Server.Until(() => WindowConstans.windowList.Count > 0);
        Assert.False(answered);
        Assert.Equal(new List<int> { WindowConstans.CONNECT_ERROR }, WindowConstans.windowList);
    }
}
