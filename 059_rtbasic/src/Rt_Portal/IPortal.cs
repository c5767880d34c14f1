/*
 * Declares, as a COM interface based on IUnknown, parameterless queries of sign-in state and the
 * signed-in operator's details. It also has lookups that take a service name, setting name,
 * feature name or URL as a BSTR and return either a BSTR or a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_Portal
{
    /// <summary>
    /// The client's connection to the account portal: sign-in state, the signed-in operator,
    /// the session handle and the portal's service addresses and settings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPortal
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoggedIn();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SessionHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string OperatorGUID();
        /// <summary>
        /// The operator comes back as its own IPortalOperator interface, while the name and e-mail
        /// calls below return plain strings from the portal itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPortalOperator CurrentOperator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string FirstName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string LastName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Email();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServerAddress();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGlobalIDSServiceUrl();
        /// <summary>
        /// Service URLs here are looked up by name, unlike GetGlobalIDSServiceUrl, which takes no
        /// argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPRT_GlobalServiceUrl([In, MarshalAs(UnmanagedType.BStr)] string argServiceName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPRT_Setting([In, MarshalAs(UnmanagedType.BStr)] string argSettingName);
        /// <summary>
        /// The answer crosses COM as a one-byte bool because of the MarshalAs I1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFeatureAllowed([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string CombineUrlWithSessionHandle([In, MarshalAs(UnmanagedType.BStr)] string argUrl);
    }
}
