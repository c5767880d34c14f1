using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A range condition of a raw vault search: a field between two bounds.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_SearchConditionRangeQuery
    {
        void SetField([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetFieldType([In] TEDM_SearchConditionFieldType argValue);
        void SetPrecisionStep([In] int argValue);
        void SetMin([In] double argValue);
        void SetMax([In] double argValue);
        void SetMinInclusive([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetMaxInclusive([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
