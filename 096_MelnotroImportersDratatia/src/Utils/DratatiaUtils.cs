/*
 * Static helpers for the importer: natural-order string comparison through shlwapi, copying
 * parameter lists, hex dumps of structs and arrays, fixed-size ASCII byte buffers, and lenient
 * number parsing. Each helper works on its own and keeps no state.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Melnotro.Importers.Dratatia.Models;
using DXP;


namespace Melnotro.Importers.Dratatia.Utils;

public static class DratatiaUtils
{
    [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
    internal static extern int StrCmpLogicalW(string psz1, string psz2);

    /// <summary>
    /// StrCmpLogicalW compares digit runs as numbers, so "Pin2" sorts before "Pin10".
    /// </summary>
    public static int SortedListBoxCompare(string s1, string s2)
    {
        return StrCmpLogicalW(s1, s2);
    }

    /// <summary>
    /// Copies each name/value pair in index order. Whatever AddParameter does with duplicate names
    /// decides the result.
    /// </summary>
    public static void CopyTo(this DXP.ParameterList src, GlobalParameterListWrapper dest)
    {
        for (int aIndex = 0; aIndex < src.Count; aIndex++)
        {
            dest.AddParameter(src[aIndex].Name, src[aIndex].Value);
        }
    }

    /// <summary>
    /// Goes through unmanaged memory to get the marshalled layout, which can differ from the
    /// managed one. FreeHGlobal in finally releases the buffer even if StructureToPtr throws.
    /// </summary>
    public static void BinToHex<T>(T v, StringBuilder sb) where T : struct
    {
        int num = Marshal.SizeOf<T>();
        byte[] array = new byte[num];
        IntPtr intPtr = Marshal.AllocHGlobal(num);
        try
        {
            Marshal.StructureToPtr(v, intPtr, false);
            Marshal.Copy(intPtr, array, 0, num);
        }
        finally
        {
            Marshal.FreeHGlobal(intPtr);
        }
        BinToHex(array.AsSpan(), sb);
    }

    /// <summary>
    /// Reinterprets the array's raw memory without marshalling. Convert.ToHexString writes two
    /// uppercase hex digits per byte.
    /// </summary>
    public static void BinToHex<T>(T[] v, StringBuilder sb) where T : struct
    {
        ReadOnlySpan<byte> data = MemoryMarshal.AsBytes(v.AsSpan());
        sb.Append(Convert.ToHexString(data));
    }

    public static void BinToHex(ReadOnlySpan<byte> v, StringBuilder sb)
    {
        sb.Append(Convert.ToHexString(v));
    }

    /// <summary>
    /// Zero-fills dest, then copies at most Length-1 bytes, so the last byte stays a zero
    /// terminator. For example, a 4-byte dest and "HELLO" give "HEL\0". An empty dest makes num -1,
    /// so nothing is copied.
    /// </summary>
    public static void StrCopy(byte[] dest, string aSrc)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(aSrc);
        if (dest.Length > 0)
        {
            Array.Fill(dest, (byte)0);
        }
        int num = Math.Min(dest.Length - 1, bytes.Length);
        for (int i = 0; i < num; i++)
        {
            dest[i] = bytes[i];
        }
    }

    /// <summary>
    /// Returns defaultResult on null, empty, non-numeric or out-of-range text.
    /// </summary>
    public static int StrToIntDef(string text, int defaultResult)
    {
        int result;
        if (int.TryParse(text, out result))
        {
            return result;
        }
        return defaultResult;
    }

    public static double EngToExtended(string value)
    {
        Edp.Classes.Utils.AdvSimUtils.EngToExtended(value, out double value2);
        return value2;
    }

}
