/*
 * Declares the COM contract for the track kind of differential-pair tunable segment, which adds
 * leg lengths for the positive and negative nets to what the general diff segment offers. .NET COM
 * interop builds an IUnknown interface's vtable only from the members that interface declares
 * itself, not from its base interfaces. For that reason every inherited member is declared again
 * here in the same order as in ITunableDiffSegmentImplementation, and the new members come after
 * them. With the shared members in matching order, the first slots of both vtables line up;
 * reordering either declaration without the other breaks that match.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace AccordionTunableObjectDiffPair_intf
{
    /// <summary>
    /// This GUID differs from the general diff segment's, so QueryInterface with it succeeds only
    /// on objects that implement this track variant.
    /// InitAfterCreation_ITunableDiffTrackSegmentImplementation is a third initializer and takes
    /// the same owner list and original segment as the diff-segment variant. OriginalPosLegLength
    /// and OriginalNegLegLength pair with CurrentPosLegLength and CurrentNegLegLength, giving each
    /// net's leg length as an int. OriginalLength and ReplacementSegmentLength report figures for
    /// the segment as a whole.
    /// </summary>
    [ComVisible(true),
    Guid("385bb808-8db6-5565-a41e-5d8349e075f3"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITunableDiffTrackSegmentImplementation: ITunableDiffSegmentImplementation, AbstractAccordionObject_intf.IAbstractTunableSegmentImplementation, BaseImplementation_intf.IBaseImplementation
    {
        // DxpStd_ITunableDiffTrackSegment::GetOrCreateNativeWrapper
        IntPtr GetOrCreateNativeWrapper();

        // DxpStd_ITunableDiffTrackSegment::SetNativeWrapper
        void SetNativeWrapper(IntPtr argValue);

        // DxpStd_ITunableDiffTrackSegment::GetOrCreateManagedWrapper
        [return:MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        // DxpStd_ITunableDiffTrackSegment::SetManagedWrapper
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        // DxpStd_ITunableDiffTrackSegment::DoDispose
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        // DxpStd_ITunableDiffTrackSegment::InitAfterCreation
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOriginalSegment);

        // DxpStd_ITunableDiffTrackSegment::Get_IsPrimary
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPrimary();

        // DxpStd_ITunableDiffTrackSegment::Set_IsPrimary
        void SetProperty_IsPrimary([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        // DxpStd_ITunableDiffTrackSegment::Get_IsTarget
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTarget();

        // DxpStd_ITunableDiffTrackSegment::Set_IsTarget
        void SetProperty_IsTarget([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        // DxpStd_ITunableDiffTrackSegment::Get_IsInner
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsInner();

        // DxpStd_ITunableDiffTrackSegment::Set_IsInner
        void SetProperty_IsInner([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        // DxpStd_ITunableDiffTrackSegment::Get_ShouldTune
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShouldTune();

        // DxpStd_ITunableDiffTrackSegment::Set_ShouldTune
        void SetProperty_ShouldTune([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        // DxpStd_ITunableDiffTrackSegment::Get_OriginalSegment
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_OriginalSegment();

        // DxpStd_ITunableDiffTrackSegment::Get_WorkSegment
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_WorkSegment();

        // DxpStd_ITunableDiffTrackSegment::Get_FirstSegment
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_FirstSegment();

        // DxpStd_ITunableDiffTrackSegment::Get_LastSegment
        [return:MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_LastSegment();

        // DxpStd_ITunableDiffTrackSegment::Get_Accordions
        [return:MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Accordions();

        // DxpStd_ITunableDiffTrackSegment::Get_UnionIndex
        int GetProperty_UnionIndex();

        // DxpStd_ITunableDiffTrackSegment::Set_UnionIndex
        void SetProperty_UnionIndex([In] int argValue);

        // DxpStd_ITunableDiffTrackSegment::Reset
        void Reset([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

        // DxpStd_ITunableDiffTrackSegment::TagPrimitives
        void TagPrimitives([In] uint argTag);

        // DxpStd_ITunableDiffTrackSegment::GetSpan
        void GetSpan(int argCursorStartX, int argCursorStartY, int argCursorCurrentX, int argCursorCurrentY, int argComingFromX, int argComingFromY, out int argx1, out int argy1, out int argx2, out int argy2, int argNoTuneBufferLength);

        // DxpStd_ITunableDiffTrackSegment::SetSegments
        void SetSegments(int argx1, int argy1, int argx2, int argy2);

        // DxpStd_ITunableDiffTrackSegment::InvalidateDynamicPrimitives
        void InvalidateDynamicPrimitives([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

        // DxpStd_ITunableDiffTrackSegment/_ITunableDiffSegment::InitAfterCreation
        void InitAfterCreation_ITunableDiffSegmentImplementation([In, MarshalAs(UnmanagedType.Interface)] ITunableDiffSegmentListImplementation argOwner, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOriginalSegment);

        // DxpStd_ITunableDiffTrackSegment::Get_TuneStartPnt
        RT_PCB.TCoordPointWrapper GetProperty_TuneStartPnt();

        // DxpStd_ITunableDiffTrackSegment::SetLegsFromOutlines
        void SetLegsFromOutlines([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argOutlines);

        // DxpStd_ITunableDiffTrackSegment::RegisterAccordionsWithBoard
        [return:MarshalAs(UnmanagedType.I1)]
        bool RegisterAccordionsWithBoard([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argAccordionList);

        // DxpStd_ITunableDiffTrackSegment::PlacePrimitivesToContainer
        void PlacePrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argRedudantSegments, [In, MarshalAs(UnmanagedType.Interface)] Netobj_intf.INetImplementation argNet);

        // DxpStd_ITunableDiffTrackSegment::ReplacementSegmentLength
        int ReplacementSegmentLength();

        // DxpStd_ITunableDiffTrackSegment::OriginalLength
        int OriginalLength();

        // DxpStd_ITunableDiffTrackSegment::GetState_BoundingRectangle
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        // DxpStd_ITunableDiffTrackSegment::InitAfterCreation_ITunableDiffTrackSegmentImplementation
        void InitAfterCreation_ITunableDiffTrackSegmentImplementation([In, MarshalAs(UnmanagedType.Interface)] ITunableDiffSegmentListImplementation argOwner, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOriginalSegment);

        // DxpStd_ITunableDiffTrackSegment::OriginalPosLegLength
        int OriginalPosLegLength();

        // DxpStd_ITunableDiffTrackSegment::OriginalNegLegLength
        int OriginalNegLegLength();

        // DxpStd_ITunableDiffTrackSegment::CurrentPosLegLength
        int CurrentPosLegLength();

        // DxpStd_ITunableDiffTrackSegment::CurrentNegLegLength
        int CurrentNegLegLength();
    }
}
