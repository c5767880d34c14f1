/*
 * Declares a COM interface for the result of an acquisition. It holds a success flag, a message
 * and a fault code, and lists the acquired nodes by index up to GetAcquiredRevisionCount. Bools
 * marshal as one-byte I1 values.
 */
using System.Runtime.InteropServices;
using Rt_EDMS;

namespace RT_AcquisitionServer;

[ComVisible(true)]
[Guid("4DE5A6C3-8678-4DED-AE13-1C9D50F869A4")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IVaultAcquisitionResult : IEDM_Result, IEDM_Object
{
    /// <summary>
    /// Replicate and CopyTo deal in the base IEDM_Object type, so a caller must query for this
    /// interface to reach its members.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IEDM_Object Replicate();

    void CopyTo([MarshalAs(UnmanagedType.Interface)] IEDM_Object argObject);

    void SetMessage([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetSuccess([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMessage();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSuccess();

    void SetError([In, MarshalAs(UnmanagedType.BStr)] string argMessage);

    void SetFaultCode([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetFaultCode();

    int GetAcquiredRevisionCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IVaultAcquiredNode GetAcquiredRevision(int argIndex);
}
