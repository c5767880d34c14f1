/*
 * Declares the IUnknown-based COM vtable for reading and editing one trace-impedance record. Its
 * profile, sub-stack and layer are read-only here, while reference layers, lock flags, width and
 * gap limits, etch factor, propagation speed, plane clearance and solder-mask values come in
 * get/set pairs. Slots follow declaration order, so the sequence must match the native object
 * exactly.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("B43E7671-1A3D-4712-A498-DB4092120398"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_TraceImpedance
    {
        /// <summary>
        /// Returns a raw pointer-sized value as IntPtr; the marshaller neither reference-counts nor
        /// releases whatever it refers to, so holding it conveys no ownership.
        /// </summary>
        IntPtr I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ImpedanceProfile GetState_ImpedanceProfile();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack GetState_SubStack();

        Basic.TV7_Layer GetState_Layer();

        Basic.TV7_Layer GetState_RefTopLayer();

        void SetState_RefTopLayer(Basic.TV7_Layer argValue);

        Basic.TV7_Layer GetState_RefBottomLayer();

        void SetState_RefBottomLayer(Basic.TV7_Layer argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEnabled();

        void SetState_IsEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Both lock getters come before both lock setters, breaking the get/set pairing used
        /// elsewhere; this order is part of the slot layout and must not be regrouped.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTraceWidthLocked();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTraceGapLocked();

        void SetState_IsTraceWidthLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_IsTraceGapLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Double and int values cross unconverted, as 8-byte floating point and 32-bit signed
        /// integers; no unit conversion or range check is applied on this side.
        /// </summary>
        Double GetState_CalculatedImpedance();

        void SetState_CalculatedImpedance(Double argValue);

        Double GetState_ImpedanceError();

        void SetState_ImpedanceError(Double argValue);

        int GetState_TraceWidth();

        void SetState_TraceWidth(int argValue);

        int GetState_TraceMinWidth();

        void SetState_TraceMinWidth(int argValue);

        int GetState_TraceMaxWidth();

        void SetState_TraceMaxWidth(int argValue);

        Double GetState_EtchFactor();

        void SetState_EtchFactor(Double argValue);

        int GetState_DiffPairGap();

        void SetState_DiffPairGap(int argValue);

        int GetState_DiffPairMinGap();

        void SetState_DiffPairMinGap(int argValue);

        int GetState_DiffPairMaxGap();

        void SetState_DiffPairMaxGap(int argValue);

        Double GetState_PropagationSpeed();

        void SetState_PropagationSpeed(Double argValue);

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
}
