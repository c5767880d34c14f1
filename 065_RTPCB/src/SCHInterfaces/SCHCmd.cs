/*
 * Declares two COM-visible, IUnknown-based interfaces. ICmd is a command object with lifecycle
 * calls, drawing, state-string exchange and per-event input handlers. ICmdRunner accepts ICmd
 * instances through RunCommand or RunCommandAsync and passes them window messages or replayed
 * string data. An ICmd can expose a nested ICmd through GetSubCmd. Every bool crossing the
 * boundary is marshalled as a one-byte value and every string as a BSTR, so native callers must
 * use matching types.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
	/// <summary>
	/// Native callers reach these methods by vtable position, which follows declaration order, so
	/// members must not be reordered or inserted mid-list.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("48920054-6E5C-4CFB-8867-06600571FC7C")]
	public interface ICmd
	{
		// Methods
		void Init();

		void Finish();

		void Cancel();

		/// <summary>
		/// I1 gives the native side a one-byte boolean instead of the default four-byte BOOL; both
		/// Draw arguments use the same layout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Draw([MarshalAs(UnmanagedType.I1)] bool argForce, [MarshalAs(UnmanagedType.I1)] bool argIsTriggeredByProcessedMessage);

		/// <summary>
		/// The string comes back as a BSTR, which under COM rules the caller must free.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCreationParams();

		[return: MarshalAs(UnmanagedType.I1)]
		bool SetStateFromString([MarshalAs(UnmanagedType.BStr)] string argState);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDone();

		[return: MarshalAs(UnmanagedType.I1)]
		bool FinishedSuccessfully();

		[return: MarshalAs(UnmanagedType.I1)]
		bool ProcessDone();

		[return: MarshalAs(UnmanagedType.Interface)]
		ISCH_GraphicalViewInterface GetSchView();

		void OnTimer();

		void OnPaint(TMsg argMsg);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ProcessMessage(TMsg argMsg);

		void OnMouseMove(TLocation argPoint);

		void OnLButtonDown(TLocation argPoint);

		void OnLButtonUp(TLocation argPoint);

		void OnLButtonDblClick(TLocation argPoint);

		void OnRButtonDown(TLocation argPoint);

		void OnRButtonUp(TLocation argPoint);

		void OnRButtonDblClick(TLocation argPoint);

		void OnMButtonDown(TLocation argPoint);

		void OnMButtonUp(TLocation argPoint);

		void OnWheelDown(TLocation argPoint, int argWheelSteps);

		void OnWheelUp(TLocation argPoint, int argWheelSteps);

		[return: MarshalAs(UnmanagedType.I1)]
		bool OnKeyDown(int argKey);

		[return: MarshalAs(UnmanagedType.I1)]
		bool OnKeyUp(int argKey);

		[return: MarshalAs(UnmanagedType.I1)]
		bool OnSysKeyDown(int argKey);

		[return: MarshalAs(UnmanagedType.I1)]
		bool OnSysKeyUp(int argKey);

		void OnPauseRunningProcess();

		void OnResumeRunningProcess();

		/// <summary>
		/// Returns another ICmd, so commands can nest.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ICmd GetSubCmd();

		[return: MarshalAs(UnmanagedType.Interface)]
		IEventHandlersList GetHandlers();

		[return: MarshalAs(UnmanagedType.I1)]
		bool CanPauseProcess();
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("7FF9935B-E876-447B-AC5D-19931E23BA82")]
	public interface ICmdRunner
	{
		// Methods
		[return: MarshalAs(UnmanagedType.I1)]
		bool ProcessMessage(IntPtr argWndHandle, ref TMessage argMsg);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ProcessMessage(ref TMsg argMsg);

		/// <summary>
		/// The BSTR is marked In, so it is marshalled only into the call and not copied back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ReplayMessage([MarshalAs(UnmanagedType.BStr)][In] string argData);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ReplayCmdState([MarshalAs(UnmanagedType.BStr)][In] string argData);

		[return: MarshalAs(UnmanagedType.I1)]
		bool RunCommand([MarshalAs(UnmanagedType.Interface)][In] ICmd argCmd);

		void RunCommandAsync([MarshalAs(UnmanagedType.Interface)][In] ICmd argCmd);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPaused();

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasRunningProcess();

		void PauseRunningProcess();

		void ResumeRunningProcess();

		void AbortRunningProcess();

		void BeginPenHandling();

		void EndPenHandling();

		[return: MarshalAs(UnmanagedType.I1)]
		bool InPointerHandling();

		[return: MarshalAs(UnmanagedType.I1)]
		bool InMsgProcessing();

		[return: MarshalAs(UnmanagedType.I1)]
		bool CanPauseProcess();
	}
}
