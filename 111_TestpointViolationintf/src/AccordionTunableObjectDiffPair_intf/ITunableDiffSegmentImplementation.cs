/*
 * Declares the COM contract through which a tunable segment of a differential pair is reached
 * across the managed/native boundary. The interface is IUnknown-based, so callers bind to each
 * method by its vtable slot, which follows declaration order; inserting, removing or reordering
 * members shifts every later slot and breaks native callers built against the current layout. The
 * members cover wrapper handling (get-or-create of the native and managed wrappers plus
 * DoDispose), two InitAfterCreation entry points, flag and segment properties, and geometry
 * operations such as GetSpan, SetSegments and the bounding rectangle. Each bool crosses as a
 * one-byte value and each interface argument as a COM interface pointer.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace AccordionTunableObjectDiffPair_intf
{
    /// <summary>
    /// The GUID is the identity COM matches in QueryInterface, so changing it stops existing native
    /// code from finding this interface. GetSpan takes the cursor start, current cursor and
    /// coming-from points as separate x/y ints plus a no-tune buffer length, and returns two
    /// endpoints through out parameters. SetSegments takes a pair of endpoints in the same x1, y1,
    /// x2, y2 shape. GetState_BoundingRectangle passes its four ints by ref, so C# callers must
    /// assign them before the call, and the implementation may read them as well as overwrite them.
    /// InitAfterCreation_ITunableDiffSegmentImplementation takes the owning list in addition to the
    /// original segment that plain InitAfterCreation takes.
    /// </summary>
    [ComVisible(true), 
    Guid("9451d080-6971-5fda-84c1-1f99964d1b7b"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITunableDiffSegmentImplementation: AbstractAccordionObject_intf.IAbstractTunableSegmentImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /* Property ITunableDiffSegmentImplementation::NativeWrapper */
        IntPtr GetOrCreateNativeWrapper();

        /* Property ITunableDiffSegmentImplementation::NativeWrapper */
        void SetNativeWrapper(IntPtr argValue);

        /* Property ITunableDiffSegmentImplementation::ManagedWrapper */
        [return:MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /* Property ITunableDiffSegmentImplementation::ManagedWrapper */
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        // DxpStd_ITunableDiffSegment::DoDispose
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        // DxpStd_ITunableDiffSegment::InitAfterCreation
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOriginalSegment);

        /* Property ITunableDiffSegmentImplementation::IsPrimary */
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPrimary();

        /* Property ITunableDiffSegmentImplementation::IsPrimary */
        void SetProperty_IsPrimary([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /* Property ITunableDiffSegmentImplementation::IsTarget */
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTarget();

        /* Property ITunableDiffSegmentImplementation::IsTarget */
        void SetProperty_IsTarget([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /* Property ITunableDiffSegmentImplementation::IsInner */
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsInner();

        /* Property ITunableDiffSegmentImplementation::IsInner */
        void SetProperty_IsInner([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /* Property ITunableDiffSegmentImplementation::ShouldTune */
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShouldTune();

        /* Property ITunableDiffSegmentImplementation::ShouldTune */
        void SetProperty_ShouldTune([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /* Property ITunableDiffSegmentImplementation::OriginalSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_OriginalSegment();

        /* Property ITunableDiffSegmentImplementation::WorkSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_WorkSegment();

        /* Property ITunableDiffSegmentImplementation::FirstSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_FirstSegment();

        /* Property ITunableDiffSegmentImplementation::LastSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_LastSegment();

        /* Property ITunableDiffSegmentImplementation::Accordions */
        [return:MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Accordions();

        /* Property ITunableDiffSegmentImplementation::UnionIndex */
        int GetProperty_UnionIndex();

        /* Property ITunableDiffSegmentImplementation::UnionIndex */
        void SetProperty_UnionIndex([In] int argValue);

        // DxpStd_ITunableDiffSegment::Reset
        void Reset([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

        // DxpStd_ITunableDiffSegment::TagPrimitives
        void TagPrimitives([In] uint argTag);

        // DxpStd_ITunableDiffSegment::GetSpan
        void GetSpan(int argCursorStartX, int argCursorStartY, int argCursorCurrentX, int argCursorCurrentY, int argComingFromX, int argComingFromY, out int argx1, out int argy1, out int argx2, out int argy2, int argNoTuneBufferLength);

        // DxpStd_ITunableDiffSegment::SetSegments
        void SetSegments(int argx1, int argy1, int argx2, int argy2);

        // DxpStd_ITunableDiffSegment::InvalidateDynamicPrimitives
        void InvalidateDynamicPrimitives([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

        // DxpStd_ITunableDiffSegment/_ITunableDiffSegment::InitAfterCreation
        void InitAfterCreation_ITunableDiffSegmentImplementation([In, MarshalAs(UnmanagedType.Interface)] ITunableDiffSegmentListImplementation argOwner, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOriginalSegment);

        /* Property ITunableDiffSegmentImplementation::TuneStartPnt */
        RT_PCB.TCoordPointWrapper GetProperty_TuneStartPnt();

        // DxpStd_ITunableDiffSegment::SetLegsFromOutlines
        void SetLegsFromOutlines([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argOutlines);

        // DxpStd_ITunableDiffSegment::RegisterAccordionsWithBoard
        [return:MarshalAs(UnmanagedType.I1)]
        bool RegisterAccordionsWithBoard([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argAccordionList);

        // DxpStd_ITunableDiffSegment::PlacePrimitivesToContainer
        void PlacePrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argRedudantSegments, [In, MarshalAs(UnmanagedType.Interface)] Netobj_intf.INetImplementation argNet);

        // DxpStd_ITunableDiffSegment::ReplacementSegmentLength
        int ReplacementSegmentLength();

        // DxpStd_ITunableDiffSegment::OriginalLength
        int OriginalLength();

        // DxpStd_ITunableDiffSegment::GetState_BoundingRectangle
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    }
}
