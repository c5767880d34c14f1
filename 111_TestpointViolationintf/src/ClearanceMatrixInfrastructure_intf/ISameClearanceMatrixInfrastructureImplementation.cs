/*
 * Declares a COM-visible contract, based on IUnknown, for a clearance matrix whose cells,
 * addressed by a row name and type and a column name and type, each hold a gap-by-layer
 * constraint, with a base rule alongside. Native and managed wrappers are exchanged as a pair of
 * getter/setter calls, and DoDispose's flag chooses whether the native wrapper is destroyed too.
 * Clearance queries take two primitives, sometimes with a layer, and return a one-byte success
 * flag next to an out value. PairStringMatrixItemType pairs a name with a matrix item type.
 */
using Melnotro.Pcb.DataModel.Net.Common;
using BaseImplementation_intf;
using ClearanceMatrixInfrastructure_intf;
using Rule_ClearanceGapByLayer_intf;
using System;
using System.Runtime.InteropServices;


namespace ClearanceMatrixInfrastructure_intf
{
    /// <summary>
    /// Native callers bind to an IUnknown-based interface by vtable slot in declaration order, so
    /// reordering, inserting or removing members shifts every later slot. The fixed Guid is the
    /// identity that QueryInterface matches.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2e88a0aa-ceb1-53ad-911e-a5bc50e4f973")]
    public interface ISameClearanceMatrixInfrastructureImplementation : IClearanceMatrixInfrastructureImplementation, IBaseImplementation

    {
        /// <summary>
        /// The native wrapper crosses the boundary as a raw IntPtr, so this declaration applies no
        /// marshalling or reference counting to it.
        /// </summary>
        [ComVisible(true)]
        IntPtr GetOrCreateNativeWrapper();
        [ComVisible(true)]
        void SetNativeWrapper(IntPtr argValue);
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        [ComVisible(true)]
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshalled as a single byte (I1), not as the default four-byte Win32 BOOL,
        /// so the native side must declare a one-byte boolean.
        /// </summary>
        [ComVisible(true)]
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [ComVisible(true)]
        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IClearanceGapByLayerConstraintImplementation argBaseRule);
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceGapByLayerConstraintImplementation GetState_BaseRule();
        [ComVisible(true)]
        void SetState_BaseRule([In][MarshalAs(UnmanagedType.Interface)] IClearanceGapByLayerConstraintImplementation argValue);
        /// <summary>
        /// COM has no overloading, so each MaxGap and MinGap overload gets its own vtable slot in
        /// the order written here, and native code tells them apart by position, not by name.
        /// </summary>
        [ComVisible(true)]
        Int32 MaxGap();
        [ComVisible(true)]
        Int32 MinGap();
        [ComVisible(true)]
        Int32 MaxGap([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [ComVisible(true)]
        Int32 MinGap([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [ComVisible(true)]
        Int32 MaxGap(RT_PCB.TObjectId argObjectId);
        /// <summary>
        /// A cell is addressed by two name-and-type pairs, and the names cross as BSTRs.
        /// SetCellRule takes the same four arguments followed by the constraint to store.
        /// </summary>
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearanceGapByLayerConstraintImplementation GetCellRule([In][MarshalAs(UnmanagedType.BStr)] string argRowName, RT_PCB.TMatrixItemType argRowType, [In][MarshalAs(UnmanagedType.BStr)] string argColName, RT_PCB.TMatrixItemType argColType);
        [ComVisible(true)]
        void SetCellRule([In][MarshalAs(UnmanagedType.BStr)] string argRowName, RT_PCB.TMatrixItemType argRowType, [In][MarshalAs(UnmanagedType.BStr)] string argColName, RT_PCB.TMatrixItemType argColType, [In][MarshalAs(UnmanagedType.Interface)] IClearanceGapByLayerConstraintImplementation argValue);
        [ComVisible(true)]
        void AddMatrixItem([In][MarshalAs(UnmanagedType.BStr)] string argItemName, RT_PCB.TMatrixItemType argItemType);
        [ComVisible(true)]
        void RemoveMatrixItem([In][MarshalAs(UnmanagedType.BStr)] string argItemName, RT_PCB.TMatrixItemType argItemType);
        [ComVisible(true)]
        void RemoveAllMatrixItems();
        /// <summary>
        /// The hash destination is an untyped pointer supplied by the caller, so its size and
        /// layout are agreed outside this signature.
        /// </summary>
        [ComVisible(true)]
        void GetHash([In] IntPtr argHash);
        [ComVisible(true)]
        void EnumerateRules([In][MarshalAs(UnmanagedType.Interface)] MatrixRuleEnumProc_intf.IMatrixRuleEnumProc argProc);
        [ComVisible(true)]
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IClearanceMatrixInfrastructureImplementation argTarget);
        /// <summary>
        /// GetClearance, GetClearanceOnLayers and the hole queries return a one-byte bool and hand
        /// back the value through an out parameter. The variants that return per-layer values use a
        /// layer/coordinate pair array instead of a single Int32.
        /// </summary>
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetClearance([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, RT_PCB.TV7_LayerWrapper argLayer, out Int32 argValue);
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.I1)]

        bool GetClearance([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, out Int32 argValue);
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetClearanceOnLayers([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, [MarshalAs(UnmanagedType.Interface)] out DynLayerCoordPairArray_intf.IDynLayerCoordPairArray argValue);
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetHoleClearance([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, out Int32 argValue);
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetHoleClearances([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.Interface)] out DynLayerCoordPairArray_intf.IDynLayerCoordPairArray argValue);
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetHoleClearanceOnLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, RT_PCB.TV7_LayerWrapper argLayer, out Int32 argValue);
        [ComVisible(true)]
        Int32 GetState_CollisionExpansion();
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetActualRulesToCheck([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        /// <summary>
        /// TRuleInfo is passed by ref, so the struct is marshalled in and back out, which lets the
        /// implementation both read and fill it.
        /// </summary>
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetActualRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, ref ClearanceMatrixInfrastructureDefs.TRuleInfo argRuleInfo);
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool MatrixItemsExists();
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PairStringMatrixItemTypeEnumerable_intf.IPairStringMatrixItemTypeEnumerable MatrixItems();
    }
    /// <summary>
    /// Holds an item name together with its matrix item type, the same two values that
    /// AddMatrixItem and RemoveMatrixItem take.
    /// </summary>
    public readonly struct PairStringMatrixItemType
    {
        public readonly string Key;
        public readonly RT_PCB.TMatrixItemType Value;
    }
}
