using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// Base of the component library data objects; I_ObjectAddress returns the native object's
    /// address. Every derived interface repeats it as its first slot.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAbstractObject
    {
        IntPtr I_ObjectAddress();
    }
}
