/*
 * Lets callers read a bus over COM: wires and sections are fetched by index against DM_WireCount
 * and DM_SectionCount, and the range comes both as strings and as integer values.
 */
using System.Runtime.InteropServices;
using Rt_Util;

namespace RT_Workspace
{
    /// <summary>
    /// A bus of the compiled design: its wires and sections, range, kind and width.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBus : IDMObject
    {
        /// <summary>
        /// Each net comes back as a COM interface pointer; the index is taken against the matching
        /// count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_Wires(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_Sections(int argIndex);
        int DM_WireCount();
        int DM_SectionCount();
        TNetScope DM_Scope();
        TPinElectrical DM_Electric();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SignalType();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullBusName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_BusName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_BusRange1();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_BusRange2();
        int DM_BusRangeValue1();
        int DM_BusRangeValue2();
        TBusKind DM_BusKind();
        int DM_BusWidth();
        /// <summary>
        /// Booleans on this interface return as one-byte I1 values rather than the interop default,
        /// so the native side must return that size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RangeDefinedByValue();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsLocal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_HasItemOnDocument([MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
    }
}
