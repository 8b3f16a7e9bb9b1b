using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>The game server stand-in, started once on a free loopback port for the tests that need it.</summary>
static class Server
{
    static Process process;
    public static string Url;
    public static int Port;
    /// <summary>The server's store, kept over a restart.</summary>
    static readonly string store = Path.Combine(Path.GetTempPath(), "GameServer-" + Guid.NewGuid() + ".bin");
    /// <summary>What the server prints, a line each.</summary>
    public static readonly System.Collections.Concurrent.BlockingCollection<string> Output = new System.Collections.Concurrent.BlockingCollection<string>();

    public static string Root
    {
        get
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Game.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    /// <summary>Starts the server if it is not running and points the game at it.</summary>
    public static void Start()
    {
        if (process == null)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string config = AppContext.BaseDirectory.Contains("Release") ? "Release" : "Debug";
            string dll = Path.Combine(Root, "stubs", "GameServer", "bin", config, "net10.0", "GameServer.dll");
            process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port + " " + (port + 1) + " \"" + store + "\"") { RedirectStandardOutput = true });
            process.StandardOutput.ReadLine(); // listening
            process.StandardOutput.ReadLine(); // the socket for JFSocket
            System.Threading.Tasks.Task.Run(() => { for (string s; (s = process.StandardOutput.ReadLine()) != null;) Output.Add(s); });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { process.Kill(); File.Delete(store); };
            Url = "http://127.0.0.1:" + port;
        }
        Global.ServerSource = Url;
        Global.NotiSource = Url + "/load/notice.txt";
    }

    /// <summary>Stops the server and starts it again on its store, on another port.</summary>
    public static void Restart()
    {
        process.Kill();
        process.WaitForExit();
        process = null;
        Start();
    }

    /// <summary>Runs frames until the condition holds (at most ten seconds of game time).</summary>
    public static void Until(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++) Engine.Frame();
    }
}
