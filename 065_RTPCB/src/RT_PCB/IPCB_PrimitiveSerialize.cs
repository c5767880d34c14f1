/*
 * Declares a COM interface that exports state into, or imports it from, an IWideParameterList
 * passed across as a COM interface pointer.
 */
using System.Runtime.InteropServices;
using RT_ParameterList;

namespace RT_PCB;

[ComVisible(true)]
[Guid("2B48D469-F02E-45B6-9EA5-4AA68A146EEC")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_PrimitiveSerialize
{
	void ExportToParameters([MarshalAs(UnmanagedType.Interface)] IWideParameterList argParameters);

	void ImportFromParameters([MarshalAs(UnmanagedType.Interface)] IWideParameterList argParameters);
}
