using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Base of the vault data objects; I_ObjectAddress returns the native object's address.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAbstractObject
    {
        IntPtr I_ObjectAddress();
    }
}
