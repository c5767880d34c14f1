/*
 * A stdcall callback type passed to unmanaged code, receiving one pad via library as a COM
 * interface.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void TPCB_PadViaLibaryEnumProc([In, MarshalAs(UnmanagedType.Interface)] IPCB_PadViaLibrary ALibrary);
}
