using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Options of a raw vault search.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_RawSearchOptions
    {
        void SetOffset(int argValue);
        void SetPageSize(int argValue);
        int GetOffset();
        void SetSearchOrder([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetExcludeACLEntries([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetIncludeAllChildObjects([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>The boolean query the search runs, made for these options.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_SearchConditionBooleanQuery CreateBooleanCondition();
    }
}
