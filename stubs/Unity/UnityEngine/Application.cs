// Stand-in for the engine's (Unity 4) Time, Application, Debug, Screen, SystemInfo and PlayerPrefs.
// Time follows game time that Engine.Frame advances, not the wall clock. PlayerPrefs are kept in a file
// under persistentDataPath (setting PERSISTENT_DATA_PATH), saved on Save and on quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            realtimeSinceStartup += dt; frameCount++;
            deltaTime = dt * timeScale; time += deltaTime;
        }
        internal static void Reset() { timeScale = 1; deltaTime = 0; time = 0; frameCount = 0; }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, and isEditor always false, whatever machine runs it;
        /// Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static string loadedLevelName { get; internal set; }
        public static string persistentDataPath
        {
            get { string p = Path.GetFullPath(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? "PlayerData"); Directory.CreateDirectory(p); return p; }
        }
        public static string dataPath { get { return Path.GetFullPath("."); } }
        public static string streamingAssetsPath { get { return Path.GetFullPath("StreamingAssets"); } }
        /// <summary>Set by Quit; the host stops its loop when it sees it.</summary>
        public static bool quitRequested;

        public static void LoadLevel(string name) { Engine.RequestScene(name, false); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestScene(name, false); }
        public static void LoadLevelAdditive(string name) { Engine.RequestScene(name, true); }
        public static void Quit() { PlayerPrefs.Save(); quitRequested = true; }
        /// <summary>
        /// Writes no file in this stub, unlike Unity, which saves a PNG of the screen to the given
        /// path.
        /// </summary>
        public static void CaptureScreenshot(string file) { }
    }

    public static class Debug
    {
        /// <summary>Where the log goes (standard error by default, so the host's output stays readable).</summary>
        public static TextWriter Output = Console.Error;
        public static void Log(object m) { Output.WriteLine(m); }
        public static void LogWarning(object m) { Output.WriteLine("Warning: " + m); }
        public static void LogWarning(object m, Object context) { LogWarning(m); }
        public static void LogError(object m) { Output.WriteLine("Error: " + m); }
    }

    public static class Screen
    {
        /// <summary>
        /// Plain writable fields fixed at 1280 by 720 here; Unity reports the actual screen or
        /// window size through read-only properties.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Environment.MachineName + "-" + Environment.UserName; }
        }
        /// <summary>
        /// Always 0 in this stub; Unity gives the graphics card's device identifier.
        /// </summary>
        public static int graphicsDeviceID { get { return 0; } }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> prefs;
        static string file;

        static Dictionary<string, string[]> Prefs
        {
            get
            {
                string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (prefs == null || f != file)
                {
                    file = f;
                    prefs = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(f))
                                           : new Dictionary<string, string[]>();
                }
                return prefs;
            }
        }
        /// <summary>Forgets what is in memory, so the next read loads the file again (a restart).</summary>
        public static void Reload() { prefs = null; }

        public static void Save() { var p = Prefs; File.WriteAllText(file, JsonSerializer.Serialize(p)); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { Prefs.Remove(key); }
        public static void SetInt(string key, int v) { Prefs[key] = new[] { "i", v.ToString() }; }
        public static void SetString(string key, string v) { Prefs[key] = new[] { "s", v }; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int d) { string[] v; return Prefs.TryGetValue(key, out v) && v[0] == "i" ? int.Parse(v[1]) : d; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string d) { string[] v; return Prefs.TryGetValue(key, out v) && v[0] == "s" ? v[1] : d; }
    }
}
