/*
 * Exposes, through an IUnknown-based COM interface, the stored state of one trace impedance entry:
 * its profile, sub-stack, signal and reference layers, enable and lock flags, calculated impedance
 * and error, width and gap with their limits, etch factor, propagation speed, plane clearance and
 * solder-mask settings. Each value is a plain getter and setter pair, and the interface ties no
 * pair to another. Nothing here keeps a width between its minimum and maximum or a gap inside its
 * range.
 */
using System;
using System.Runtime.InteropServices;
using Basic;

namespace PCBDataModel.Interfaces.LayerObj;

/// <summary>
/// COM calls these methods through vtable slots in declaration order. Inserting, removing or
/// reordering members breaks any caller built against the current layout, and so does changing the
/// IID below.
/// </summary>
[ComVisible(true)]
[Guid("83DD1E4C-54CC-403A-A746-7F9418757824")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCBDM_TraceImpedance : GenericObject.IPCBDM_Object
{
	/// <summary>
	/// Returns a raw pointer, and the runtime neither tracks nor frees whatever it points to.
	/// </summary>
	IntPtr UID();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_ImpedanceProfile GetState_ImpedanceProfile();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_LayerStack GetState_SubStack();

	TV7_Layer GetState_Layer();

	TV7_Layer GetState_RefTopLayer();

	void SetState_RefTopLayer(TV7_Layer argValue);

	TV7_Layer GetState_RefBottomLayer();

	void SetState_RefBottomLayer(TV7_Layer argValue);

	/// <summary>
	/// Booleans here cross as one byte (I1), not as a four-byte Win32 BOOL, so both sides must use
	/// that size.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsEnabled();

	void SetState_IsEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsTraceWidthLocked();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsTraceGapLocked();

	void SetState_IsTraceWidthLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_IsTraceGapLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

	double GetState_CalculatedImpedance();

	void SetState_CalculatedImpedance(double argValue);

	double GetState_ImpedanceError();

	void SetState_ImpedanceError(double argValue);

	int GetState_TraceWidth();

	void SetState_TraceWidth(int argValue);

	int GetState_TraceMinWidth();

	void SetState_TraceMinWidth(int argValue);

	int GetState_TraceMaxWidth();

	void SetState_TraceMaxWidth(int argValue);

	double GetState_EtchFactor();

	void SetState_EtchFactor(double argValue);

	int GetState_DiffPairGap();

	void SetState_DiffPairGap(int argValue);

	int GetState_DiffPairMinGap();

	void SetState_DiffPairMinGap(int argValue);

	int GetState_DiffPairMaxGap();

	void SetState_DiffPairMaxGap(int argValue);

	double GetState_PropagationSpeed();

	void SetState_PropagationSpeed(double argValue);

	int GetState_ClearanceToPlane();

	void SetState_ClearanceToPlane(int argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_UseSolderMask();

	void SetState_UseSolderMask([MarshalAs(UnmanagedType.I1)] bool argValue);

	int GetState_SolderMaskThicknessBetweenTraces();

	void SetState_SolderMaskThicknessBetweenTraces(int argValue);

	int GetState_SolderMaskThicknessOnTopOfTraces();

	void SetState_SolderMaskThicknessOnTopOfTraces(int argValue);
}
