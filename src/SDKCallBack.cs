/*
 * Receives a JSON payment result, parses it into SDKReturnData and writes a success, cancel or
 * error message to the info label.
 */
using UnityEngine;
using LitJson;

public class SDKCallBack : MonoBehaviour
{
    public UILabel info;

    public static int success = 1;
    public static int cancel = -1;
    public static int error = -2;
    public void PayReturn(string jsonstr)
    {
        // With no label assigned, the result is neither logged nor parsed.
        if (info != null)
        {
            Debug.Log("SDKCallback - OnSDKCallback message: jsonstr=" + jsonstr);
            SDKReturnData rst = JsonMapper.ToObject<SDKReturnData>(jsonstr);
            if (rst.status == success)
            {
                info.text = "购买成功：" + jsonstr;
            }
            else if (rst.status == cancel)
            {
                info.text = "取消购买";
            }
            else if (rst.status == error)
            {
                info.text = "购买出错：" + jsonstr;
            }
        }
    }

}
