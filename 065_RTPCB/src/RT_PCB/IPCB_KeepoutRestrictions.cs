/*
 * Declares the COM interface for the set of object kinds a keepout restricts. The set can be read
 * and written as one TKeepoutRestrictionsSet or as one flag per kind: track, via, copper, SMD pad
 * and through-hole pad. The interface also offers a test of whether a given primitive falls under
 * the restriction, and an enabled flag.
 */
using Basic;
using System.Runtime.InteropServices;

namespace RT_PCB;

//;IPCB_KeepoutRestrictions
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("82630347-52BE-4B07-8CDD-FCF14D10BE5D")]
public interface IPCB_KeepoutRestrictions
{
    TKeepoutRestrictionsSet GetState_KeepoutRestrictions();
    void SetState_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

    /// <summary>
    /// Each per-kind flag crosses as a single byte (I1) in both directions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsKeepoutForTrack();
    void SetState_IsKeepoutForTrack([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsKeepoutForVia();
    void SetState_IsKeepoutForVia([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsKeepoutForCopper();
    void SetState_IsKeepoutForCopper([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsKeepoutForSMDPad();
    void SetState_IsKeepoutForSMDPad([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsKeepoutForTHPad();
    void SetState_IsKeepoutForTHPad([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPrimitiveInKeepoutRestriction([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_KeepoutEnabled();
    void SetKeepoutPrimDefaultValues(
       [In] TKeepoutRestrictionsSet argRestrictions);
};
