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
             long baseLong = 0;
             try
             {
                 if (array == null || array.Length == 0)
                 {
                     return baseLong;
                 }
                 string decimalString = string.Empty;
                 foreach (double d in array)
                 {
                     string value = d.ToString();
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
         int temp11 = BitConverter.ToInt32(new byte[] { tempByteArray[0], tempByteArray[1], tempByteArray[2], tempByteArray[3] }, 0);

         byte[] tempByteArray1 = BitConverter.GetBytes(max);
         int body1 = BitConverter.ToInt32(tempByteArray1, 4);
         int temp22 = BitConverter.ToInt32(new byte[] { tempByteArray1[0], tempByteArray1[1], tempByteArray1[2], tempByteArray1[3] }, 0);

         if (random == null)
         {
             random = new Random();
         }
         // Random.Next excludes its upper bound, so the high half of max is never chosen unless
         // both high halves are equal.
         int newBody = random.Next(body, body1);
         int bottom = 0;
         if (newBody == body)
         {
             bottom = random.Next(Math.Min(temp11, temp22), Math.Max(temp11, temp22));
         }
         else
         {
             bottom = random.Next(0, int.MaxValue);
         }
         byte[] bytes2 = BitConverter.GetBytes(bottom);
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
