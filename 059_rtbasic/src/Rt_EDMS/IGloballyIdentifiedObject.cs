using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A vault data object identified by a GUID; redeclares I_ObjectAddress to keep its slot first.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGloballyIdentifiedObject : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
