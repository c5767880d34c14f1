using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// The second service of a design repository (service name "VcsDesignVault2"): a named
    /// property's value (e.g. "WorkingCopyPath"), read in a mode ("ui", or "viaUI" to ask the user).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsDesignVault2
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPropertyValue([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argMode);
    }
}
