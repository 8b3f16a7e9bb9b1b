/*
 * Starts the game from its first scene and checks the loaded tables, the stored account and name
 * entry with its refusals. It also checks that a later start goes straight to the main view with
 * the saved role's figures. Named and Figure are shared with the other test classes. Named takes a
 * new role to the main view, and Figure reads a drawn number back from its digit sprites.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The start from the first scene: the tables, the account, name entry and a later start.</summary>
public class StartTests
{
    /// <summary>The number a StringToNumimage draws under the object: its digit sprites in order.</summary>
    public static string Figure(string path)
    {
        // Sprite names are joined in hierarchy order, so digit sprites "1" then "2" give "12". Any
        // other UISprite under the object would add its name too.
        return string.Concat(Program.Find(path).GetComponentsInChildren<UISprite>().Select(s => s.spriteName));
    }

    /// <summary>A first start up to the main view with the given name; returns the new role.</summary>
    public static Role Named(string name)
    {
        Play.Start();
        Play.Do("type nameInput " + name);
        // Play.Do's text must be the load line of 03mainView, which shows the name was accepted.
        Assert.Equal("scene 03mainView\n", Play.Do("click btnYes"));
        return Global.CurrentRole;
    }

    [Fact]
    public void AFirstStartMakesTheAccountAndTheNamedRoleOnTheServer()
    {
        Play.Start();
        Assert.Equal(5, Global.Levels.Count);
        Assert.Equal(16, Global.Customs.Count);
        Assert.NotNull(GameObject.Find("inputObj"));
        string account = PlayerPrefs.GetString("account");
        Assert.NotEqual("", account);

        Play.Do("click randomBtn");
        string name = GameObject.Find("nameInput").GetComponent<UIInput>().text;
        // A random name is three characters, one from each of the three RoleNames lists in order.
        Assert.Equal(3, name.Length);
        Assert.Contains(name[0].ToString(), Global.RoleNames["f_nmList"]);
        Assert.Contains(name[1].ToString(), Global.RoleNames["c_nmList"]);
        Assert.Contains(name[2].ToString(), Global.RoleNames["l_nmList"]);
        Assert.Equal("scene 03mainView\n", Play.Do("click btnYes"));

        Role loaded = null;
        GameObject.Find("Main Camera2").GetComponent<GlobalMethod>().LoadRoleById(Global.CurrentRole._id, r => loaded = r);
        Server.Until(() => loaded != null);
        // The role read back from the server holds the chosen name, with the stored account as
        // owner.
        Assert.Equal(name, loaded.name);
        Assert.Equal(account, loaded.owner);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnEmptyOrBannedNameIsRefusedWithItsMessage()
    {
        Play.Start();
        Play.Do("click btnYes");
        // An empty name shows a message box with sprite "0". The refused name shows Tips. Either
        // way the player stays in 01loading, and the account exists but no Role key is stored.
        Assert.Equal("0", GameObject.Find("MessageBoxUiSprite").GetComponent<UISprite>().spriteName);

        Play.Do("type nameInput 小傻瓜");
        Play.Do("click btnYes");
        Assert.NotNull(GameObject.Find("Tips"));
        Play.Do("click EnterBtn");
        Assert.Null(GameObject.Find("Tips"));
        Assert.Equal("01loading", Application.loadedLevelName);
        Assert.False(string.IsNullOrEmpty(PlayerPrefs.GetString("account")));
        Assert.False(PlayerPrefs.HasKey("Role"));
    }

    [Fact]
    public void ALaterStartOpensTheMainViewWithTheSavedRolesFigures()
    {
        Named("小红");
        Global.CurrentRole.money = 7300;
        Global.CurrentRole.DiamondNum = 12;
        Global.CurrentRole.power = 9;
        DataSave.Instance.SaveRole(Global.CurrentRole);

        // The restart goes straight to 03mainView and draws the saved gold, diamonds and power.
        Play.Restart();
        Assert.Equal("03mainView", Application.loadedLevelName);
        Assert.Equal("小红", Global.CurrentRole.name);
        Assert.Equal("7300", Figure("GoldNum"));
        Assert.Equal("12", Figure("DiamondStringToNumimage"));
        Assert.Equal("9", Figure("PowerStringToNumimage"));
        Assert.Empty(Engine.Errors);

        // The first scene entered again reads its tables again and opens the main view.
        Play.Do("load 01loading");
        Assert.Equal("03mainView", Application.loadedLevelName);
        Assert.Equal("7300", Figure("GoldNum"));
        Assert.Empty(Engine.Errors);
    }
}
