/*
 * Carries the outcome of a publishing step as a message and a success flag, each with a setter and
 * a getter.
 */
using rt_impl;
using rt_basic;
using RT_ClientServerInterface;
using System;
using System.Runtime.InteropServices;

namespace Rt_Publishing
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CC4FDB3D-EA41-4C31-B72D-4074543E963E")]
    public interface IPublishResult
    {
        void SetMessage([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The flag crosses as a one-byte value (I1) instead of the default four-byte bool, so both
        /// sides must use that size.
        /// </summary>
        void SetSuccess([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMessage();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSuccess();
    }
}
