/*
 * Declares a COM interface for an int-indexed collection of IPCB_PrimitiveList pointers, offering
 * get, count, add, delete by index and clear, in fixed vtable order.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("03F95CCB-9309-48D3-B1F4-45135EF02B1F")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_PrimitiveGroups
{
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_PrimitiveList Get(int argIndex);

	int GetCount();

	void Add([In][MarshalAs(UnmanagedType.Interface)] IPCB_PrimitiveList argPrimList);

	void Delete(int argIndex);

	void ClearAll();
}
