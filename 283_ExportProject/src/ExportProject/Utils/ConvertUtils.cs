/*
 * Byte-swaps a 32-bit color value and drops the low byte of the swapped result, as extension
 * methods on int and uint.
 */
using System;

namespace ExportProject.Utils
{
    public static class ConvertUtils
    {
        /// <summary>
        /// On a little-endian machine, 0x00332211 gives bytes 11 22 33 00, which reverse to 00 33
        /// 22 11. These read back as 0x11223300, and the shift right by 8 yields 0x00112233.
        /// </summary>
        public static uint ConvertEndians(this int color)
        {
            byte[] colorArr = BitConverter.GetBytes(color);
            Array.Reverse(colorArr);
            return BitConverter.ToUInt32(colorArr, 0) >> 8;
        }

        /// <summary>
        /// Same byte reversal and 8-bit shift as the int overload.
        /// </summary>
        public static uint ConvertEndians(this uint color)
        {
            byte[] colorArr = BitConverter.GetBytes(color);
            Array.Reverse(colorArr);
            return BitConverter.ToUInt32(colorArr, 0) >> 8;
        }
    }
}
