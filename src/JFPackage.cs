/*
 * Defines WorldPackage, a serializable struct with sequential layout and 4-byte packing that holds
 * a byte, a short and an int, all set by its constructor.
 */
using UnityEngine;

public class JFPackage {

    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]//对齐方式为4  
    public struct WorldPackage
    {
        public byte mmodleID;
        public short mpink;
        public int mresult;

        public WorldPackage(byte modleID, short pink, int result)
        {
            mmodleID = modleID;
            mpink = pink;
            mresult = result;
        }
    }
}
