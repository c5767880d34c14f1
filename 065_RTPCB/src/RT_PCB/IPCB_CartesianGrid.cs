/*
 * Declares the IUnknown-based COM interface for a Cartesian placement grid. It covers colours,
 * name, priority, enabled, component-grid and default flags, and origin and its visibility. It
 * also covers draw modes and multipliers, display unit, X and Y steps, quadrant sizes, rotation
 * and per-quadrant validity. Only the members declared in this body make up its vtable, in
 * declaration order after the IUnknown slots, so reordering them breaks the binding. Each bool
 * crosses as a single byte through I1.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [Guid("C1C9C246-8BB0-4333-B7E0-FD1C017263C7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CartesianGrid : IPCB_PlacementGrid, IPCB_PlacementGuide
    {
        /// <summary>
        /// Colours cross as uint values.
        /// </summary>
        uint GetProperty_Color();
        void SetProperty_Color([In] uint argValue);
        System.IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetOwnerBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsMCADSource();
        uint GetProperty_Priority();
        /// <summary>
        /// The name is marshaled explicitly as a BSTR, which the marshaler frees after copying it
        /// into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_NameW();
        uint GetProperty_ColorLarge();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ComponentGrid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsDefault();
        /// <summary>
        /// The origin is a struct passed by value, so changing a returned copy does not move the
        /// grid until it is passed back through SetProperty_Origin.
        /// </summary>
        TCoordPoint GetProperty_Origin();
        TDrawGridMode GetProperty_DrawMode();
        TDrawGridMode GetProperty_DrawModeLarge();
        int GetProperty_DrawMultiplier();
        int GetProperty_DrawMultiplierLarge();
        TUnit GetProperty_DisplayUnit();
        void SetProperty_Priority([In] uint argValue);
        void SetProperty_NameW([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_ColorLarge([In] uint argValue);
        void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_ComponentGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Origin([In] TCoordPoint argValue);
        void SetProperty_DrawMode([In] TDrawGridMode argValue);
        void SetProperty_DrawModeLarge([In] TDrawGridMode argValue);
        void SetProperty_DrawMultiplier([In] int argValue);
        void SetProperty_DrawMultiplierLarge([In] int argValue);
        void SetProperty_DisplayUnit([In] TUnit argValue);
        void SetProperty_ShowOrigin([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShowOrigin();
        /// <summary>
        /// Grid steps and rotation are doubles, while quadrant sizes and draw multipliers are ints.
        /// </summary>
        double GetProperty_GridStepX();
        double GetProperty_GridStepY();
        int GetProperty_QuadrantSizeX();
        int GetProperty_QuadrantSizeY();
        double GetProperty_Rotation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ValidQuadrant([In] uint argQuadrantIdx_1Based);
        void SetProperty_GridStepX([In] double argValue);
        void SetProperty_GridStepY([In] double argValue);
        void SetProperty_QuadrantSizeX([In] int argValue);
        void SetProperty_QuadrantSizeY([In] int argValue);
        void SetProperty_Rotation([In] double argValue);
        /// <summary>
        /// The setter takes the quadrant index first and the one-byte flag second.
        /// </summary>
        void SetProperty_ValidQuadrant([In] uint argQuadrantIdx_1Based, [In][MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
