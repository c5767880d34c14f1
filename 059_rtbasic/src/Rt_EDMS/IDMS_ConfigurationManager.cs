using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The configuration manager of the connected workspace.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDMS_ConfigurationManager
    {
        // The environment configuration applied to the user (null when none), the output jobs it
        // requires and whether it is the default one.
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Configuration();
        int ConfigurationOutJobCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ConfigurationItem ConfigurationGetOutJob(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDefaultConfiguration();
    }
}
