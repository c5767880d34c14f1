/*
 * Declares a COM interface with one test taking another IPCB_Primitive and a flag about pads on
 * non-signal layers, answering with a one-byte bool.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("01B4BA5B-830F-4D36-9475-574E8B257DAC")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_PrimitiveTouching
{
	[return: MarshalAs(UnmanagedType.I1)]
	bool PrimitiveTouch([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrim, [MarshalAs(UnmanagedType.I1)] bool argCheckPadsOnNonSignalLayers);
}
