using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A parameter of a vault record (an item revision's parameters): its name, its value as text,
    /// its type's GUID and its value as a number.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_Parameter
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterType();
        double GetParameterRealValue();
    }
}
