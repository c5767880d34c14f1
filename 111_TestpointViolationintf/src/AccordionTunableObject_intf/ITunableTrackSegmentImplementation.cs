/*
 * Declares a COM interface, exposed to native code through IUnknown, that adds several groups of
 * members to three inherited implementation interfaces: wrapper-handle accessors, a disposal call,
 * one-byte boolean flag properties, segment and container getters, and geometry routines that pass
 * integer coordinates by value, out or ref. Every boolean parameter and result crosses the
 * boundary as a single byte. Every object parameter or result crosses as an interface pointer. The
 * interface holds no state and enforces no call order; implementers supply both.
 */
using BaseImplementation_intf;
using AbstractAccordionObject_intf;
using Datalib0_intf;

namespace AccordionTunableObject_intf
{
	/// <summary>
	/// The fixed GUID is the identity native callers ask for. With an IUnknown-only layout, the
	/// slots follow the order in which members are declared here. Changing the GUID, or reordering,
	/// inserting or removing members, therefore breaks callers built against the old layout.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.GuidAttribute("ff5648e3-244d-56da-b9f8-f1287fb3db56")]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ITunableTrackSegmentImplementation : ITunableSegmentImplementation, IAbstractTunableSegmentImplementation, IBaseImplementation
	{
		/// <summary>
		/// The native wrapper is passed as a raw pointer, and nothing in this declaration states
		/// who owns or frees it.
		/// </summary>
		global::System.IntPtr GetOrCreateNativeWrapper();
		void SetNativeWrapper(global::System.IntPtr argValue);
		/// <summary>
		/// The managed wrapper is marshaled as an interface pointer rather than a variant, so
		/// native code receives an IUnknown-based reference.
		/// </summary>
		[return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		void SetManagedWrapper([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]object argValue);
		/// <summary>
		/// I1 makes the flag a single byte. Without it the marshaler would use the four-byte Win32
		/// BOOL, and native code expecting one byte would read the wrong width.
		/// </summary>
		void DoDispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
		void InitAfterCreation([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argOriginalSegment);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsPrimary();
		void SetProperty_IsPrimary([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsTarget();
		void SetProperty_IsTarget([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsInner();
		void SetProperty_IsInner([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ShouldTune();
		void SetProperty_ShouldTune([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_OriginalSegment();
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_WorkSegment();
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_FirstSegment();
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_LastSegment();
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetProperty_Accordions();
		int GetProperty_UnionIndex();
		void SetProperty_UnionIndex([global::System.Runtime.InteropServices.InAttribute()] int argValue);
		/// <summary>
		/// The board type is likewise fully qualified, since its namespace is not imported.
		/// </summary>
		void Reset([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Boardobj_intf.IBoardImplementation argBoard);
		void TagPrimitives([global::System.Runtime.InteropServices.InAttribute()] uint argTag);
		/// <summary>
		/// Three coordinate pairs and a buffer length go in by value. The two span end points come
		/// back through the four out parameters, which every implementation must assign before
		/// returning.
		/// </summary>
		void GetSpan(int argCursorStartX, int argCursorStartY, int argCursorCurrentX, int argCursorCurrentY, int argComingFromX, int argComingFromY, out int argx1, out int argy1, out int argx2, out int argy2, int argNoTuneBufferLength);
		/// <summary>
		/// It takes the same four-coordinate shape that GetSpan produces, so GetSpan's out values
		/// can be passed straight in.
		/// </summary>
		void SetSegments(int argx1, int argy1, int argx2, int argy2);
		void InvalidateDynamicPrimitives([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Boardobj_intf.IBoardImplementation argBoard);
		/// <summary>
		/// The success flag is returned as a single byte, like every other boolean here.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool RegisterAccordionsWithBoard([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Boardobj_intf.IBoardImplementation argBoard, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argAccordionList);
		int ReplacementSegmentLength();
		void FixAccordions();
		/// <summary>
		/// Unlike GetSpan's out parameters, ref requires the caller to initialize all four values
		/// before the call. The callee may read them as well as overwrite them, so they can carry a
		/// starting rectangle in and the result out.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	}
}
