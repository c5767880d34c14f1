/*
 * Exposes across COM a conflict record: its kind, its related object, validity and resolution
 * flags, and an old and a current string value.
 */
using System.Runtime.InteropServices;


namespace Rt_SystemDesign.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("58055509-FB96-4E42-B91E-CF16CC3A1401")]
public interface ISdPinNetNameConflict : ISdConflict, ISdObject
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPath();

    TSdConflictKind GetConflictKind();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdObject GetRelatedObject();

    /// <summary>
    /// I1 marshals each flag as a single byte, so the native side must return a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsValid();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsResolved();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOldValue();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetCurrentValue();
}
