using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 资源加载面板: loads a bundle with WWW from the local Assetbundles folder (the folder the callers
/// read it from afterwards), moves the progress slider when one is given, and calls done once the
/// bundle is there. A bundle that cannot be read is logged and done is not called.
/// </summary>
public class DownloadUpdatePanelScript : MonoBehaviour
{
    public static DownloadUpdatePanelScript Init;

    void Awake()
    {
        Init = this;
    }

    /// <summary>
    /// Assetbundles/subPath/bundle, e.g. ("YiFu.assetbundle", "clothes/").
    /// </summary>
    public void LoadScene(string bundle, string subPath, Action done)
    {
        StartCoroutine(Load(subPath + bundle, null, done));
    }

    /// <summary>
    /// Assetbundles/bundle, showing the progress on the slider.
    /// </summary>
    public void LoadScene(string bundle, UISlider progress, Action done)
    {
        StartCoroutine(Load(bundle, progress, done));
    }

    private IEnumerator Load(string file, UISlider progress, Action done)
    {
        string path = "file://" + Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "Assetbundles" + Path.DirectorySeparatorChar + file;
        if (Application.platform == RuntimePlatform.Android)
        {
            path = "file:///mnt/sdcard/Assetbundles/" + file;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = "file://" + Application.persistentDataPath + "/Assetbundles/" + file;
        }
        WWW www = new WWW(path);
        while (!www.isDone)
        {
            if (progress != null)
            {
                progress.sliderValue = www.progress;
            }
            yield return null;
        }
        if (www.error != null)
        {
            Debug.LogError("DownloadUpdatePanelScript: " + www.error);
            yield break;
        }
        if (progress != null)
        {
            progress.sliderValue = 1f;
        }
        done();
    }
}
