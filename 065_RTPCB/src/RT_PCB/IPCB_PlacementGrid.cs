/*
 * Describes a placement grid as a COM interface. It first repeats the guide members, then adds
 * grid settings with a separate getter and setter for each: name, priority, colours, origin, draw
 * modes and multipliers, display unit and origin visibility.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("0CF8FBBA-1CAC-49CD-B45C-806811BFD897")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PlacementGrid : IPCB_PlacementGuide
    {
        /// <summary>
        /// An IUnknown interface gets native slots only for the members it declares itself, not for
        /// inherited ones. So these first five repeat IPCB_PlacementGuide in its exact order, and
        /// reordering or removing any of them shifts every later slot.
        /// </summary>
        uint GetProperty_Color();
        void SetProperty_Color([In] uint argValue);
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetOwnerBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsMCADSource();

        // Getters
        uint GetProperty_Priority();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_NameW();
        uint GetProperty_ColorLarge();
        /// <summary>
        /// Booleans here are marshalled as one byte (I1) rather than the four-byte default, so both
        /// sides must agree on that width.
        /// </summary>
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

        // Setters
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
        void SetProperty_ShowOrigin([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShowOrigin();
    }
}
