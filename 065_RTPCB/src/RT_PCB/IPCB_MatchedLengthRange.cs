/*
 * Declares a read-only COM view of a matched-length range: its driver rule and that rule's name,
 * clipped target bounds, and two flags.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5E7A40BD-CFEA-4904-80CC-228BDD8CE886")]
    public interface IPCB_MatchedLengthRange
    {
        #region Methods
        /// <summary>
        /// BStr marshalling hands back a COM BSTR, which the interop layer converts and frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DriverRule_Name();

        int GetState_ClippedTargetRangeStart();

        int GetState_ClippedTargetRangeStop();

        /// <summary>
        /// I1 marshals this bool as one byte instead of a four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RangeValid();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MatchedNetLengthsConstraint GetState_DriverRule();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseTargetSource();
        #endregion
    }
}
