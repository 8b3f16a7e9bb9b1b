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
		 byte[] minBytes = BitConverter.GetBytes(min);
         int minHigh = BitConverter.ToInt32(minBytes, 4);
         uint minLow = BitConverter.ToUInt32(new byte[] { minBytes[0], minBytes[1], minBytes[2], minBytes[3] }, 0);

         byte[] maxBytes = BitConverter.GetBytes(max);
         int maxHigh = BitConverter.ToInt32(maxBytes, 4);
         uint maxLow = BitConverter.ToUInt32(new byte[] { maxBytes[0], maxBytes[1], maxBytes[2], maxBytes[3] }, 0);

         if (random == null)
         {
             random = new Random();
         }
         // Both bounds are included. The low halves are unsigned: at min's high half the low half
         // starts from min's, at max's it ends at max's, and between them it takes any 32 bits.
         int high = (int)(minHigh + (long)(random.NextDouble() * ((long)maxHigh - minHigh + 1)));
         long top = high == maxHigh ? maxLow : uint.MaxValue;
         long low = 0;
         if (high == minHigh)
         {
             low = minLow + (long)(random.NextDouble() * (top - minLow + 1));
         }
         else
         {
             low = (long)(random.NextDouble() * (top + 1));
         }
         byte[] lowBytes = BitConverter.GetBytes((uint)low);
         byte[] highBytes = BitConverter.GetBytes(high);
         byte[] result = new byte[8];
         for (int i = 0; i < lowBytes.Length; i++)
         {
             result[i] = lowBytes[i];
             result[i + 4] = highBytes[i];
         }
         return BitConverter.ToInt64(result, 0);
         }

     }
 }
