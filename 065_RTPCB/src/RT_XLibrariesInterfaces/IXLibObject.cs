using System;
using System.Runtime.InteropServices;

namespace RT_XLibrariesInterfaces
{
    /// <summary>
    /// Base of the extensible-library objects; callers query each object for the specific interface they need.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IXLibObject
    {
    }
}
