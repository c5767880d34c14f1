/*
 * Exposes a project's release configuration to native code as an IUnknown-based COM interface of
 * string getters and setters; every string crosses as a BSTR, which the interop marshaler converts
 * to and from a managed string, and vtable slots follow declaration order.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IProjectReleaserConfiguration.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectReleaserConfiguration
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DefaultContentTypeGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetConfigurationType();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetLocalReleaseTarget();
        void DM_SetConfigurationType([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetLocalReleaseTarget([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SupportedContentTypes();
    }
}
