/*
 * Declares the COM contract for an indexed list of differential-pair tunable segments tied to a
 * board, together with the length figures kept for the pair's nets. Segments are reached by an int
 * index through Segment, TunableSegment, SegmentStartPoint and SegmentEndPoint, and SegmentCount
 * gives how many there are. TunableSegment is typed to the diff-segment interface and can also be
 * set by index, while Segment only reads and returns the abstract base interface. Lengths come in
 * two widths: net and segment lengths are int, while signal lengths and the Original/Replacement
 * Pos/Neg totals are long, so storing those in an int can overflow.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace AccordionTunableObjectDiffPair_intf
{
    /// <summary>
    /// Like the segment interface, this one is IUnknown-based with a fixed GUID, so its declaration
    /// order is its vtable layout and has to stay in step with the native implementation. The two
    /// status-string methods return BSTRs, which the marshaller turns into managed strings. Each
    /// one takes a callback interface through which the caller supplies the coordinate-to-text
    /// conversion. DiffPair can be both read and set, but Board has only a getter; the board is
    /// passed in through either InitAfterCreation variant. CommitChanges receives the accordion
    /// container, whereas BeginChanges and CancelChanges take no arguments.
    /// PlacePrimitivesToContainer takes a destination container, a container for redundant segments
    /// and a net.
    /// </summary>
    [ComVisible(true),
    Guid("66d62ead-b130-506f-aa73-4201f2d622ec"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITunableDiffSegmentListImplementation : AbstractAccordionObject_intf.IAbstractTunableSegmentListImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /* Property ITunableDiffSegmentListImplementation::NativeWrapper */
        IntPtr GetOrCreateNativeWrapper();

        /* Property ITunableDiffSegmentListImplementation::NativeWrapper */
        void SetNativeWrapper(IntPtr argValue);

        /* Property ITunableDiffSegmentListImplementation::ManagedWrapper */
        [return:MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /* Property ITunableDiffSegmentListImplementation::ManagedWrapper */
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        // DxpStd_ITunableDiffSegmentList::DoDispose
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        // DxpStd_ITunableDiffSegmentList::InitAfterCreation
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

        /* Property ITunableDiffSegmentListImplementation::Segment */
        [return:MarshalAs(UnmanagedType.Interface)]
        AbstractAccordionObject_intf.IAbstractTunableSegmentImplementation GetProperty_Segment(int argIdx);

        /* Property ITunableDiffSegmentListImplementation::SegmentEndPoint */
        RT_PCB.TCoordPointWrapper GetProperty_SegmentEndPoint(int argIdx);

        /* Property ITunableDiffSegmentListImplementation::SegmentStartPoint */
        RT_PCB.TCoordPointWrapper GetProperty_SegmentStartPoint(int argIdx);

        /* Property ITunableDiffSegmentListImplementation::SegmentCount */
        int GetProperty_SegmentCount();

        /* Property ITunableDiffSegmentListImplementation::UnionIndex */
        int GetProperty_UnionIndex();

        /* Property ITunableDiffSegmentListImplementation::UnionIndex */
        void SetProperty_UnionIndex([In] int argValue);

        // DxpStd_ITunableDiffSegmentList::BeginChanges
        void BeginChanges();

        // DxpStd_ITunableDiffSegmentList::InvalidateDynamicPrimitives
        void InvalidateDynamicPrimitives();

        // DxpStd_ITunableDiffSegmentList::Clear
        void Clear();

        // DxpStd_ITunableDiffSegmentList/_ITunableDiffSegmentList::InitAfterCreation
        void InitAfterCreation_ITunableDiffSegmentListImplementation([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argOwnerBoard);

        /* Property ITunableDiffSegmentListImplementation::DiffPair */
        [return:MarshalAs(UnmanagedType.Interface)]
        DifferentialPairObj_intf.IDifferentialPairImplementation GetProperty_DiffPair();

        /* Property ITunableDiffSegmentListImplementation::DiffPair */
        void SetProperty_DiffPair([In, MarshalAs(UnmanagedType.Interface)] DifferentialPairObj_intf.IDifferentialPairImplementation argValue);

        /* Property ITunableDiffSegmentListImplementation::TunableSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        ITunableDiffSegmentImplementation GetProperty_TunableSegment(int argIdx);

        /* Property ITunableDiffSegmentListImplementation::TunableSegment */
        void SetProperty_TunableSegment(int argIdx, [In, MarshalAs(UnmanagedType.Interface)] ITunableDiffSegmentImplementation argValue);

        /* Property ITunableDiffSegmentListImplementation::OldGroupLength */
        int GetProperty_OldGroupLength();

        /* Property ITunableDiffSegmentListImplementation::OldGroupSignalLength */
        long GetProperty_OldGroupSignalLength();

        /* Property ITunableDiffSegmentListImplementation::OldNegNetLength */
        int GetProperty_OldNegNetLength();

        /* Property ITunableDiffSegmentListImplementation::OldNegSignalLength */
        long GetProperty_OldNegSignalLength();

        /* Property ITunableDiffSegmentListImplementation::OldPosNetLength */
        int GetProperty_OldPosNetLength();

        /* Property ITunableDiffSegmentListImplementation::OldPosSignalLength */
        long GetProperty_OldPosSignalLength();

        /* Property ITunableDiffSegmentListImplementation::OldSegmentLength */
        int GetProperty_OldSegmentLength();

        /* Property ITunableDiffSegmentListImplementation::Replacementsegmentlength */
        int GetProperty_ReplacementSegmentlength();

        /* Property ITunableDiffSegmentListImplementation::Board */
        [return:MarshalAs(UnmanagedType.Interface)]
        Boardobj_intf.IBoardImplementation GetProperty_Board();

        // DxpStd_ITunableDiffSegmentList::CalculateInitialSegmentLengths
        void CalculateInitialSegmentLengths();

        // DxpStd_ITunableDiffSegmentList::GetPositiveNetStatusString
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetPositiveNetStatusString([In, MarshalAs(UnmanagedType.Interface)] CoordToStringFncMethod_intf.ICoordToStringFncMethod argOnCoordToStrCallback);

        // DxpStd_ITunableDiffSegmentList::GetNegativeNetStatusString
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetNegativeNetStatusString([In, MarshalAs(UnmanagedType.Interface)] CoordToStringFncMethod_intf.ICoordToStringFncMethod argOnCoordToStrCallback);

        // DxpStd_ITunableDiffSegmentList::RememberNetLengths
        void RememberNetLengths();

        // DxpStd_ITunableDiffSegmentList::OriginalPosLength
        long OriginalPosLength();

        // DxpStd_ITunableDiffSegmentList::OriginalNegLength
        long OriginalNegLength();

        // DxpStd_ITunableDiffSegmentList::ReplacementPosLength
        long ReplacementPosLength();

        // DxpStd_ITunableDiffSegmentList::ReplacementNegLength
        long ReplacementNegLength();

        // DxpStd_ITunableDiffSegmentList::CommitChanges
        void CommitChanges([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argAccordionList);

        // DxpStd_ITunableDiffSegmentList::CancelChanges
        void CancelChanges();

        // DxpStd_ITunableDiffSegmentList::PlacePrimitivesToContainer
        void PlacePrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argRedudantSegments, [In, MarshalAs(UnmanagedType.Interface)] Netobj_intf.INetImplementation argNet);

        // DxpStd_ITunableDiffSegmentList::AddFromPrimitive
        void AddFromPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    }
}
