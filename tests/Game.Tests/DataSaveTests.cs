/*
 * Checks that a user and a role saved through DataSave, including their dictionaries, come back
 * the same after the prefs are written and read again.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DataSaveTests
{
    [Fact]
    public void UserAndRoleComeBackAfterThePrefsFileIsReadAgain()
    {
        Fresh.Start();
        User user = new User { _id = "u1", name = "acc", RoleList = new Dictionary<string, string> { { "1", "r1" } } };
        Role role = new Role { _id = "r1", name = "小明", money = 321, power = 7 };
        // A dictionary entry is added so that nested collections are also checked on the way back.
        role.Entitys.Add("10101", "1");
        DataSave.Instance.SaveUser(user);
        DataSave.Instance.SaveRole(role);
        // The prefs are saved and then reloaded before reading, so the getters below read from the
        // stored copy.
        PlayerPrefs.Save();
        PlayerPrefs.Reload();

        User u = DataSave.Instance.GetUser();
        Role r = DataSave.Instance.GetRole();
        Assert.Equal("acc", u.name);
        Assert.Equal("r1", u.RoleList["1"]);
        Assert.Equal("小明", r.name);
        Assert.Equal(321, r.money);
        Assert.Equal(7, r.power);
        Assert.Equal("1", r.Entitys["10101"]);
    }

}
