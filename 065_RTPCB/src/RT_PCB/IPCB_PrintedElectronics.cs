/*
 * Declares a COM interface that returns an IPrintedElectronics pointer and a one-byte bool from
 * IsPrintedElectronics.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("20DCB238-2A55-4336-AA09-687BE991E242")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_PrintedElectronics
{
	[return: MarshalAs(UnmanagedType.Interface)]
	IPrintedElectronics GetPrintedElectronics();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsPrintedElectronics();
}
