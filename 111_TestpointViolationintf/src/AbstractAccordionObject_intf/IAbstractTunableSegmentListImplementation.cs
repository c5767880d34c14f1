/*
 * Declares the COM interface for a list of tunable segments that is initialised from a board. It
 * exposes segments by index, along with each segment's start and end point, a segment count and a
 * union index, plus change, invalidation and clear operations. Member order fixes the vtable
 * layout that native callers see.
 */
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using RT_PCB;
using Boardobj_intf;

namespace AbstractAccordionObject_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9ae7474a-a937-5cfe-b8cf-cd81f4a565be")]
    public interface IAbstractTunableSegmentListImplementation : IBaseImplementation
    {
        nint GetOrCreateNativeWrapper();
        
        void SetNativeWrapper(nint argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IBoardImplementation argBoard);
        
        /// <summary>
        /// Segment, SegmentStartPoint and SegmentEndPoint all take the same int index, and
        /// SegmentCount is the only count the interface exposes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAbstractTunableSegmentImplementation GetProperty_Segment(int argIdx);
        
        TCoordPointWrapper GetProperty_SegmentEndPoint(int argIdx);
        
        TCoordPointWrapper GetProperty_SegmentStartPoint(int argIdx);
        
        int GetProperty_SegmentCount();
        
        int GetProperty_UnionIndex();
        
        void SetProperty_UnionIndex([In] int argValue);
        
        void BeginChanges();
        
        void InvalidateDynamicPrimitives();
        
        void Clear();
    }
}
