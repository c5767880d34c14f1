using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The user signed in to the enterprise server (IEDMS_DXPServerManager.GetUserInfo; null when none is).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_DXPServerUserInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDomain();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFirstName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEmail();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOrganizationGUID();
        /// <summary>The names of the licence features the user is allowed.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings GetAllowedFeatures();
        [return: MarshalAs(UnmanagedType.I1)]
        bool FeatureAllowed([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName);
        /// <summary>Whether the server's licence itself grants the feature (no trial or default grant).</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool StrictFeatureAllowed([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsAdmin();
        /// <summary>Whether the user is allowed the feature under its suffixed (edition) name.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SuffixedFeatureAllowed([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPassword();
    }
}
