using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The signed-in user's details on a vault: organisation and allowed features.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_UserDetails
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOrganizationGUID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFeatureAllowed([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSuffixedFeatureAllowed([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName);
    }
}
