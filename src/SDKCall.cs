/*
 * Abstract base for platform SDK wrappers. Its helper forwards a named static call to a fixed Java
 * class through Unity's Android bridge, and subclasses supply init, pay and exit.
 */
using UnityEngine;

public abstract class SDKCall
{

    #region 与jar包中的名字对应
    private const string UCSDK_JAVA_CLASS_YDMM = "brilaro.org.qqwj2014.GameSdk";
    #endregion

    protected SDKCall()
    {
    }

    /// <summary>
    /// 统一处理调用接口
    /// </summary>
    /// <param name="apiName">调取的方法名</param>
    /// <param name="args">传入的参数</param>
    public void callSdkApi(string apiName, params object[] args)
    {
        // The using block disposes the Java class reference after each call, so every call looks
        // the class up again.
        using (AndroidJavaClass jcls_GameSdk = new AndroidJavaClass(UCSDK_JAVA_CLASS_YDMM))
        {
            jcls_GameSdk.CallStatic(apiName, args);
        }
    }

    internal abstract void initSDK();

    internal abstract void Pay(string name, int count);

    internal abstract void Exit();
}
