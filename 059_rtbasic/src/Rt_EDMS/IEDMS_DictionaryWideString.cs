using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A dictionary of wide strings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_DictionaryWideString : rt_basic.IInterfaceList
    {
        /// <summary>Appends a key and its value (a key may repeat); gives the pair and its index.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_PairWideString NewPair([In, MarshalAs(UnmanagedType.BStr)] string argKey, [In, MarshalAs(UnmanagedType.BStr)] string argValue, out int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string argKey, [MarshalAs(UnmanagedType.BStr)] out string argValue);
    }
}
