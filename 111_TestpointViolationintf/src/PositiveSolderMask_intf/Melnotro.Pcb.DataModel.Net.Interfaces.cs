/*
 * Declares the COM-visible contracts through which managed code reaches PCB data-model objects: a
 * positive solder mask manager with per-layer proxies, a primitive counter, primitive enumeration
 * callbacks and enumerators, printed-electronics layer analysis, and a quad tree container, plus
 * three plain value types for plane connections, pad and component classification, and component
 * clearance. Each interface is marked InterfaceIsIUnknown, so COM callers bind by vtable slot:
 * reordering, inserting or removing a method, or changing a Guid, breaks binary callers. Booleans
 * cross as one byte (UnmanagedType.I1) and interface-typed values as COM interface pointers. The
 * mask manager hands out per-layer proxies, and each proxy can return its manager.
 */
namespace PositiveSolderMask_intf
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM interface definition for PositiveSolderMask_intf::TPositiveMaskManager implementation wrapper.
    /// </summary>
    [Guid("b3ee2058-5bfc-565b-a59a-198d3fc86e5c")]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    [ComVisible(true)]
    public interface IPositiveMaskManagerImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Returns the native-side wrapper as a bare IntPtr, which the marshaller does not
        /// reference-count or track, so whoever holds it must keep its lifetime in step with the
        /// native object; SetNativeWrapper stores such a pointer.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper ();
        
        void SetNativeWrapper (IntPtr argValue );
        
        /// <summary>
        /// The managed wrapper is returned as an untyped object but marshalled as a COM interface
        /// pointer, so callers must query for the interface they need; SetManagedWrapper stores the
        /// counterpart.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        object GetOrCreateManagedWrapper ();
        
        void SetManagedWrapper ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] object argValue );
        
        /// <summary>
        /// The flag is marshalled as a single byte rather than the default two-byte VARIANT_BOOL of
        /// COM interop, so the native side must read one byte; true and false pick whether the
        /// native wrapper is destroyed along with this object.
        /// </summary>
        void DoDispose ([System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] bool argDestroyNativeWrapper );
        
        /// <summary>
        /// Second-stage initialisation that receives the primitive passed as argBoard; per its name
        /// it is meant to follow construction, before the per-layer methods below are used.
        /// </summary>
        void InitAfterCreation ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argBoard );
        
        /// <summary>
        /// The three getters from here on take the same layer key but return different views of
        /// that layer's mask: an untyped proxy object, an IPCB_Group, and the typed
        /// IPositiveMaskImplementation.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        object GetIMaskProxy (RT_PCB.TV7_LayerWrapper argL );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        RT_PCB.IPCB_Group GetIPositiveMask (RT_PCB.TV7_LayerWrapper argL );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        PositiveMaskObj_intf.IPositiveMaskImplementation GetPositiveMask (RT_PCB.TV7_LayerWrapper argL );
        
        /// <summary>
        /// Per-layer enabled flag, read and written as one byte through I1 marshalling;
        /// SetMaskEnabled takes the same layer key.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        bool GetMaskEnabled (RT_PCB.TV7_LayerWrapper argL );
        
        void SetMaskEnabled (RT_PCB.TV7_LayerWrapper argL,  [System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] bool argValue );
        
        /// <summary>
        /// Invalidation is keyed by layer, so each layer's mask can be invalidated on its own; the
        /// two GraphicallyInvalidate methods below split out invalidation of the mask itself and of
        /// the primitives that affect it.
        /// </summary>
        void Invalidate (RT_PCB.TV7_LayerWrapper argL );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        PositiveSolderMask_intf.IPositiveMaskProxyImplementation GetMaskProxy (RT_PCB.TV7_LayerWrapper argL );
        
        void GraphicallyInvalidate_PrimitivesAffectingMask (RT_PCB.TV7_LayerWrapper argL );
        
        void GraphicallyInvalidate_Mask (RT_PCB.TV7_LayerWrapper argL );
        
        /// <summary>
        /// Separate signed counters for top and bottom proxies, each with its own setter; nothing
        /// in the signatures ties them to the number of proxies returned by GetMaskProxy.
        /// </summary>
        int GetPositiveTopMaskProxyCount ();
        
        void SetPositiveTopMaskProxyCount (int argInteger );
        
        int GetPositiveBottomMaskProxyCount ();
        
        void SetPositiveBottomMaskProxyCount (int argInteger );
        
        /// <summary>
        /// Top and bottom solder mask objects are stored as get/set pairs of
        /// IPositiveMaskImplementation, unlike the layer-keyed GetPositiveMask above.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        PositiveMaskObj_intf.IPositiveMaskImplementation GetPositiveBottomSolderMask ();
        
        void SetPositiveBottomSolderMask ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] PositiveMaskObj_intf.IPositiveMaskImplementation argPositiveMask );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        PositiveMaskObj_intf.IPositiveMaskImplementation GetPositiveTopSolderMask ();
        
        void SetPositiveTopSolderMask ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] PositiveMaskObj_intf.IPositiveMaskImplementation argPositiveMask );
        
        /// <summary>
        /// The proxy table crosses as a raw IntPtr, so its layout is known only to native code and
        /// managed callers can only pass it through SetProxyTable, whose parameter is named
        /// argPointerBucketList.
        /// </summary>
        IntPtr GetProxyTable ();
        
        void SetProxyTable ([System.Runtime.InteropServices.In]
	IntPtr argPointerBucketList );
    }
    
    /// <summary>
    /// COM interface definition for PositiveSolderMask_intf::TPositiveMaskProxy implementation wrapper.
    /// </summary>
    [Guid("fb1108dc-e733-56f2-a224-914d6882267e")]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    [ComVisible(true)]
    public interface IPositiveMaskProxyImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Same native/managed wrapper lifecycle group as the manager, repeated here because a COM
        /// IUnknown interface exposes only the methods it declares itself.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper ();
        
        void SetNativeWrapper (IntPtr argValue );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        object GetOrCreateManagedWrapper ();
        
        void SetManagedWrapper ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] object argValue );
        
        void DoDispose ([System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] bool argDestroyNativeWrapper );
        
        /// <summary>
        /// IMask and Mask below return the mask this proxy stands for, as an IPCB_Group and as the
        /// typed implementation respectively.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        RT_PCB.IPCB_Group IMask ();
        
        /// <summary>
        /// Two layer getters share one return type: GetState_Layer and GetLayer; only GetLayer is
        /// paired with a setter.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetState_Layer ();
        
        RT_PCB.TV7_LayerWrapper GetLayer ();
        
        void SetLayer (RT_PCB.TV7_LayerWrapper argLayer );
        
        /// <summary>
        /// Back-reference to the owning manager, settable so a proxy can be attached to a manager
        /// after creation.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        PositiveSolderMask_intf.IPositiveMaskManagerImplementation GetPositiveMaskManager ();
        
        void SetPositiveMaskManager ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] PositiveSolderMask_intf.IPositiveMaskManagerImplementation argPositiveMaskManager );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        PositiveMaskObj_intf.IPositiveMaskImplementation Mask ();
    }
}


namespace PowerPlaneConnectStyleParams
{
    using System;

    /// <summary>
    /// Plane connection settings held as a value type, so assignment copies all five fields and
    /// changing a copy leaves the original unchanged; the integer fields carry no unit in their
    /// types.
    /// </summary>
    public struct TPlaneConnectParams
    {
        /// <summary>
        /// Connection style chosen from the RT_PCB enumeration; the four relief fields that follow
        /// are plain ints.
        /// </summary>
        public RT_PCB.TPlaneConnectionStyle PlaneConnectStyle;
        public int ReliefExpansion;
        public int ReliefConductorWidth;
        public int ReliefEntries;
        public int ReliefAirGap;
    }
}


namespace PrimitiveCounterDefs
{
    using System;
    
    
    /// <summary>
    /// This enum selects SMD and Thru pads. Used by TPrimitiveCounter.GetPadCount
    /// </summary>
    public enum TPadClassifyType : byte
    {
        /// <summary>
        /// Backed by byte, so SMD is 0 and Thru is 1; GetPadCount on the primitive counter takes
        /// this type.
        /// </summary>
        SMD,
        Thru
    }

    /// <summary>
    /// First and Last bound the enum for range loops; a member added after Thru must also update
    /// Last or loops from First to Last will skip it.
    /// </summary>
    public static class TPadClassifyTypeConsts
    {
        public const TPadClassifyType First = TPadClassifyType.SMD;
        public const TPadClassifyType Last = TPadClassifyType.Thru;
    }

    /// <summary>
    /// Classifies the components by the type of SMD/TH pads.
    /// </summary>
    public enum TCompClassifyType : byte
    {
        /// <summary>
        /// Backed by byte with values 0, 1 and 2; GetComponentCount on the primitive counter takes
        /// this type to choose which class of components to count.
        /// </summary>
        SMDPads,
        ThruHolePads,
        MixedPads,
    }

    /// <summary>
    /// Range bounds for TCompClassifyType; Last must move if a member is added after MixedPads.
    /// </summary>
    public static class TCompClassifyTypeConsts
    {
        public const TCompClassifyType First = TCompClassifyType.SMDPads;
        public const TCompClassifyType Last = TCompClassifyType.MixedPads;
    }
}


namespace PrimitiveCounter_intf
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM interface definition for PrimitiveCounter_intf::TPrimitiveCounter implementation wrapper.
    /// </summary>
    [Guid("715f7b3e-ebda-5b59-9de8-1586358d7b25")]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    [ComVisible(true)]
    public interface IPrimitiveCounterImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Wrapper lifecycle group for the counter, in the same slot order as the other
        /// implementation interfaces.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper ();
        
        void SetNativeWrapper (IntPtr argValue );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        object GetOrCreateManagedWrapper ();
        
        void SetManagedWrapper ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] object argValue );
        
        void DoDispose ([System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] bool argDestroyNativeWrapper );
        
        /// <summary>
        /// Takes no arguments, unlike the mask manager's InitAfterCreation, which receives a
        /// primitive.
        /// </summary>
        void InitAfterCreation ();
        
        /// <summary>
        /// Passes one primitive to the counter; the signature returns nothing, so its effect is
        /// observable only through the getters below.
        /// </summary>
        void Update ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive );
        
        /// <summary>
        /// Counts are read back per object id or per object set as unsigned values, so a count
        /// cannot be negative on this side of the boundary.
        /// </summary>
        uint GetObjectCount (RT_PCB.TObjectId argObjectId );
        
        uint GetCount (RT_PCB.TObjectSet argObjectSet );
        
        /// <summary>
        /// Increment and decrement take the same hole-type key and are meant to be used in pairs so
        /// the value read through GetHoleCount stays balanced.
        /// </summary>
        void IncrementHoleCount (RT_PCB.TExtendedHoleType argHoleType );
        
        void DecrementHoleCount (RT_PCB.TExtendedHoleType argHoleType );
        
        uint GetHoleCount (RT_PCB.TExtendedHoleType argHoleType );
        
        uint GetStringCount ();
        
        /// <summary>
        /// Track counts by direction return signed int, unlike the other getters here, which return
        /// uint.
        /// </summary>
        int HorizontalTrackCount (RT_PCB.TV7_LayerWrapper argLayer );
        
        int VerticalTrackCount (RT_PCB.TV7_LayerWrapper argLayer );
        
        uint GetClassCount (RT_PCB.TClassMemberKind argMemberKind );
        
        /// <summary>
        /// Takes the byte-backed TPadClassifyType declared above, so only SMD or Thru can be asked
        /// for.
        /// </summary>
        uint GetPadCount (PrimitiveCounterDefs.TPadClassifyType argPadType );
        
        uint GetViaCount (RT_PCB.TViaType argViaType );
        
        uint GetComponentCount (PrimitiveCounterDefs.TCompClassifyType argClassifyType );
        
        /// <summary>
        /// Returns the hole state id as a uint; BumpHoleStateID at the end of this interface is the
        /// only member here that changes it.
        /// </summary>
        uint GetProperty_FHoleStateIDDirect ();
        
        /// <summary>
        /// The increment is a signed int, so one method serves both adding to and subtracting from
        /// the via, pad and component tallies for the given primitive.
        /// </summary>
        void UpdateViaCount ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive,  int argIncrement );
        
        void UpdatePadCount ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive,  int argIncrement );
        
        /// <summary>
        /// Adds a one-byte flag on top of the primitive and increment, which chooses whether pads
        /// are checked while the component tallies are updated.
        /// </summary>
        void UpdateComponentsInfo ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive,  int argIncrement,
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] bool argCheckPads );
        
        void BumpHoleStateID ();
    }
}


namespace PrimitiveEnumCallBack_intf
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Callback handed one primitive at a time; argAbort is passed by reference as one byte, so the
    /// callee can write a value back that the enumerating code reads after Invoke returns.
    /// </summary>
    [Guid("187567B2-200A-4D14-BD6E-E4907AB67D60")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IPrimitiveEnumCallBack
    {
        void Invoke ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrim,
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] ref bool argAbort );
    }
}


namespace PrimitiveImplementationEnumerable_intf
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Enumerable over primitive implementations whose GetEnumerator returns the typed enumerator
    /// declared next rather than an untyped one.
    /// </summary>
    [Guid("C4CC502A-07B3-4396-9136-E5FFE7BF4BB4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IPrimitiveImplementationEnumerable : TypeWrapperInterfaces.IEnumerableWrapper<Datalib0_intf.IPrimitiveImplementation>
    {
        [return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        PrimitiveImplementationEnumerator_intf.IPrimitiveImplementationEnumerator GetEnumerator ();
    }
}


namespace PrimitiveImplementationEnumerator_intf
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Enumerator in the shape of IEnumerator: MoveNext returns a one-byte flag and GetCurrent
    /// returns the primitive at the current position.
    /// </summary>
    [Guid("EB31DFA0-207D-467D-B570-0BEFC880AFB3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IPrimitiveImplementationEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<Datalib0_intf.IPrimitiveImplementation>
    {
        [return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetCurrent ();
        
        [return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        bool MoveNext ();
    }
}


namespace PrimitivesAnalysis
{
    using System;
    
    
    /// <summary>
    /// Parameters for checking component clearance.
    /// </summary>
    public struct TComponentClearanceParameters
    {
        /// <summary>
        /// Clearance gaps are kept as separate horizontal and vertical ints, so each axis can have
        /// its own limit.
        /// </summary>
        public int HorizontalGap;
        public int VerticalGap;
        /// <summary>
        /// Three independent bool switches; as a struct, all five fields are copied together when
        /// the parameters are passed by value.
        /// </summary>
        public bool ShowDistances;
        public bool DoNotCheckWithout3DBody;
        public bool CheckComponentBoundary;
    }
}


namespace PrintedElectronics.Classes_intf
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM interface definition for PrintedElectronics.Classes_intf::TPrintedElectronicsPrimitives implementation wrapper.
    /// </summary>
    [Guid("575a1e1b-f2c2-58fe-974c-31a53401418b")]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    [ComVisible(true)]
    public interface IPrintedElectronicsPrimitivesImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Wrapper lifecycle group, repeated in the same slot order as in the other implementation
        /// interfaces.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper ();
        
        void SetNativeWrapper (IntPtr argValue );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        object GetOrCreateManagedWrapper ();
        
        void SetManagedWrapper ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] object argValue );
        
        void DoDispose ([System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] bool argDestroyNativeWrapper );
        
        /// <summary>
        /// Receives the primitive passed as argBoard before the analysis methods below are used.
        /// </summary>
        void InitAfterCreation ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argBoard );
        
        int GetProperty_ArcApproximation ();
        
        /// <summary>
        /// Takes two primitives and returns two through out parameters named upper and lower, plus
        /// a one-byte success flag; callers should read the outputs only when the flag is true.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        bool ProducePrimitiveToCheck ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive1,  [System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive2,
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
	out Datalib0_intf.IPrimitiveImplementation argUpperPrimitive,
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
	out Datalib0_intf.IPrimitiveImplementation argLowerPrimitive );
        
        /// <summary>
        /// Same in/out shape as ProducePrimitiveToCheck, named for the case where the check is
        /// limited to the top layer within a group.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        bool ProducePrimitiveToCheckOnTopLayerInGroup ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive1,  [System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive2,
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
	out Datalib0_intf.IPrimitiveImplementation argUpperPrimitive,
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
	out Datalib0_intf.IPrimitiveImplementation argLowerPrimitive );
        
        /// <summary>
        /// Third method with the identical two-in, two-out, bool shape, so all three can be swapped
        /// for one another at a call site.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        bool CheckExistsPrimitiveshapes ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive1,  [System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive2,
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
	out Datalib0_intf.IPrimitiveImplementation argUpperPrimitive,
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
	out Datalib0_intf.IPrimitiveImplementation argLowerPrimitive );
        
        /// <summary>
        /// Tests a single layer; GetElectricalLayers and GetDielectricalLayers below return whole
        /// layer sets.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        bool IsDielectric (RT_PCB.TV7_LayerWrapper argLayer );
        
        /// <summary>
        /// Clear empties the whole analysis state, while RemovePrimitive drops a single primitive
        /// from it.
        /// </summary>
        void Clear ();
        
        void RemovePrimitive ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        RT_PCB.IPCB_LayerSet GetElectricalLayers ();
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        RT_PCB.IPCB_LayerSet GetDielectricalLayers ();
        
        /// <summary>
        /// Between the same two layers, this returns a single layer object while
        /// GetDielectricBetweenTwoLayers returns a layer set.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        LayerObj_intf.ILayerObjectImplementation GetLowerDielectricBetweenTwoLayers (RT_PCB.TV7_LayerWrapper argUpperLayer,  RT_PCB.TV7_LayerWrapper argLowerLayer );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        RT_PCB.IPCB_LayerSet GetDielectricBetweenTwoLayers (RT_PCB.TV7_LayerWrapper argUpperLayer,  RT_PCB.TV7_LayerWrapper argLowerLayer );
        
        int GetMaxClearance ();
        
        /// <summary>
        /// Unlike GetMaxClearance, which takes no input, this maximum depends on the primitive
        /// passed in.
        /// </summary>
        int GetMaxViaSizeOnElectricalLayers ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] Datalib0_intf.IPrimitiveImplementation argPrimitive );
        
        /// <summary>
        /// Electrical layers are also available as an untyped list object, alongside the
        /// IPCB_LayerSet from GetElectricalLayers.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        object GetElectricalLayersList ();
        
        /// <summary>
        /// Per-thread instance management: each thread that calls CreateInstanceForCurrentThread
        /// should call RemoveInstanceForCurrentThread on the same thread when it is done.
        /// </summary>
        void CreateInstanceForCurrentThread ();
        
        void RemoveInstanceForCurrentThread ();
    }
}


namespace QuadTreeContainer_intf
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM interface definition for QuadTreeContainer_intf::TQuadTreeContainer implementation wrapper.
    /// </summary>
    [Guid("d918c41c-f109-564f-b42a-cddbb7d3e7c9")]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    [ComVisible(true)]
    public interface IQuadTreeContainerImplementation : AbstractContainer_intf.IContainerBaseImplementation, AbstractContainer_intf.IContainerImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The container derives from three base interfaces, but the vtable the runtime builds for
        /// an IUnknown interface holds only the members declared here, so the container methods are
        /// all listed again in this interface.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper ();
        
        void SetNativeWrapper (IntPtr argValue );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        object GetOrCreateManagedWrapper ();
        
        void SetManagedWrapper ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] object argValue );
        
        void DoDispose ([System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] bool argDestroyNativeWrapper );
        
        /// <summary>
        /// Rebuild threshold as a signed int with a setter; Rebuild and RequiresRebuild further
        /// down are the matching operations.
        /// </summary>
        int GetRebuildThreshold ();
        
        void SetRebuildThreshold ([System.Runtime.InteropServices.In]
	int argValue );
        
        /// <summary>
        /// Reports which kind of container this is through the shared AbstractContainerDefs
        /// enumeration.
        /// </summary>
        AbstractContainerDefs.ContainerKind GetContainerKind ();
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        ContainedObject_intf.IContainedObjectImplementation GetFirst ();
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        ContainedObject_intf.IContainedObjectImplementation GetLast ();
        
        /// <summary>
        /// Installs the comparison callback used for ordering; ordered operations such as Search
        /// and Insert depend on the callback set here.
        /// </summary>
        void SetOnCompare ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] AbstractContainer_intf.IContainerSortCompare argValue );
        
        /// <summary>
        /// Insert and Delete take a contained object, and DeleteAll takes nothing; none of the
        /// three return a result.
        /// </summary>
        void Insert ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] ContainedObject_intf.IContainedObjectImplementation argP );
        
        void Delete ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] ContainedObject_intf.IContainedObjectImplementation argP );
        
        void DeleteAll ();
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        ContainedObject_intf.IContainedObjectImplementation At (int argi );
        
        void AtPut (int argi,  [System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] ContainedObject_intf.IContainedObjectImplementation argP );
        
        void AtInsert (int argi,  [System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] ContainedObject_intf.IContainedObjectImplementation argP );
        
        int IndexOf ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] ContainedObject_intf.IContainedObjectImplementation argP );
        
        int Count ();
        
        /// <summary>
        /// ProcessItems runs a plain item method over the contents, while ProcessItemsAllowAbort
        /// takes a function-style method whose result can end the pass early.
        /// </summary>
        void ProcessItems ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] AbstractContainer_intf.IItemMethod argMethod );
        
        void ProcessItemsAllowAbort ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] AbstractContainer_intf.IItemFuncMethod argFuncMethod );
        
        void Rebuild ();
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        bool RequiresRebuild ();
        
        /// <summary>
        /// Memory use is reported as a signed int; Pack and FreeAll take no arguments and return
        /// nothing.
        /// </summary>
        int MemoryUsed ();
        
        void Pack ();
        
        void FreeAll ();
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        ContainedObject_intf.IContainedObjectImplementation KeyOf ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] ContainedObject_intf.IContainedObjectImplementation argItem );
        
        /// <summary>
        /// Search returns a one-byte found flag and writes a position back through argIndex, which
        /// is passed by reference so the caller's variable is updated.
        /// </summary>
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        bool Search ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] ContainedObject_intf.IContainedObjectImplementation argKey,
	ref int argIndex );
        
        /// <summary>
        /// Switches whether duplicates are accepted, passed as one byte.
        /// </summary>
        void AcceptDuplicates ([System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] bool argB );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        bool Exists ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] ContainedObject_intf.IContainedObjectImplementation argItem );
        
        /// <summary>
        /// Each of these takes another container as its operand; CopyTo writes into it, while Add,
        /// Subtract, Intersect and Assign take it as the source for an operation on this container.
        /// </summary>
        void CopyTo ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] AbstractContainer_intf.IContainerImplementation argContainer );
        
        void Add ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] AbstractContainer_intf.IContainerImplementation argContainer );
        
        void Subtract ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] AbstractContainer_intf.IContainerImplementation argContainer );
        
        void Intersect ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] AbstractContainer_intf.IContainerImplementation argContainer );
        
        void Assign ([System.Runtime.InteropServices.In]
	[System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )] AbstractContainer_intf.IContainerImplementation argContainer );
        
        [ return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.Interface )]
        AbstractContainer_intf.IContainerIteratorImplementation CreateIterator ();
        
        /// <summary>
        /// Parameterless second-stage initialisation declared as the last vtable slot; moving it
        /// would change the slot COM callers use.
        /// </summary>
        void InitAfterCreation ();
    }
}
