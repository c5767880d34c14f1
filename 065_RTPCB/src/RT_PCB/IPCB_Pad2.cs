/*
 * Extends the pad interface with pad-stack and surface-mount tests, size/shape and cache
 * validation calls, layer iterators, corner-radius reads and pin package length. Several members
 * repeat names already declared on IPCB_Pad. Each declaration occupies its own slot, so removing a
 * repeat would shift every later slot the native side binds to.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_Pad4 (IPCB_Pad4.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Pad2 : IPCB_Pad
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPadStack();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSurfaceMount();

        TPlaneConnectionStyle PlaneConnectionStyleForLayer(TV6_Layer argLayer);

        /// <summary>
        /// These validation and cache calls take no arguments and return nothing, so their effect
        /// can only be seen through the getters.
        /// </summary>
        void InvalidateSizeShape();

        void ValidateSizeShape();

        void ReValidateSizeShape();

        void UpdateCache();

        void InvalidateCache();

        int GetState_JumperID();

        void SetState_JumperID(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVirtualPin();

        /// <summary>
        /// Both iterators come back as interface wrappers. StackLayerIterator needs the board
        /// passed in, while DefinitionLayerIterator takes nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerIterator DefinitionLayerIterator();

        void ClearStackSizeAndShapes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SolderMaskExpansionFromHoleEdge();

        void SetState_SolderMaskExpansionFromHoleEdge([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SolderMaskExpansionFromHoleEdgeWithRule();

        int GetState_HolePositiveTolerance();

        void SetState_HolePositiveTolerance(int argValue);

        int GetState_HoleNegativeTolerance();

        void SetState_HoleNegativeTolerance(int argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink GetState_TemplateLink();

        int GetState_CornerRadiusOnLayer(Basic.TV7_Layer argL);

        /// <summary>
        /// Corner radius is read per layer both as an int size and as a byte percentage. Only the
        /// stack percentage has a setter in this interface.
        /// </summary>
        byte GetState_CRPercentageOnLayer(Basic.TV7_Layer argL);

        byte GetState_StackCRPctOnLayer(Basic.TV7_Layer argL);

        void SetState_StackCRPctOnLayer(Basic.TV7_Layer argL, byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerIterator StackLayerIterator([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

        int GetState_PinPackageLength();

        void SetState_PinPackageLength(int argValue);
    }
}
