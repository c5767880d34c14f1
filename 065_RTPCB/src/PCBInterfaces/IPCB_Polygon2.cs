using System;
using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    /// <summary>
    /// The host's polygon pour, second version: whether it is shelved and the net it gets back when restored.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Polygon2 : RT_PCB.IPCB_Polygon
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Shelved();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RestoreNetName();

        /// <summary>Takes the pour off the board (its net kept to restore), or puts it back.</summary>
        void Shelve();

        void UnShelve();

        void SetState_NeckWidthFromRule([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DrawDeadCopper([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NeckWidthFromRule();

        // Whether the polygon's poured copper is out of date (it must be repoured).
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CopperPourInvalid();
    }
}
