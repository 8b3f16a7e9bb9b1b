using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. Builds the first scene, runs frames on game time and reads one
/// command a line from standard input: show, click PATH, type PATH TEXT, drag PATH DX DY, key NAME,
/// touch X Y, wait SECONDS, scene, load SCENE (as an editor plays a scene by name), quit.
/// </summary>
public static class Program
{
    public const string FirstScene = "01loading";

    public static void Start()
    {
        Build.Register();
        Engine.LoadScene(FirstScene);
    }

    public static int Main()
    {
        Start();
        Engine.Run(1);
        Console.WriteLine("scene " + Application.loadedLevelName);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try { Console.Write(Command(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>Does one command, then runs the frames that follow it; returns what it prints.</summary>
    public static string Command(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        string scene = Application.loadedLevelName;
        switch (w[0])
        {
            case "show": return Show();
            case "scene": return Application.loadedLevelName + "\n";
            case "quit": Application.Quit(); return "";
            case "wait": Engine.Run(Num(w[1])); break;
            case "click": UICamera.Click(Find(w[1])); break;
            case "type": Find(w[1]).GetComponent<UIInput>().text = string.Join(" ", w.Skip(2)); break;
            case "drag": UICamera.Drag(Find(w[1]), new Vector2(Num(w[2]), Num(w[3]))); break;
            case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
            case "load": Application.LoadLevel(w[1]); break;
            case "touch": Input.AddTouch(new Touch { position = new Vector2(Num(w[1]), Num(w[2])), phase = TouchPhase.Began }); break;
            default: return "unknown command " + w[0] + "\n";
        }
        Engine.Run(0.5f);
        return Application.loadedLevelName != scene ? "scene " + Application.loadedLevelName + "\n" : "";
    }

    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>An active object by its path ("a/b/c") or name.</summary>
    public static GameObject Find(string path)
    {
        GameObject g = GameObject.Find(path);
        if (g == null) throw new ArgumentException("no active object " + path);
        return g;
    }

    /// <summary>The active objects, indented, with their label texts and sprite names.</summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject g in Roots()) Show(g.transform, 0, sb);
        return sb.ToString();
    }

    static GameObject[] Roots()
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
            .Where(t => t.parent == null).Select(t => t.gameObject).ToArray();
    }

    static void Show(Transform t, int depth, StringBuilder sb)
    {
        if (!t.gameObject.activeInHierarchy) return;
        sb.Append(new string(' ', depth * 2)).Append(t.name);
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        if (label != null) sb.Append(" \"").Append(label.text).Append('"');
        if (sprite != null) sb.Append(" [").Append(sprite.spriteName).Append(']');
        sb.Append('\n');
        foreach (Transform c in t) Show(c, depth + 1, sb);
    }
}
