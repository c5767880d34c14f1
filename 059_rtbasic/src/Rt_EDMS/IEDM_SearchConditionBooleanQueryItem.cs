using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// An item of a boolean query of a raw vault search: its occurrence and the nested condition it holds.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_SearchConditionBooleanQueryItem
    {
        void SetOccur([In] TEDM_SearchConditionOccur argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_SearchConditionBooleanQuery CreateBooleanCondition();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_SearchConditionRangeQuery CreateRangeCondition();
    }
}
