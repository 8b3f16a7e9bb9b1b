// Stand-in for the engine's (Unity 4) Input, Camera and GUI: keys, mouse and touches that the host sets for
// one frame; a camera with its size; no GUI is drawn, so no immediate-mode button is ever pressed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Return, Escape, Space, Mouse0, Mouse1, A, D, E, K, Q, S, U, W, LeftArrow, RightArrow, UpArrow, DownArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();
        public static Vector3 mousePosition;

        /// <summary>Host: the key goes down this frame and up the next.</summary>
        public static void Press(KeyCode k) { held.Add(k); down.Add(k); }
        /// <summary>Host: a touch for this frame.</summary>
        public static void AddTouch(Touch t) { touchList.Add(t); mousePosition = t.position; }

        public static bool GetKey(KeyCode k) { return held.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
        public static Touch[] touches { get { return touchList.ToArray(); } }

        internal static void EndFrame()
        {
            up.Clear();
            foreach (KeyCode k in held.Where(k => !down.Contains(k)).ToList()) { held.Remove(k); up.Add(k); }
            down.Clear();
            touchList.Clear();
        }
        internal static void Clear() { held.Clear(); down.Clear(); up.Clear(); touchList.Clear(); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
    }

    public static class GUI
    {
        public static bool Button(Rect r, string text) { return false; }
    }

    public enum TextureFormat { RGB24, ARGB32 }
}
