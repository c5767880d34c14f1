/*
 * Declares a COM interface of two parameterless void methods, kept in fixed vtable order under its
 * IID.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("94A8EFEE-9BA9-441B-84A9-FF7162EC71C0")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_PrimitiveComparator
{
	void DoNotUse_Compare_0();

	void DoNotUse_CompareGroup_1();
}
