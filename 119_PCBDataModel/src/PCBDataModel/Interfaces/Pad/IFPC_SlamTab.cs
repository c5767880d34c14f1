/*
 * Declares three COM-visible interfaces for custom pad shapes. A shape-info object holds a
 * TShapeSubKind and hands out a parameters object typed only by the shared IPCBDM_Object base.
 * Donut and rectangle parameter interfaces also derive from that base. All three are
 * IUnknown-based with fixed Guids, so their member order is part of the binary contract.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using PCBDataModel.Interfaces.GenericObject;


namespace PCBDataModel.Interfaces.Pad
{
    //------------------------------------
    // Parameters of one Donut
    //------------------------------------
    [ComVisible(true), Guid("40102970-E045-4856-A697-2CE6B0F9187E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_CustomShapeDonutParameters : IPCBDM_Object
    {
        /// <summary>
        /// Returns a raw pointer-sized IntPtr, not an interface or a managed object.
        /// </summary>
        IntPtr UID();

        /// <summary>
        /// Donut outer diameter and width are plain 32-bit ints, each read and written through its
        /// own getter and setter pair.
        /// </summary>
        int GetSatete_OuterDiameter();
        void SetSatete_OuterDiameter([In] int argValue);

        int GetSatete_Width();
        void SetSatete_Width([In] int argValue);
    };

    //----------------------------------------------------
    // Custom Shape Information
    //----------------------------------------------------
    [ComVisible(true), Guid("02B1B695-2F67-4DD3-85BE-DFE4EC3B6BA1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_CustomShapeInfo : IPCBDM_Object
    {
        IntPtr UID();

        TShapeSubKind GetState_ShapeKind();
        void SetState_ShapeKind([In] TShapeSubKind argValue);

        /// <summary>
        /// The parameters come back typed only as IPCBDM_Object, so callers must cast them to a
        /// concrete parameters interface before reading any values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Object GetState_CustomShapeParameters();

        void InitializeShapeParameters();
    };

    //----------------------------------------------
    // Rectangular Shape and corner handling 
    //----------------------------------------------
    [ComVisible(true), Guid("3933B96C-9128-4FA9-83D0-7D0E6622E9EB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_CustomShapeRectParameters : IPCBDM_Object
    {
        IntPtr UID();

        /// <summary>
        /// MarshalAs I1 makes the bool a single byte on the native side instead of the default
        /// four-byte Win32 BOOL. The setter's argument uses the same marshaling, so both directions
        /// agree.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CornerEnabled([In] TRectCorner argCorner);
        void SetState_CornerEnabled([In] TRectCorner argCorner, [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Corner style, like corner enablement, is stored per corner and addressed by a
        /// TRectCorner value.
        /// </summary>
        TRectCornerStyle GetState_CornerStyle([In] TRectCorner argCorner);
        void SetState_CornerStyle([In] TRectCorner argCorner, [In] TRectCornerStyle argValue);
    };
}
