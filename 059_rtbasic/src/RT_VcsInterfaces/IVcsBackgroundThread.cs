using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Background work of a version-control project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsBackgroundThread
    {
    }
}
