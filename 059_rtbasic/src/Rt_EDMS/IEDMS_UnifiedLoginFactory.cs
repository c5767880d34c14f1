/*
 * Declares the COM contract for signing in to the enterprise server. It covers an interactive
 * login that yields a refresh token, logout by identity token, and turning a refresh token into
 * access and identity tokens. It also exchanges a source token for a target token scoped to a
 * workspace, and offers Synchronizer variants of the login and the refresh-to-access step. Each
 * call reports success as a one-byte bool and hands its results back through out BSTRs, with error
 * text in its own out parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The sign-in service the client loads to log in to the enterprise server, log out, and refresh
    /// or exchange tokens (implemented by Melnotro.Dxp.Edms.UnifiedLogin.Factory).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_UnifiedLoginFactory
    {
        /// <summary>
        /// Every argument but the refresh token is ref, so the implementation may change the mode,
        /// server, user name, password and both flags, and the caller sees the new values after the
        /// call. The refresh token is out only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UnifiedLogin(ref TEDMS_LoginMode argMode, [MarshalAs(UnmanagedType.BStr)] ref string argServer, [MarshalAs(UnmanagedType.BStr)] ref string argUserName, [MarshalAs(UnmanagedType.BStr)] ref string argPassword, [MarshalAs(UnmanagedType.I1)] ref bool argAutoLogin, [MarshalAs(UnmanagedType.I1)] ref bool argNtlmAuth, [MarshalAs(UnmanagedType.BStr)] out string argRefreshToken);
        void UnifiedLogout([In, MarshalAs(UnmanagedType.BStr)] string argIdentityToken);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RefreshToken([In, MarshalAs(UnmanagedType.BStr)] string argServerAddress, [In, MarshalAs(UnmanagedType.BStr)] string argRefreshToken, [MarshalAs(UnmanagedType.BStr)] out string argAccessToken, [MarshalAs(UnmanagedType.BStr)] out string argIdentityToken, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
        /// <summary>
        /// argIsSecure goes by value as one byte. The target token and error message come back as
        /// BSTRs that the marshaler copies into strings and frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExchangeToken([In, MarshalAs(UnmanagedType.BStr)] string argAuthServiceUrl, [In, MarshalAs(UnmanagedType.BStr)] string argItarServiceUrl, [In, MarshalAs(UnmanagedType.BStr)] string argWorkspaceGUID, [In, MarshalAs(UnmanagedType.BStr)] string argSourceToken, [MarshalAs(UnmanagedType.I1)] bool argIsSecure, [MarshalAs(UnmanagedType.BStr)] out string argTargetToken, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SynchronizerUnifiedLogin([MarshalAs(UnmanagedType.BStr)] out string argRefreshToken);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SynchronizerExchangeRefreshToAccessToken([In, MarshalAs(UnmanagedType.BStr)] string argAuthServiceUrl, [In, MarshalAs(UnmanagedType.BStr)] string argSourceToken, [MarshalAs(UnmanagedType.BStr)] out string argTargetToken, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
    }
}
