/*
 * Declares the COM contract for a tunable segment outside the differential-pair namespace, built
 * on the same abstract tunable-segment base as the diff variant. Its members match
 * ITunableDiffSegmentImplementation in order up to InvalidateDynamicPrimitives. After that point
 * it has a single InitAfterCreation and no TuneStartPnt, SetLegsFromOutlines,
 * PlacePrimitivesToContainer or OriginalLength, and it adds FixAccordions. Because the layouts
 * diverge after those shared slots, a pointer to one interface cannot be used as the other, even
 * where method names agree.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace AccordionTunableObject_intf
{
    /// <summary>
    /// GetSpan returns two endpoints through out parameters, worked out from the cursor start,
    /// current cursor and coming-from points and a no-tune buffer length. SetSegments takes
    /// endpoints in the same x1, y1, x2, y2 shape. The four ref ints of GetState_BoundingRectangle
    /// must be assigned before the call. Every bool here crosses as a single byte, so the native
    /// side must use a one-byte boolean for these slots.
    /// </summary>
    [ComVisible(true),
    Guid("065130ba-00f0-5ddf-a87d-df133030ba01"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITunableSegmentImplementation: AbstractAccordionObject_intf.IAbstractTunableSegmentImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /* Property ITunableSegmentImplementation::NativeWrapper */
        IntPtr GetOrCreateNativeWrapper();

        /* Property ITunableSegmentImplementation::NativeWrapper */
        void SetNativeWrapper(IntPtr argValue);

        /* Property ITunableSegmentImplementation::ManagedWrapper */
        [return:MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /* Property ITunableSegmentImplementation::ManagedWrapper */
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        // DxpStd_ITunableSegment::DoDispose
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        // DxpStd_ITunableSegment::InitAfterCreation
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOriginalSegment);

        /* Property ITunableSegmentImplementation::IsPrimary */
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPrimary();

        /* Property ITunableSegmentImplementation::IsPrimary */
        void SetProperty_IsPrimary([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /* Property ITunableSegmentImplementation::IsTarget */
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTarget();

        /* Property ITunableSegmentImplementation::IsTarget */
        void SetProperty_IsTarget([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /* Property ITunableSegmentImplementation::IsInner */
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsInner();

        /* Property ITunableSegmentImplementation::IsInner */
        void SetProperty_IsInner([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /* Property ITunableSegmentImplementation::ShouldTune */
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShouldTune();

        /* Property ITunableSegmentImplementation::ShouldTune */
        void SetProperty_ShouldTune([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /* Property ITunableSegmentImplementation::OriginalSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_OriginalSegment();

        /* Property ITunableSegmentImplementation::WorkSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_WorkSegment();

        /* Property ITunableSegmentImplementation::FirstSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_FirstSegment();

        /* Property ITunableSegmentImplementation::LastSegment */
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_LastSegment();

        /* Property ITunableSegmentImplementation::Accordions */
        [return:MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Accordions();

        /* Property ITunableSegmentImplementation::UnionIndex */
        int GetProperty_UnionIndex();

        /* Property ITunableSegmentImplementation::UnionIndex */
        void SetProperty_UnionIndex([In] int argValue);

        // DxpStd_ITunableSegment::Reset
        void Reset([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

        // DxpStd_ITunableSegment::TagPrimitives
        void TagPrimitives([In] uint argTag);

        // DxpStd_ITunableSegment::GetSpan
        void GetSpan(int argCursorStartX, int argCursorStartY, int argCursorCurrentX, int argCursorCurrentY, int argComingFromX, int argComingFromY, out int argx1, out int argy1, out int argx2, out int argy2, int argNoTuneBufferLength);

        // DxpStd_ITunableSegment::SetSegments
        void SetSegments(int argx1, int argy1, int argx2, int argy2);

        // DxpStd_ITunableSegment::InvalidateDynamicPrimitives
        void InvalidateDynamicPrimitives([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

        // DxpStd_ITunableSegment::RegisterAccordionsWithBoard
        [return:MarshalAs(UnmanagedType.I1)]
        bool RegisterAccordionsWithBoard([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argAccordionList);

        // DxpStd_ITunableSegment::ReplacementSegmentLength
        int ReplacementSegmentLength();

        // DxpStd_ITunableSegment::FixAccordions
        void FixAccordions();

        // DxpStd_ITunableSegment::GetState_BoundingRectangle
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    }
}
