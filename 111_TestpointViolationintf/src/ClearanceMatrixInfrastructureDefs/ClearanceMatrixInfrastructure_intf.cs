/*
 * Defines TRuleInfo, a value record passed by reference to GetActualRule, and the COM-visible,
 * IUnknown-based interface to a clearance matrix built on a base ClearanceGapByLayer rule. The
 * interface reads and writes that base rule, reads and writes per-cell rules keyed by two
 * name-and-type pairs, and adds and removes matrix items. It also answers gap and clearance
 * queries for primitives, some of them per layer. Its vtable holds only the members declared here,
 * in declaration order, so the wrapper members are restated with new and each overload takes a
 * separate slot.
 */
namespace ClearanceMatrixInfrastructureDefs
{
    /// <summary>
    /// Without a StructLayout attribute a C# struct uses sequential layout, so field order fixes
    /// the layout seen by native code, and reordering or inserting fields changes it.
    /// </summary>
    public struct TRuleInfo
    {
        /// <summary>
        /// Rule is pointer-sized, so the struct's size and the offsets of later fields differ
        /// between 32-bit and 64-bit processes.
        /// </summary>
        public nint Rule;

        /// <summary>
        /// Each item name is paired with a TMatrixItemType, matching the name-and-type pairs that
        /// GetCellRule and SetCellRule take for rows and columns.
        /// </summary>
        public string DoNotUse_ItemName1;
        public RT_PCB.TMatrixItemType ItemType1;
        public string DoNotUse_ItemName2;
        public RT_PCB.TMatrixItemType ItemType2;
    }
}

namespace ClearanceMatrixInfrastructure_intf
{
    /// <summary>
    ///    Generated from IDL interface: IClearanceMatrixInfrastructureImplementation
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("f4227b40-b3e3-5633-823d-802d41a39292")]
    public interface IClearanceMatrixInfrastructureImplementation: BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Restated with new so that this interface's vtable holds the slot; reordering, adding or
        /// removing members shifts every later slot and breaks callers built against the existing
        /// order.
        /// </summary>
        new //virtual
        nint GetOrCreateNativeWrapper();

        new //virtual
        void SetNativeWrapper([System.Runtime.InteropServices.In] nint argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new //virtual
        object GetOrCreateManagedWrapper();

        new //virtual
        void SetManagedWrapper([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

        new //virtual
        void DoDispose([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The base rule arrives as an interface pointer, and GetState_BaseRule and
        /// SetState_BaseRule below read and write a reference of the same interface type.
        /// </summary>
        void InitAfterCreation([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation argBaseRule);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation GetState_BaseRule();

        void SetState_BaseRule([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation argValue);

        /// <summary>
        /// COM has no overloading, so the argument-free, primitive and object-id forms of MaxGap
        /// and MinGap each take their own vtable slot in the order declared, and type-library
        /// export gives overloads distinct names.
        /// </summary>
        int MaxGap();

        int MinGap();

        int MaxGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        int MinGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Only MaxGap has this form, which takes a TObjectId by value in place of a primitive
        /// interface pointer.
        /// </summary>
        int MaxGap([System.Runtime.InteropServices.In] RT_PCB.TObjectId argObjectId);

        /// <summary>
        /// Cells are addressed by a row and a column, each a BSTR name plus a matrix item type. The
        /// type arguments have no In attribute, which makes no difference for a value type passed
        /// by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation GetCellRule([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argRowName, RT_PCB.TMatrixItemType argRowType, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argColName, RT_PCB.TMatrixItemType argColType);

        void SetCellRule([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argRowName, RT_PCB.TMatrixItemType argRowType, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argColName, RT_PCB.TMatrixItemType argColType, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation argValue);

        /// <summary>
        /// Matrix items are identified by the same BSTR name and item type pair that addresses
        /// cells.
        /// </summary>
        void AddMatrixItem([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argItemName, RT_PCB.TMatrixItemType argItemType);

        void RemoveMatrixItem([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argItemName, RT_PCB.TMatrixItemType argItemType);

        void RemoveAllMatrixItems();

        void GetHash([System.Runtime.InteropServices.In] nint argHash);

        /// <summary>
        /// The callback arrives as an interface pointer, so each call the implementation makes back
        /// into argProc is a COM call through that pointer.
        /// </summary>
        void EnumerateRules([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] MatrixRuleEnumProc_intf.IMatrixRuleEnumProc argProc);

        /// <summary>
        /// CopyTo targets another instance of this same interface, not a general container.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IClearanceMatrixInfrastructureImplementation argTarget);

        /// <summary>
        /// argValue is out, so any C# implementation must assign it on every path before returning,
        /// including paths that return false. This overload takes a layer, and the next one is the
        /// same without it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetClearance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, RT_PCB.TV7_LayerWrapper argLayer, out int argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetClearance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, out int argValue);

        /// <summary>
        /// The per-layer forms hand back an IDynLayerCoordPairArray through an out interface
        /// pointer rather than a single int.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetClearanceOnLayers([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out DynLayerCoordPairArray_intf.IDynLayerCoordPairArray argValue);

        /// <summary>
        /// The primitive with the hole comes first and the other primitive second, in all three
        /// hole queries.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetHoleClearance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, out int argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetHoleClearances([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out DynLayerCoordPairArray_intf.IDynLayerCoordPairArray argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetHoleClearanceOnLayer([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitiveWithHole, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, RT_PCB.TV7_LayerWrapper argLayer, out int argValue);

        int GetState_CollisionExpansion();

        /// <summary>
        /// The object result crosses as a COM interface pointer rather than a VARIANT, so callers
        /// must cast it or query it for a specific interface before use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetActualRulesToCheck([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        /// <summary>
        /// argRuleInfo is ref, so the caller must pass an initialised TRuleInfo, and the
        /// implementation may overwrite any of its fields, including Rule and both string fields.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetActualRule([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, ref ClearanceMatrixInfrastructureDefs.TRuleInfo argRuleInfo);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEmpty();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MatrixItemsExists();

        /// <summary>
        /// The result is an IPairStringMatrixItemTypeEnumerable interface pointer, while IsEmpty
        /// and MatrixItemsExists above answer with one-byte bools.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PairStringMatrixItemTypeEnumerable_intf.IPairStringMatrixItemTypeEnumerable MatrixItems();
    }
}
