using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A key and value pair of wide strings, the items of an IEDMS_DictionaryWideString.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_PairWideString
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetKey();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
        void SetKey([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
