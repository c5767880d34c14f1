/*
 * Declares string-to-string password encryption and decryption over COM, in a plain form and a
 * per-user form. All values cross as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's password encryption, got through IClientAPI_Interface.GetEncryptUtils.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEncryptUtils
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string EncryptPassword([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DecryptPassword([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The per-user pair, declared separately from EncryptPassword and DecryptPassword.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string EncryptPasswordPerUser([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DecryptPasswordPerUser([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
