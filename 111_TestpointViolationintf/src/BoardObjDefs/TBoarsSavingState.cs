/*
 * Holds the primitive being edited, in a packed sequential struct whose field marshals as a COM
 * interface pointer.
 */
using System.Runtime.InteropServices;
using PcbInt = RT_PCB;

namespace BoardObjDefs
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TBoarsSavingState
    {
        [MarshalAs(UnmanagedType.Interface)]
        public PcbInt.IPCB_Primitive PrimitiveInEdit;
    }
}
