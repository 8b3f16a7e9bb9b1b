/// <summary>
/// 类型转换
/// </summary>
public class TypeConvert
{

    /// <summary>
    /// Splits s into 2 bytes by taking the low byte and shifting right 8 on each pass. With asc
    /// true it fills from the last slot backwards, so 0x1234 becomes {0x12, 0x34}; with asc false
    /// it becomes {0x34, 0x12}.
    /// </summary>
    public static byte[] getBytes(short s, bool asc)
    {
        byte[] buf = new byte[2];
        if (asc)
        {
            for (int i = buf.Length - 1; i >= 0; i--)
            {
                buf[i] = (byte)(s & 0x00ff);
                s = (short)(s >> 8);
            }
        }
        else
        {
            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = (byte)(s & 0x00ff);
                s = (short)(s >> 8);
            }
        }
        return buf;
    }

    /// <summary>
    /// Same scheme over 4 bytes: 0x01020304 gives {01, 02, 03, 04} when asc is true and {04, 03,
    /// 02, 01} otherwise.
    /// </summary>
    public static byte[] getBytes(int s, bool asc)
    {
        byte[] buf = new byte[4];
        if (asc)
        {
            for (int i = buf.Length - 1; i >= 0; i--)
            {
                buf[i] = (byte)(s & 0x000000ff);
                s = s >> 8;
            }
        }
        else
        {
            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = (byte)(s & 0x000000ff);
                s = s >> 8;
            }
        }
        return buf;
    }

    /// <summary>
    /// Same scheme over the 8 bytes of a long, with the most significant byte first when asc is
    /// true.
    /// </summary>
    public static byte[] getBytes(long s, bool asc)
    {
        byte[] buf = new byte[8];
        if (asc)
        {
            for (int i = buf.Length - 1; i >= 0; i--)
            {
                buf[i] = (byte)(s & 0x000000ff);
                s = s >> 8;
            }
        }
        else
        {
            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = (byte)(s & 0x000000ff);
                s = s >> 8;
            }
        }
        return buf;
    }

    /// <summary>
    /// Rebuilds a value by shifting the result left 8 and OR-ing in each byte. With asc true it
    /// walks from the last byte to the first, so the last byte ends up most significant: {0x12,
    /// 0x34} gives 0x3412, while asc false gives 0x1234.
    /// </summary>
    public static short getShort(byte[] buf, bool asc)
    {
        short r = 0;
        if (asc)
        {
            for (int i = buf.Length - 1; i >= 0; i--)
            {
                r = (short)(r << 8);
                r = (short)(r | (buf[i] & 0x000000ff));
            }
        }
        else
        {
            for (int i = 0; i < buf.Length; i++)
            {
                r = (short)(r << 8);
                r = (short)(r | (buf[i] & 0x000000ff));
            }
        }
        return r;
    }

    /// <summary>
    /// Same accumulation into an int over every byte of buf. An empty buf yields 0, and bytes
    /// beyond the fourth push the earliest processed ones out of the top.
    /// </summary>
    public static int getInt(byte[] buf, bool asc)
    {
        int r = 0;
        if (asc)
        {
            for (int i = buf.Length - 1; i >= 0; i--)
            {
                r = r << 8;
                r = r | (buf[i] & 0x000000ff);
            }
        }
        else
        {
            for (int i = 0; i < buf.Length; i++)
            {
                r = r << 8;
                r = r | (buf[i] & 0x000000ff);
            }
        }
        return r;
    }

    /// <summary>
    /// Same accumulation into a long; with asc true, {0x01, 0x02} gives 0x0201.
    /// </summary>
    public static long getLong(byte[] buf, bool asc)
    {
        long r = 0;
        if (asc)
        {
            for (int i = buf.Length - 1; i >= 0; i--)
            {
                r = r << 8;
                r = r | (buf[i] & 0x000000ff);
            }
        }
        else
        {
            for (int i = 0; i < buf.Length; i++)
            {
                r = r << 8;
                r = r | (buf[i] & 0x000000ff);
            }
        }
        return r;
    }

}
