/*
 * Defines the COM interface for reading a health-check record tied to a design rule: the check id,
 * a violation count, the primitive involved and the rule itself, each object as an interface
 * pointer.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using PCB;
using branevio;
using rt_pw;
using Integrated;
using AD21;

namespace RT_PCB
{
	#region IPCB_HealthCheckRuleRecord
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("4BEF24DF-FD18-46A7-99DE-89800D016D92")]
	public interface IPCB_HealthCheckRuleRecord : IPCB_HealthCheckPrimitiveRecord, IPCB_HealthCheckRecord
	{
		THealthCheckId GetCheckId();
		int GetViolationsCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Primitive GetPrimitive();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Rule GetRule();
	}
	#endregion
}
