/*
 * Declares a COM interface over a polygon built from indexed contours, each carrying a hole flag.
 * It offers count and contour getters, add calls that return the added contour, Replicate, area,
 * and FixupSelfIntersections and ArrangeContours, which take no arguments.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("91C15602-8DB1-4BCD-88D7-03202751ABFC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometricPolygon {
        #region		methods
        int GetState_Count();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Contour GetState_Contour(int argI);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsHole(int argI);
        /// <summary>
        /// Returns a raw IntPtr with no marshaling, unlike the interface-typed contour getters.
        /// </summary>
        IntPtr GetState_Polygon();
        void SetState_IsHole(int argI, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// AddContourIsHole sets the hole flag as it adds the contour, while AddContour and
        /// AddEmptyContour take no flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Contour AddContourIsHole([MarshalAs(UnmanagedType.Interface)] IPCB_Contour argContour, [MarshalAs(UnmanagedType.I1)] bool argIsHole);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Contour AddContour([MarshalAs(UnmanagedType.Interface)] IPCB_Contour argContour);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Contour AddEmptyContour();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon Replicate();
        double GetState_Area();
        void FixupSelfIntersections();
        void ArrangeContours();
        #endregion		methods
    }
}
