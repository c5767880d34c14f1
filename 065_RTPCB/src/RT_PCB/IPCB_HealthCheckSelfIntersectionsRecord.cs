/*
 * Defines the COM interface for a health-check record about a self-intersecting primitive. Beyond
 * the check id, violation count and primitive, it exposes a count and a point lookup by position.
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
	#region IPCB_HealthCheckSelfIntersectionsRecord
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("88F21509-178C-4760-AE45-CF6EA3B8EB8B")]
	public interface IPCB_HealthCheckSelfIntersectionsRecord : IPCB_HealthCheckPrimitiveRecord, IPCB_HealthCheckRecord
	{
		THealthCheckId GetCheckId();
		int GetViolationsCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Primitive GetPrimitive();
		int GetCount();
		TCoordPoint GetPoint(int argPos);
	}
	#endregion
}
