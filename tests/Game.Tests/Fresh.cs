using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine and an empty PlayerPrefs folder for each test.</summary>
static class Fresh
{
    public static string Start()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        Directory.SetCurrentDirectory(Server.Root);
        PlayerPrefs.Reload();
        Engine.Reset();
        return dir;
    }
}
