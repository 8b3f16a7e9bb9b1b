using UnityEngine;

/// <summary>Objects that many scenes hold.</summary>
public static class Common
{
    /// <summary>"Main Camera2" with gunshiTest and GlobalMethod (and its loading overlay), and the message box.</summary>
    public static GameObject MainCamera2()
    {
        GameObject cam = Build.Obj("Main Camera2", null, typeof(GlobalMethod), typeof(gunshiTest));
        cam.GetComponent<GlobalMethod>().LoadingPrefab = Build.Prefab("Loading", typeof(UISprite));
        MessageBox(cam);
        return cam;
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

    /// <summary>"MusicManager": the stamina countdown (updatePower) and the debug keys (MusicManager).</summary>
    public static GameObject MusicManager()
    {
        return Build.Obj("MusicManager", null, typeof(GlobalMethod), typeof(updatePower), typeof(MusicManager));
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
}
