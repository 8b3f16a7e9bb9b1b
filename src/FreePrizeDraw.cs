using System;
using System.Linq;

/// <summary>
 /// 免费抽奖
 /// </summary>
 public class FreePrizeDraw
 {
     public static class ToolMethods
     {
         /// <summary>
         /// 根据概率集合取得基数
         /// </summary>
         /// <param name="array">概率集合</param>
         /// <returns>基数</returns>
         public static long GetBaseNumber(double[] array)
         {
             // Probabilities without decimals give 10^0 = 1.
             long baseLong = 1;
             try
             {
                 if (array == null || array.Length == 0)
                 {
                     return baseLong;
                 }
                 string decimalString = string.Empty;
                 foreach (double d in array)
                 {
                     // Written as a decimal in the invariant culture: a '.' and no exponent.
                     string value = ((decimal)d).ToString(System.Globalization.CultureInfo.InvariantCulture);
                     if (!value.Contains('.'))
                     {
                         continue;
                     }
                     value = value.Substring(value.IndexOf('.')).Replace(".", string.Empty);
                     if (decimalString.Length < value.Length)
                     {
                         decimalString = value;
                     }
                 }
                 if (!string.IsNullOrEmpty(decimalString))
                 {
                     int length = decimalString.Length;
                     baseLong = (long)Math.Pow(10, length);
                 }
             }
             catch (Exception)
             {
             }
             return baseLong;
         }

         /// <summary>
         /// 获取某区间的随机数
         /// </summary>
         /// <param name="random">随机数生成器</param>
         /// <param name="min">最小区间</param>
         /// <param name="max">最大区间</param>
         /// <returns>随机数</returns>
         public static long GetRandomNumber(Random random, long min, long max)
         {
		 byte[] tempByteArray = BitConverter.GetBytes(min);
         int body = BitConverter.ToInt32(tempByteArray, 4);
         uint temp11 = BitConverter.ToUInt32(new byte[] { tempByteArray[0], tempByteArray[1], tempByteArray[2], tempByteArray[3] }, 0);

         byte[] tempByteArray1 = BitConverter.GetBytes(max);
         int body1 = BitConverter.ToInt32(tempByteArray1, 4);
         uint temp22 = BitConverter.ToUInt32(new byte[] { tempByteArray1[0], tempByteArray1[1], tempByteArray1[2], tempByteArray1[3] }, 0);

         if (random == null)
         {
             random = new Random();
         }
         // Both bounds are included. The low halves are unsigned: at min's high half the low half
         // starts from min's, at max's it ends at max's, and between them it takes any 32 bits.
         int newBody = (int)(body + (long)(random.NextDouble() * ((long)body1 - body + 1)));
         long top = newBody == body1 ? temp22 : uint.MaxValue;
         long bottom = 0;
         if (newBody == body)
         {
             bottom = temp11 + (long)(random.NextDouble() * (top - temp11 + 1));
         }
         else
         {
             bottom = (long)(random.NextDouble() * (top + 1));
         }
         byte[] bytes2 = BitConverter.GetBytes((uint)bottom);
         byte[] bytes3 = BitConverter.GetBytes(newBody);
         byte[] result = new byte[8];
         for (int i = 0; i < bytes2.Length; i++)
         {
             result[i] = bytes2[i];
             result[i + 4] = bytes3[i];
         }
         return BitConverter.ToInt64(result, 0);
         }

     }
 }
