/*
 * Describes one kind of health check to COM callers: its description text and whether it is
 * active, navigable or fixable. It can turn one of its records into a display representation, or
 * navigate to a record at a given position.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using PCB;
using branevio;
using Integrated;
using AD21;

namespace RT_PCB
{
	#region IPCB_HealthCheckTypeTrait
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("B6DC5A1D-FB7D-423A-B4F8-6A1FDF0A6411")]
	public interface IPCB_HealthCheckTypeTrait
	{
		string GetHealthCheckDescription();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHealthCheckActive();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation([In, MarshalAs(UnmanagedType.Interface)] IPCB_HealthCheckRecord argHealthCheckRecord);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsNavigatable();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFixable();
		void NavigateTo([In, MarshalAs(UnmanagedType.Interface)] IPCB_HealthCheckRecord argRecord, int argPos);
	}
	#endregion
}
