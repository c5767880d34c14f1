/*
 * Describes a placement guide snap point. It has the guide members, an enabled flag, a source
 * primitive and integer X and Y accessors, but none of the guide line's origin or orientation
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("B200215F-C0DC-4C73-92AD-D0C3225004D6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PlacementGuideSnapPoint : IPCB_RealPlacementGuide, IPCB_PlacementGuide
    {
        /// <summary>
        /// This repeats IPCB_PlacementGuide in order, since only members declared here get native
        /// slots.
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
    }
}
