/*
 * Declares a COM primitive for a differential pair. It holds a name, the positive and negative
 * nets as IPCB_Net references, and a gather-control flag sent as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_DifferentialPair : IPCB_Primitive
    {
        string GetState_Name();

        /// <summary>
        /// The name is marshalled as a BSTR, which is also the interop default for strings on a COM
        /// interface.
        /// </summary>
        void SetState_Name([MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Net GetState_PositiveNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Net GetState_NegativeNet();

        /// <summary>
        /// Each net is set by its own call, so the two nets are assigned separately.
        /// </summary>
        void SetState_PositiveNet([MarshalAs(UnmanagedType.Interface)] IPCB_Net argNet);

        void SetState_NegativeNet([MarshalAs(UnmanagedType.Interface)] IPCB_Net argNet);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_GatherControl();

        void SetState_GatherControl([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    }
}
