// Stand-in for the engine's (Unity 4) AndroidJavaClass/AndroidJavaObject. There is no Android device: the
// engine's own player class can't be made, and every other class is taken for the pay SDK, a billing
// service that answers every order as not paid, through the game's own failure callbacks sent to the object
// holding gunshiTest (PayCancelOrFailedCallBack for Unity_Order, PayReturn("-1") for pay). Only a test's own
// call to PaySdk.PayForTest may make it answer paid (PaySucceedCallBack / PayReturn with the code).
using System;

namespace UnityEngine
{
    public class AndroidJavaException : Exception { public AndroidJavaException(string m) : base(m) { } }

    public static class PaySdk
    {
        static bool paid;
        /// <summary>Tests only: make the stand-in answer the following orders as paid, or not.</summary>
        public static void PayForTest(bool answerPaid) { paid = answerPaid; }
        /// <summary>The codes ordered so far, in order.</summary>
        public static readonly System.Collections.Generic.List<string> Orders = new System.Collections.Generic.List<string>();

        internal static void Order(string code, string success, string failure, string failureArg)
        {
            Orders.Add(code);
            bool ok = paid;
            Engine.Later(0, () =>
            {
                foreach (GameObject g in GameObject.all.ToArray())
                    if (g.activeInHierarchy && g.GetComponent("gunshiTest") != null)
                        g.SendMessage(ok ? success : failure, ok ? code : failureArg);
            });
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args)
        {
            if (className == "com.unity3d.player.UnityPlayer") throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            this.className = className;
        }
        public void Call(string method, params object[] args)
        {
            if (method == "Unity_Order") PaySdk.Order((string)args[0], "PaySucceedCallBack", "PayCancelOrFailedCallBack", (string)args[0]);
        }
        public T GetStatic<T>(string field)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + field) : default(T);
        }
        public void CallStatic(string method, params object[] args)
        {
            if (method == "pay") PaySdk.Order((string)args[0], "PayReturn", "PayReturn", "-1");
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
