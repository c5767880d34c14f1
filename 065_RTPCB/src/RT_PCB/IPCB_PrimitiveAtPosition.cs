/*
 * Declares a COM interface that reads or replaces the IPCB_Primitive held at an int position under
 * a TObjectId, with vtable slots in declaration order.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("CC9575E2-427D-468F-91CA-6DF3C1EAD6F4")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_PrimitiveAtPosition
{
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Primitive GetPrimitiveAtPosition(TObjectId argObjectId, int argPosition);

	void SetPrimitiveAtPosition(TObjectId argObjectId, int argPosition, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
}
