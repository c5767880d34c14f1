/*
 * Describes a placement guide line. It repeats the guide members, then adds an enabled flag, a
 * source primitive, integer X and Y coordinates, origin setting and moving, and four orientation
 * tests.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("139AAE11-F1C1-420B-995F-4D3C33A54AC0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PlacementGuideLine : IPCB_RealPlacementGuide, IPCB_PlacementGuide
    {
        /// <summary>
        /// These five mirror IPCB_PlacementGuide in the same order, because an IUnknown interface
        /// gets native slots only for what it declares itself.
        /// </summary>
        uint GetProperty_Color();
        void SetProperty_Color([In] uint argValue);

        IntPtr I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetOwnerBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsMCADSource();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_SourceObject();

        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetProperty_X();
        int GetProperty_Y();

        void SetProperty_X([In] int argValue);
        void SetProperty_Y([In] int argValue);

        /// <summary>
        /// SetOrigin and MoveOriginTo each take an X and Y pair. Their slots sit between the
        /// coordinate setters and the orientation tests, and that order must be kept.
        /// </summary>
        void SetOrigin([In] int argx, [In] int argy);
        void MoveOriginTo([In] int argX, [In] int argY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVertical();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHorizontal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPlus45Degrees();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMinus45Degrees();
    }
}
