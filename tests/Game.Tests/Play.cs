using UnityEngine;

/// <summary>The game from its start, as the player runs it, against the server stand-in.</summary>
static class Play
{
    /// <summary>A first start: fresh PlayerPrefs, the first scene, one second of frames.</summary>
    public static void Start()
    {
        Fresh.Start();
        Server.Start();
        Program.Start();
        Engine.Run(1);
    }

    /// <summary>Quits and starts again with the same PlayerPrefs (a later start).</summary>
    public static void Restart()
    {
        PlayerPrefs.Save();
        PlayerPrefs.Reload();
        Engine.Reset();
        Fresh.NewProcess();
        Server.Start();
        Program.Start();
        Engine.Run(1);
    }

    /// <summary>One typed command, as the player reads it.</summary>
    public static string Do(string command) { return Program.Command(command); }
}
