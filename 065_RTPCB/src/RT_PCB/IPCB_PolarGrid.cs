/*
 * Describes a polar grid. It repeats every IPCB_PlacementGrid member in that interface's order,
 * then adds angular and radial steps, radius limits, and start and end angles as doubles. It also
 * converts between board coordinates and an angle and radius, where coordinates stay integers,
 * angles are doubles and the radius passes as an integer.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("95AB072E-019B-42F9-B8FC-CB71A5E16196")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PolarGrid : IPCB_PlacementGrid, IPCB_PlacementGuide
    {
        /// <summary>
        /// From here through GetProperty_ShowOrigin, the block copies IPCB_PlacementGrid slot for
        /// slot, with its five guide members first. An IUnknown interface gets native slots only
        /// for members it declares, so changing this order misplaces every call after it.
        /// </summary>
        uint GetProperty_Color();
        void SetProperty_Color([In] uint argValue);
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetOwnerBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsMCADSource();
        uint GetProperty_Priority();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_NameW();
        uint GetProperty_ColorLarge();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ComponentGrid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsDefault();
        TCoordPoint GetProperty_Origin();
        TDrawGridMode GetProperty_DrawMode();
        TDrawGridMode GetProperty_DrawModeLarge();
        int GetProperty_DrawMultiplier();
        int GetProperty_DrawMultiplierLarge();
        TUnit GetProperty_DisplayUnit();
        void SetProperty_Priority([In] uint argValue);
        void SetProperty_NameW([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_ColorLarge([In] uint argValue);
        void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_ComponentGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Origin([In] TCoordPoint argValue);
        void SetProperty_DrawMode([In] TDrawGridMode argValue);
        void SetProperty_DrawModeLarge([In] TDrawGridMode argValue);
        void SetProperty_DrawMultiplier([In] int argValue);
        void SetProperty_DrawMultiplierLarge([In] int argValue);
        void SetProperty_DisplayUnit([In] TUnit argValue);
        /// <summary>
        /// The setter comes before its getter here, just as in IPCB_PlacementGrid, and the pair
        /// must keep that order.
        /// </summary>
        void SetProperty_ShowOrigin([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShowOrigin();

        // Getters
        double GetProperty_AngularStep();
        double GetProperty_RadialStep();
        double GetProperty_MaxRadius();
        double GetProperty_MinRadius();
        double GetProperty_StartAngle();
        double GetProperty_EndAngle();

        // Setters
        void SetProperty_AngularStep([In] double argValue);
        void SetProperty_RadialStep([In] double argValue);
        void SetProperty_MaxRadius([In] double argValue);
        void SetProperty_MinRadius([In] double argValue);
        void SetProperty_StartAngle([In] double argValue);
        void SetProperty_EndAngle([In] double argValue);

        // Methods
        double CoordToAngle([In] int argx, [In] int argy);
        int CoordToRadius([In] int argx, [In] int argy);
        /// <summary>
        /// The point comes back through two out parameters, marshalled as pointers that the native
        /// side writes. The angle is a double and the radius an integer, matching CoordToAngle and
        /// CoordToRadius.
        /// </summary>
        void AngleRadiusToCoord([In] double argngle, [In] int argRadius, out int argOutX, out int argOutY);
    }
}
