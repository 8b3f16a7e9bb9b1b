/*
 * Wraps game messages in a two-layer protobuf and Base64 envelope and posts them to the server's
 * data-exchange endpoint from Unity coroutines. SerializeToDataBase64 serializes the payload,
 * Base64-encodes it into the body of an ExchangeData tagged with the method, then serializes and
 * Base64-encodes that envelope too. Send and SendAlone poll the request each frame, then decode
 * the response text straight into TU through DeserializeFromBase64String and hand it to the
 * callback. The response is read as a single layer, not as an envelope.
 */
using System;
using System.IO;
using System.Collections;
using ProtoBuf;

/// <summary>
/// C#中仅支持将任意可序列化对象序列化到Stream，再通过Stream.ToArray方法获得byte[]数组。
///
/// </summary>
public class ConvertHelper
{
    /// <summary>
    /// The payload is Base64-encoded once to become the body string, and that string is encoded
    /// again when the whole envelope is encoded, so the server must undo both layers.
    /// </summary>
    public static string SerializeToDataBase64(ExchangeMethod method, object obj)
    {
        byte[] byteData;
        using (MemoryStream objMs = new MemoryStream())
        {
            Serializer.Serialize(objMs, obj);
            byteData = objMs.ToArray();
        }

        ExchangeData exchangeData = new ExchangeData()
        {
            header = new DataHeader() { method = method },
            body = Convert.ToBase64String(byteData)
        };
        byte[] data;
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, exchangeData);
            data = ms.ToArray();
        }
        string str = Convert.ToBase64String(data);
        return str;
    }

    public static T DeserializeFromBase64String<T>(string base64Str)
    {
        // Double quotes are removed first, so a response wrapped in quotes still decodes; any
        // other non-Base64 character makes FromBase64String throw a FormatException.
        byte[] data = Convert.FromBase64String(base64Str.Replace("\"", string.Empty));
        using (MemoryStream ms = new MemoryStream(data))
        {
            T obj = Serializer.Deserialize<T>(ms);
            return obj;
        }
    }

    public static IEnumerator Send<T, TU>(ExchangeMethod method, T sendData, Action<TU> action=null)
    {
        HTTP.Request request = RequestHelper.NewRequest(RequestType.POST, Global.ServerSource, "api/user/DataExchange/");
        request.Text = SerializeToDataBase64(method, sendData);
        request.AddHeader("Content-Type", "text/plain");
        request.Send();
       
        // Yielding null resumes on the next frame, so this only works when the method is run with
        // StartCoroutine; a direct call just returns the enumerator and sends nothing.
        while (!request.isDone)
            yield return null;
        HTTP.Response resp = request.response;
        // A null response is treated as a connection failure: the loading indicator is removed if
        // one is found, and the connect-error window id is queued.
        if (resp==null)
        {
            // Scenes without a "mainviewUI" object have no loading indicator to remove.
            UnityEngine.GameObject mainview = UnityEngine.GameObject.Find("mainviewUI");
            GlobalMethod myglobalmethod = mainview == null ? null : mainview.GetComponent<GlobalMethod>();
            if (myglobalmethod!=null)
            {
                myglobalmethod.DeleteLoading();
            }
            WindowConstans.windowList.Add(WindowConstans.CONNECT_ERROR);
        }
        else 
        if (resp.status == 200 && resp.Text != null)
        {
            TU resultConfig = DeserializeFromBase64String<TU>(resp.Text);
            if (action != null)
            {
                action(resultConfig);
            }
        }
    }
    /// <summary>
    /// Same exchange as Send, but it is an instance method and does not remove the loading
    /// indicator when the connection fails.
    /// </summary>
    public  IEnumerator SendAlone<T, TU>(ExchangeMethod method, T sendData, Action<TU> action = null)
    {
        HTTP.Request request = RequestHelper.NewRequest(RequestType.POST, Global.ServerSource, "api/user/DataExchange/");
        request.Text = SerializeToDataBase64(method, sendData);
        request.AddHeader("Content-Type", "text/plain");
        request.Send();

        while (!request.isDone)
            yield return null;
        HTTP.Response resp = request.response;
         
        if (resp == null)
        {
            WindowConstans.windowList.Add(WindowConstans.CONNECT_ERROR);
        }
        else if (resp.status == 200 && resp.Text != null)
        {
            TU resultConfig = DeserializeFromBase64String<TU>(resp.Text);
            if (action != null)
            {
                action(resultConfig);
            }
        }
    }

}
