using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine, the game's static state as a new process has it and an empty PlayerPrefs folder.</summary>
static class Fresh
{
    static Dictionary<FieldInfo, object> initial;

    /// <summary>Before Global is first read: the game server address is a loopback port where nothing listens.</summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void NoServer() { Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:1"); }

    public static string Start()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        Directory.SetCurrentDirectory(Server.Root);
        PlayerPrefs.Reload();
        Engine.Reset();
        NewProcess();
        return dir;
    }

    /// <summary>
    /// Global's fields back to their first values (new empty collections and objects), the queued messages,
    /// the runner and PowerUI's state, as in a new process.
    /// </summary>
    public static void NewProcess()
    {
        if (initial == null) initial = typeof(Global).GetFields().ToDictionary(f => f, f => f.GetValue(null));
        foreach (KeyValuePair<FieldInfo, object> p in initial)
        {
            object v = p.Value;
            bool fresh = v != null && !(v is string) && !v.GetType().IsValueType && !v.GetType().IsArray;
            p.Key.SetValue(null, fresh ? Activator.CreateInstance(v.GetType()) : v);
        }
        Parkour.Init = null;
        WindowConstans.windowList.Clear();
        PowerUI.BtnState = PowerUI.State.GoPay;
        PowerUI.IsFirstPay = false;
    }
}
