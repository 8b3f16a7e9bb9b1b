/*
 * Payment result that LitJson fills by property name, where status is 1, -1 or -2.
 */
using UnityEngine;

[System.Serializable]
public class SDKReturnData
{
    public SDKReturnData()
    {

    }
    public string orderid
    {
        set;
        get;
    }
    public string itemid
    {
        set;
        get;
    }
    public int status
    {
        set;
        get;
    }
    public string msg
    {
        set;
        get;
    }
}
