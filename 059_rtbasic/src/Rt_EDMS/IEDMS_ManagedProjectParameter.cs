/*
 * Exposes one parameter of a managed project as a COM object. It holds the GUID of the object it
 * belongs to, its name, its source and its value, each with a getter and a setter. Strings cross
 * as BSTRs, and member order fixes the vtable slots.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A parameter of a managed project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_ManagedProjectParameter
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetObjectGUID();
        void SetObjectGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName();
        void SetParameterName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        TManagedProjectParameterSource GetParameterSource();
        void SetParameterSource(TManagedProjectParameterSource argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterValue();
        void SetParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
