/*
 * Stores Vector3 values and bool, int, float and string arrays in Unity's PlayerPrefs by joining
 * the elements into one string under a single key and splitting that string back on read. Numeric
 * and bool arrays use '|' between elements, and string arrays use a caller-given separator or
 * '\n'. Each Set method returns false for an empty array or when PlayerPrefs.SetString throws, and
 * true otherwise. Each Get method returns an empty array for a missing key, while the overloads
 * taking defaultValue and defaultSize build a filled array instead; a stored key is returned as
 * stored, whatever defaultSize says.
 */
using System;
using UnityEngine;


/// <summary>
/// 这是一个对PlayerPrefs的扩展类，部分方法为自行扩展，是对PlayerPrefs的补充，使其功能更加强大。
/// </summary>
public static class PlayerPrefsX
{
    /// <summary>
    /// 将Vector3类型的值保存进游戏设置中
    /// </summary>
    /// <param name="key">需要保存的key值</param>
    /// <param name="vector">保存的值</param>
    /// <returns> 是否保存成功 </returns>
    public static bool SetVector3(string key, Vector3 vector)
    {
        // The vector is stored as a three-element float array, so (1, 2.5, 0) is saved as
        // "1|2.5|0" through SetFloatArray.
        return PlayerPrefsX.SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }


    /// <summary>
    /// 读取键值为Vector3类型的值
    /// </summary>
    /// <param name="key">键值</param>
    /// <returns> Vector3类型的值 </returns>
    public static Vector3 GetVector3(string key)
    {
        float[] temp = PlayerPrefsX.GetFloatArray(key);
        // A missing key gives an empty array and so Vector3.zero; any elements after the third are
        // ignored.
        if (temp.Length < 3)
        {
            return Vector3.zero;
        }
        return new Vector3(temp[0], temp[1], temp[2]);
    }


    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // An empty array is rejected before anything is written, so this method never stores an
        // empty string.
        if (boolArray.Length == 0)
        {
            return false;
        }
        System.Text.StringBuilder stringValue = new System.Text.StringBuilder();
        // Every element but the last gets a trailing '|', and the last is appended alone, so
        // {true, false} becomes "True|False" with no separator at the end.
        for (int i = 0; i < boolArray.Length - 1; i++)
        {
            stringValue.Append(boolArray[i]).Append("|");
        }
        stringValue.Append(boolArray[boolArray.Length - 1]);

        // Any exception from PlayerPrefs.SetString is turned into a false return instead of
        // propagating.
        try
        {
            PlayerPrefs.SetString(key, stringValue.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }


    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // "|"[0] is the char '|', matching the separator written by SetBoolArray;
            // Convert.ToBoolean throws on any part that is not a boolean word.
            string[] split = PlayerPrefs.GetString(key).Split("|"[0]);
            bool[] boolArray = new bool[split.Length];
            for (int i = 0; i < split.Length; i++)
            {
                boolArray[i] = Convert.ToBoolean(split[i]);
            }
            return boolArray;
        }
        return new bool[0] { };
    }


    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        // Only a missing key yields the filled default; defaultSize 3 with defaultValue true gives
        // {true, true, true}.
        if (!PlayerPrefs.HasKey(key))
        {
            bool[] boolArray = new bool[defaultSize];
            for (int i = 0; i < defaultSize; i++)
            {
                boolArray[i] = defaultValue;
            }
            return boolArray;
        }
        return GetBoolArray(key);
    }


    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
        {
            return false;
        }
        System.Text.StringBuilder stringValue = new System.Text.StringBuilder();
        for (int i = 0; i < intArray.Length - 1; i++)
        {
            // Integers are joined the same way as bools: {3, 5, 7} becomes "3|5|7".
            stringValue.Append(intArray[i]).Append("|");
        }
        stringValue.Append(intArray[intArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, stringValue.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }


    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] split = PlayerPrefs.GetString(key).Split("|"[0]);
            int[] intArray = new int[split.Length];
            for (int i = 0; i < split.Length; i++)
            {
                // Convert.ToInt32 throws if a part is not an integer that fits in Int32.
                intArray[i] = Convert.ToInt32(split[i]);
            }
            return intArray;
        }
        return new int[0] { };
    }


    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            int[] intArray = new int[defaultSize];
            for (int i = 0; i < defaultSize; i++)
            {
                intArray[i] = defaultValue;
            }
            return intArray;
        }
        return GetIntArray(key);
    }


    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
        {
            return false;
        }
        System.Text.StringBuilder stringValue = new System.Text.StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; i++)
        {
            // Append formats each float with the current culture, and Convert.ToSingle in
            // GetFloatArray parses with the current culture as well.
            stringValue.Append(floatArray[i]).Append("|");
        }
        stringValue.Append(floatArray[floatArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, stringValue.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }


    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] split = PlayerPrefs.GetString(key).Split("|"[0]);
            float[] floatArray = new float[split.Length];
            for (int i = 0; i < split.Length; i++)
            {
                // For the stored text "1|2.5|0" the result is {1f, 2.5f, 0f}.
                floatArray[i] = Convert.ToSingle(split[i]);
            }
            return floatArray;
        }
        return new float[0] { };
    }


    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            float[] floatArray = new float[defaultSize];
            for (int i = 0; i < defaultSize; i++)
            {
                floatArray[i] = defaultValue;
            }
            return floatArray;
        }
        return GetFloatArray(key);
    }


    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {

        if (stringArray.Length == 0)
        {
            return false;
        }
        try
        {
            // String.Join puts the separator only between elements; an element that itself
            // contains the separator comes back from GetStringArray as several elements.
            PlayerPrefs.SetString(key, String.Join(separator.ToString(), stringArray));
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }


    public static bool SetStringArray(string key, params string[] stringArray)
    {
        // The default separator is the line break '\n', so elements on one line read back intact.
        if (!SetStringArray(key, '\n', stringArray))
        {
            return false;
        }
        return true;
    }


    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Split keeps empty parts, so {"a", "", "b"} stored with ',' as "a,,b" reads back as
            // three elements.
            return PlayerPrefs.GetString(key).Split(separator);
        }
        return new string[0] { };
    }


    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Must match the '\n' used by SetStringArray(key, ...).
            return PlayerPrefs.GetString(key).Split('\n');
        }
        return new string[0] { };
    }


    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }
        // Reached only when the key is missing; defaultSize 2 with defaultValue "x" gives {"x",
        // "x"}.
        string[] stringArray = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            stringArray[i] = defaultValue;
        }
        return stringArray;

    }


    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        // Uses '\n' so it reads what SetStringArray(key, ...) without a separator wrote.
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
