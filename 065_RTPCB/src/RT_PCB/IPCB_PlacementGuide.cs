/*
 * Base COM contract for placement guides: a colour as an unsigned integer, the raw object address,
 * the owning board and a one-byte MCAD source flag.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("51A7D36E-4A4F-4C67-9EA9-00DDFE2F9945")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PlacementGuide
    {
        uint GetProperty_Color();
        void SetProperty_Color([In] uint argValue);

        IntPtr I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetOwnerBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsMCADSource();
    }
}
