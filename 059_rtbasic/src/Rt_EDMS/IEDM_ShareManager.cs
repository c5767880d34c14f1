/*
 * Declares the share service calls. The two WithError calls return their answer as a string and
 * report a failure through out strings for source and message, not through a result object. The
 * user search answers through a callback and context.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Shares vault objects with users: the share service URLs of a server, the subject a shared object has, the access tokens to it, and the user search.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_ShareManager
    {
        /// <summary>
        /// The server GUID and a service type string select which URL is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServiceURL([In, MarshalAs(UnmanagedType.BStr)] string argServerGUID, [In, MarshalAs(UnmanagedType.BStr)] string argServiceType);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSubjectGUIDByOriginalGUIDWithError([In, MarshalAs(UnmanagedType.BStr)] string argSessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string argOriginalGUID, [MarshalAs(UnmanagedType.BStr)] out string argErrorSource, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
        /// <summary>
        /// The access level travels as a plain int, and the session handle is passed with each call
        /// rather than held by the manager.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTokenByAccessLevelWithError([In, MarshalAs(UnmanagedType.BStr)] string argSessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string argServerGUID, [In, MarshalAs(UnmanagedType.BStr)] string argSubjectGUID, int argAccessLevel, [MarshalAs(UnmanagedType.BStr)] out string argErrorSource, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncResult SearchUsersAsync([In, MarshalAs(UnmanagedType.BStr)] string argQuery, [MarshalAs(UnmanagedType.I1)] bool argSearchInOrganization, int argMaximumCount, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
    }
}
