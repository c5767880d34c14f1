/*
 * Declares the COM-visible, IUnknown-based interface for a tunable segment object. It exposes
 * wrapper accessors and disposal, four flag properties, a union index, four segment getters, a
 * container getter, and span, tagging, reset and invalidation operations that take board or
 * primitive interfaces. An IUnknown-based COM interface does not flatten its .NET base interfaces
 * into its vtable. So each member declared here takes its own slot in declaration order after
 * IUnknown's three, and native callers depend on that order.
 */
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using Datalib0_intf;
using Boardobj_intf;

namespace AbstractAccordionObject_intf
{
    /// <summary>
    /// The Guid is the interface identifier that COM clients query for, so changing it breaks every
    /// caller built against this value.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("45761e63-9b70-5e47-bbb3-0c3a743383bc")]
    public interface IAbstractTunableSegmentImplementation : IBaseImplementation
    {
        /// <summary>
        /// The native-wrapper value is an nint, so it is 4 bytes in a 32-bit process and 8 in a
        /// 64-bit one, and SetNativeWrapper takes the same type back.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        
        void SetNativeWrapper(nint argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// I1 marshaling sends this and every other bool here as one byte; without it, COM interop
        /// would use the two-byte VARIANT_BOOL, which a one-byte native bool would misread.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        /// <summary>
        /// The original segment arrives as an IPrimitiveImplementation COM pointer, the same type
        /// that GetProperty_OriginalSegment returns.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argOriginalSegment);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPrimary();
        
        void SetProperty_IsPrimary([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTarget();
        
        void SetProperty_IsTarget([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsInner();
        
        void SetProperty_IsInner([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShouldTune();
        
        void SetProperty_ShouldTune([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_OriginalSegment();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_WorkSegment();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_FirstSegment();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_LastSegment();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Accordions();
        
        int GetProperty_UnionIndex();
        
        void SetProperty_UnionIndex([In] int argValue);
        
        void Reset([In, MarshalAs(UnmanagedType.Interface)] IBoardImplementation argBoard);
        
        void TagPrimitives([In] uint argTag);
        
        /// <summary>
        /// The three input points come as x/y pairs: cursor start, cursor current and the
        /// coming-from point. The four out values use the same names and order as the SetSegments
        /// parameters. argNoTuneBufferLength comes after the out parameters in the signature.
        /// </summary>
        void GetSpan(int argCursorStartX, int argCursorStartY, int argCursorCurrentX, int argCursorCurrentY, int argComingFromX, int argComingFromY, out int argx1, out int argy1, out int argx2, out int argy2, int argNoTuneBufferLength);
        
        void SetSegments(int argx1, int argy1, int argx2, int argy2);
        
        void InvalidateDynamicPrimitives([In, MarshalAs(UnmanagedType.Interface)] IBoardImplementation argBoard);
    }
}
