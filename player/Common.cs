using System.IO;
using UnityEngine;

/// <summary>Objects that many scenes hold.</summary>
public static class Common
{
    /// <summary>"Main Camera2" with gunshiTest and GlobalMethod (and its loading overlay), and the message box.</summary>
    public static GameObject MainCamera2()
    {
        GameObject cam = Build.Obj("Main Camera2");
        Methods(cam);
        cam.AddComponent<gunshiTest>();
        MessageBox(cam);
        return cam;
    }

    /// <summary>A GlobalMethod on the object, with the loading overlay that its CreateLoading shows.</summary>
    public static GlobalMethod Methods(GameObject g)
    {
        GlobalMethod m = g.AddComponent<GlobalMethod>();
        m.LoadingPrefab = Build.Prefab("Loading", typeof(UISprite));
        return m;
    }

    /// <summary>The message box that shows each queued message code (WindowPanelScript).</summary>
    public static WindowPanelScript MessageBox(GameObject parent)
    {
        WindowPanelScript w = Build.Add<WindowPanelScript>("WindowPanel", parent);
        GameObject box = Build.Obj("MessageBoxGameObject", w.gameObject);
        Sprite("MessageBoxUiSprite", box);
        box.SetActive(false);
        return Build.Wire(w);
    }

    /// <summary>"MusicManager": the stamina countdown (updatePower) and the debug keys (MusicManager). The first
    /// scene's is kept across loads (the countdown goes on, and the refill that loadingUI asks for is answered).</summary>
    public static GameObject MusicManager()
    {
        if (GameObject.Find("MusicManager") != null) return GameObject.Find("MusicManager");
        GameObject g = Build.Obj("MusicManager");
        Object.DontDestroyOnLoad(g);
        Methods(g);
        g.AddComponent<updatePower>();
        g.AddComponent<MusicManager>();
        return g;
    }

    /// <summary>The asset-bundle loader (DownloadUpdatePanelScript.Init).</summary>
    public static DownloadUpdatePanelScript Downloader()
    {
        return Build.Add<DownloadUpdatePanelScript>("DownloadUpdatePanel");
    }

    /// <summary>A data file under Resources/Data as the TextAsset an inspector field holds.</summary>
    public static TextAsset Data(string file)
    {
        return new TextAsset(File.ReadAllText(Path.Combine(Resources.Root, "Data", file)));
    }

    public static UILabel Label(string name, GameObject parent, string text = "")
    {
        UILabel l = Build.Add<UILabel>(name, parent);
        l.text = text;
        return l;
    }

    /// <summary>A sprite with a blank atlas (the art is missing).</summary>
    public static UISprite Sprite(string name, GameObject parent, string spriteName = "")
    {
        UISprite s = Build.Add<UISprite>(name, parent);
        s.atlas = Build.Prefab(name + "Atlas", typeof(UIAtlas)).GetComponent<UIAtlas>();
        s.spriteName = spriteName;
        return s;
    }

    /// <summary>A clickable button: a box collider and a UIButton.</summary>
    public static GameObject Button(string name, GameObject parent)
    {
        return Build.Obj(name, parent, typeof(BoxCollider), typeof(UIButton));
    }

    /// <summary>A clickable button that shows a sprite.</summary>
    public static GameObject SpriteButton(string name, GameObject parent)
    {
        GameObject b = Sprite(name, parent).gameObject;
        b.AddComponent<BoxCollider>();
        b.AddComponent<UIButton>();
        return b;
    }

    /// <summary>
    /// The first-recharge offer "mainView_013_shouchong" (buy and back buttons), built hidden: the run's HUD
    /// (gameStartUI.Shouchong) shows it after the first result, and gunshiTest finds it by name when a pay
    /// answer comes.
    /// </summary>
    public static GameObject Shouchong(GameObject parent)
    {
        GameObject g = Build.Obj("mainView_013_shouchong", parent);
        g.SetActive(false);
        Button("BackBtn", g);
        Button("BuyBtn", g);
        Methods(g);
        Build.Wire(g.AddComponent<mainView_013_shouchong>());
        return g;
    }
}
