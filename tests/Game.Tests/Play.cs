using UnityEngine;

/// <summary>The game from its start, as the player runs it, against the server stand-in.</summary>
static class Play
{
    /// <summary>A first start: fresh PlayerPrefs, the first scene, one second of frames.</summary>
    public static void Start()
    {
        Fresh.Start();
        NewProcess();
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
        NewProcess();
        Server.Start();
        Program.Start();
        Engine.Run(1);
    }

    /// <summary>The game's static state as a new process has it: Global's tables, the queued messages.</summary>
    static void NewProcess()
    {
        foreach (System.Reflection.FieldInfo f in typeof(Global).GetFields())
        {
            object v = f.GetValue(null);
            if (v is System.Collections.IDictionary) ((System.Collections.IDictionary)v).Clear();
            else if (v is System.Collections.IList && !((System.Collections.IList)v).IsFixedSize) ((System.Collections.IList)v).Clear();
        }
        WindowConstans.windowList.Clear();
        PowerUI.BtnState = PowerUI.State.GoPay;
        PowerUI.IsFirstPay = false;
    }

    /// <summary>One typed command, as the player reads it.</summary>
    public static string Do(string command) { return Program.Command(command); }
}
