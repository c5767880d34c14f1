/*
 * Stores which health checks are switched on, keyed by THealthCheckId, and turns that state into a
 * string and back.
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
	#region IPCB_HealthChecksStorage
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("53FB07FB-08F3-485E-BB6F-13E0FAE0F983")]
	public interface IPCB_HealthChecksStorage
	{
		/// <summary>
		/// argEnabled crosses the boundary as a one-byte bool, and the getters below return
		/// one-byte bools too.
		/// </summary>
		void SetHealthCheckEnabled(THealthCheckId argID, [MarshalAs(UnmanagedType.I1)] bool argEnabled);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetHealthCheckEnabled(THealthCheckId argID);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDefault();
		string Serialize();
		void Deserialize(string argSerializedStr);
	}
	#endregion
}
