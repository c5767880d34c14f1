/*
 * A COM enumerator over custom reliefs: callers advance with MoveNext, which returns a one-byte
 * boolean, and read the item with GetCurrent.
 */
using System;
using System.Runtime.InteropServices;

namespace CustomReliefEnumerator_intf
{
	[Guid("E2D3F5A1-8C7B-4D2E-9F1A-3B5C7D9E0F12"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICustomReliefEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<PcbCustomReliefDefs.TCustomRelief>
	{
		PcbCustomReliefDefs.TCustomRelief GetCurrent();
		[return: MarshalAs(UnmanagedType.I1)]
		bool MoveNext();
	}
}
