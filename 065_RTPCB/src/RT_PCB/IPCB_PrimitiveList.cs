/*
 * Declares a COM interface for an int-indexed collection of IPCB_Primitive pointers. Besides Get
 * and Delete by index, it offers Contains and Remove, which take the primitive itself, and
 * Contains answers with a one-byte bool.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("4AC3FC9B-AEEF-45AD-A3F6-79EFC0E1A951")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_PrimitiveList
{
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Primitive Get(int argIndex);

	int GetCount();

	void Add([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrim);

	void Delete(int argIndex);

	void ClearAll();

	[return: MarshalAs(UnmanagedType.I1)]
	bool Contains([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

	void Remove([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
}
