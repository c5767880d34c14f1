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
        // The server's configuration items of a kind (templates of a kind, layer stacks ...), read
        // once and kept until invalidated (the template manager's server templates).
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IInterfaces ConfigurationItemList(TConfigItemType argItemType);
        void ConfigurationInvalidateItems(TConfigItemType argItemType);
    }
}
