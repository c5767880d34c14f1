/*
 * Declares the COM contract through which callers read and write the Allegro import switches:
 * thirteen values, each with a Get_ and a Set_ method, twelve of them bool and the plane pullback
 * distance an int. The getters come first as one block, and the setters follow in the same order.
 * The runtime routes every call through the interface's vtable, so the declaration order is the
 * binary layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RT_Importer_Allegro
{
    /// <summary>
    /// InterfaceIsIUnknown puts IUnknown's three methods first and then these members in
    /// declaration order, and the Guid is the interface ID matched by QueryInterface. Inserting,
    /// removing or reordering a member, or changing the Guid, breaks native code built against the
    /// current layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3D93AE55-4572-4741-8FBD-371EFB23D376")]
    public interface IAllegroOption
    {
        /// <summary>
        /// MarshalAs I1 passes the bool as a single byte instead of the four-byte BOOL default, so
        /// the native side must use a one-byte type; every bool getter and setter here does the
        /// same.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ImportClearanceRules();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ImportRoutingRules();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ImportHighSpeedRules();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AddMissingVia();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_PadMidValuesToLargest();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_GenerateTeardrops();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_GenerateRulesForThermals();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ChangeLayerNames();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ImportPlacementKeepOuts();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ImportCopperAndTraceKeepOuts();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ImportCopperPourAndPlaneKeepOuts();

        /// <summary>
        /// This is the only option that is not a flag; it crosses as a plain 32-bit int, and the
        /// interface fixes neither its units nor its range.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int Get_PlanePullbackDistance();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_RebuildAllPlanes();

        /// <summary>
        /// The setters start here. IUnknown holds slots 0 to 2 and the thirteen getters hold slots
        /// 3 to 15, so this first setter sits in slot 16 and the last setter sits in slot 28.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ImportClearanceRules([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ImportRoutingRules([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ImportHighSpeedRules([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_AddMissingVia([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_PadMidValuesToLargest([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_GenerateTeardrops([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_GenerateRulesForThermals([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ChangeLayerNames([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ImportPlacementKeepOuts([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ImportCopperAndTraceKeepOuts([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ImportCopperPourAndPlaneKeepOuts([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This is the int counterpart of Get_PlanePullbackDistance; any range checking of the
        /// value is left to the implementation.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_PlanePullbackDistance(int argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_RebuildAllPlanes([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
