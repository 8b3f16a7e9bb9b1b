/*
 * Tries to load the Android UnityPlayer Java class; on failure it logs and writes an error text to
 * mTest.
 */
using UnityEngine;
using System;

public class testA : MonoBehaviour {

    public UILabel mTest;

    // Use this for initialization
    void Start()
    {
        try
        {
            AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        catch (Exception)
        {
            Debug.Log("123131331");
            mTest.text = "you are error!";
        }
    }
    
}
