using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A boolean query of a raw vault search: its items and the encoded field conditions added to it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_SearchConditionBooleanQuery
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_SearchConditionBooleanQueryItem AddItem();
        int GetItemCount();
        void DeleteItem([In] int argIndex);
        void ClearItems();
        void AddEncodedStrictCondition([In] TEDM_SearchConditionOccur argOccur, [In, MarshalAs(UnmanagedType.BStr)] string argField, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void AddEncodedWildcardCondition([In] TEDM_SearchConditionOccur argOccur, [In, MarshalAs(UnmanagedType.BStr)] string argField, [In, MarshalAs(UnmanagedType.BStr)] string argValue, [In, MarshalAs(UnmanagedType.I1)] bool argEncodeValue = false);
    }
}
