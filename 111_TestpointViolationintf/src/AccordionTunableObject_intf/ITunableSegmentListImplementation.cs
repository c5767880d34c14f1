/*
 * Declares the COM contract for an indexed list of plain tunable segments tied to a board. It
 * matches the diff list's member order up through Clear. After that, TunableSegment is typed to
 * ITunableSegmentImplementation, and there is no DiffPair, no Board getter and no per-net length
 * bookkeeping beyond ReplacementSegmentlength. It also adds a parameterless Reset.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace AccordionTunableObject_intf
{
    /// <summary>
    /// The fixed GUID and IUnknown layout make declaration order the vtable order, so members must
    /// stay in this sequence. Segments are addressed by int index through Segment, TunableSegment
    /// and the start/end point getters, and SegmentCount gives their number. CommitChanges receives
    /// the accordion container, and AddFromPrimitive takes a single primitive.
    /// </summary>
    [ComVisible(true),
    Guid("c40c013e-a27b-5caf-a338-0e8d5c830c19"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITunableSegmentListImplementation: AbstractAccordionObject_intf.IAbstractTunableSegmentListImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /* Property ITunableSegmentListImplementation::NativeWrapper */
        IntPtr GetOrCreateNativeWrapper();

        /* Property ITunableSegmentListImplementation::NativeWrapper */
        void SetNativeWrapper(IntPtr argValue);

        /* Property ITunableSegmentListImplementation::ManagedWrapper */
        [return:MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /* Property ITunableSegmentListImplementation::ManagedWrapper */
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        // DxpStd_ITunableSegmentList::DoDispose
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        // DxpStd_ITunableSegmentList::InitAfterCreation
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

        /* Property ITunableSegmentListImplementation::Segment */
        [return:MarshalAs(UnmanagedType.Interface)]
        AbstractAccordionObject_intf.IAbstractTunableSegmentImplementation GetProperty_Segment(int argIdx);

        /* Property ITunableSegmentListImplementation::SegmentEndPoint */
        RT_PCB.TCoordPointWrapper GetProperty_SegmentEndPoint(int argIdx);

        /* Property ITunableSegmentListImplementation::SegmentStartPoint */
        RT_PCB.TCoordPointWrapper GetProperty_SegmentStartPoint(int argIdx);

        /* Property ITunableSegmentListImplementation::SegmentCount */
        int GetProperty_SegmentCount();

        /* Property ITunableSegmentListImplementation::UnionIndex */
        int GetProperty_UnionIndex();

        /* Property ITunableSegmentListImplementation::UnionIndex */
        void SetProperty_UnionIndex([In] int argValue);

        // DxpStd_ITunableSegmentList::BeginChanges
        void BeginChanges();

        // DxpStd_ITunableSegmentList::InvalidateDynamicPrimitives
        void InvalidateDynamicPrimitives();

        // DxpStd_ITunableSegmentList::Clear
        void Clear();

        /* Property ITunableSegmentListImplementation::TunableSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        ITunableSegmentImplementation GetProperty_TunableSegment(int argIdx);

        /* Property ITunableSegmentListImplementation::TunableSegment */
        void SetProperty_TunableSegment(int argIdx, [In, MarshalAs(UnmanagedType.Interface)] ITunableSegmentImplementation argValue);

        /* Property ITunableSegmentListImplementation::Replacementsegmentlength */
        int GetProperty_ReplacementSegmentlength();

        // DxpStd_ITunableSegmentList::CommitChanges
        void CommitChanges([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argAccordionList);

        // DxpStd_ITunableSegmentList::CancelChanges
        void CancelChanges();

        // DxpStd_ITunableSegmentList::AddFromPrimitive
        void AddFromPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        // DxpStd_ITunableSegmentList::Reset
        void Reset();
    }
}
