/*
 * Defines the COM interface for an impedance profile that reports its master layer stack. It holds
 * names, a target impedance and tolerance as doubles, and diff-pair and coplanar flags. It also
 * keeps trace-impedance entries that can be listed by count and index, looked up, created or
 * removed.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using PCB;
using branevio;
using Integrated;
using AD21;
using rt_pw;

namespace RT_PCB
{
	#region IPCB_ImpedanceProfile
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("FAD3A44C-B3BD-48DC-9625-6C2694EF4448")]
	public interface IPCB_ImpedanceProfile
	{
		IntPtr I_ObjectAddress();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_MasterLayerStack GetState_MasterLayerStack();
		string GetState_ID();
		string GetState_Name();
		void SetState_Name(string argValue);
		string GetState_DisplayName();
		void SetState_DisplayName(string argValue);
		double GetState_Impedance();
		void SetState_Impedance(double argValue);
		double GetState_ImpedanceTolerance();
		void SetState_ImpedanceTolerance(double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsDiffPair();
		void SetState_IsDiffPair([MarshalAs(UnmanagedType.I1)] bool argValue);
		int GetTraceImpedanceCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_TraceImpedance GetTraceImpedanceByIndex(int argIndex);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_TraceImpedance GetTraceImpedanceForLayer([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argSubstack, TV7_Layer argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_TraceImpedance CreateTraceImpedance([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argSubstack, TV7_Layer argLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool RemoveTraceImpedance([MarshalAs(UnmanagedType.Interface)] IPCB_TraceImpedance argTraceImpedance);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsCoplanar();
		void SetState_IsCoplanar([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// AssignID is the only member that takes an ID. It marshals that ID explicitly as a BSTR,
		/// the form the string getters use by default.
		/// </summary>
		void AssignID([In, MarshalAs(UnmanagedType.BStr)] string argId);
	}
	#endregion
}
