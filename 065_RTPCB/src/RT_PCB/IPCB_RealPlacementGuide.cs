using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_PlacementGuideLine (IPCB_PlacementGuideLine.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RealPlacementGuide : IPCB_PlacementGuide
    {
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
