/*
 * Declares a COM interface through which managed and native code call the same
 * violation-implementation object. Its members carry explicit marshalling: bools travel as single
 * bytes, strings as BSTRs, object references as COM interface pointers, and opaque native
 * addresses as IntPtr. The members cover wrapper lifetime, general primitive state and flag
 * accessors, geometry queries and transforms, parameter-list import and export, and
 * begin/end/cancel modification entry points. Violation-specific members at the end link the
 * object to a rule, two primitives and a set of involved primitives. The declaration order fixes
 * each member's vtable slot, so callers depend on the order as much as on the signatures.
 */
namespace SI_MaxSignalBaseValueViolation_intf
{
   // Disable the "Warning CS1591: Missing XML comment for publicly visible type or member"
   #pragma warning disable 1591

   #region Interfaces for Source c:\dev\v10740.1032\programs\dxp\source\client\api\si\violations\rules\si_maxsignalbasevalueviolation_intf.cpp


   using System;
   using System.Runtime.InteropServices;
   using System.Runtime.CompilerServices;
   using System.Reflection;


   /// <summary>
   /// Guid fixes the interface ID that QueryInterface matches, so changing it breaks lookup by
   /// every caller built against the current ID. InterfaceIsIUnknown gives a vtable of the three
   /// IUnknown slots followed by the members declared below, in source order, with no IDispatch.
   /// Late-bound callers therefore cannot reach these members, and inserting, removing or
   /// reordering any declaration shifts every later slot. The runtime builds that vtable only from
   /// members declared on this interface, not from the base interface it extends.
   /// </summary>
   [
      ComVisible(true),              
      Guid("a5d42af7-a269-5c0e-bd8a-3c5cb854aa63"),          
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
   ]

   public interface ISI_MaxSignalBaseValueViolationImplementation : BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation
   {
      #region Methods

      /// <summary>
      /// PreserveSig is not set, so each member's native form returns an HRESULT, and a managed
      /// return value travels as a trailing out-retval pointer. The runtime turns a failing HRESULT
      /// into an exception, and an exception thrown by a managed implementation into an HRESULT.
      /// The IntPtr result is an untyped native address that the marshaler neither reference-counts
      /// nor tracks, so its lifetime is governed by the native side alone.
      /// </summary>
      IntPtr GetOrCreateNativeWrapper();

      /// <summary>
      /// The address crosses unchanged at pointer width. IntPtr.Zero is legal at the marshalling
      /// level, and nothing here checks what the pointer refers to.
      /// </summary>
      void SetNativeWrapper(IntPtr argValue);

      /// <summary>
      /// The returned IUnknown pointer is wrapped in a runtime callable wrapper, or unwrapped back
      /// to the managed object if it came from managed code. A null pointer arrives as null.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      object GetOrCreateManagedWrapper();

      /// <summary>
      /// The managed object is handed over as a COM interface pointer, through a COM callable
      /// wrapper when it is a plain managed object. With [In], no replacement reference flows back
      /// to the caller.
      /// </summary>
      void SetManagedWrapper( [In, MarshalAs(UnmanagedType.Interface)]
                              object argValue);

      /// <summary>
      /// Without MarshalAs(I1), a bool on a COM interface method would marshal as a two-byte
      /// VARIANT_BOOL. I1 passes one byte (0 or 1) to match a native one-byte bool. Every bool
      /// parameter and return in this interface carries the same attribute for the same reason.
      /// </summary>
      void DoDispose( [MarshalAs(UnmanagedType.I1)]
                      bool argDestroyNativeWrapper);

      /// <summary>
      /// The result is typed as the contained-object interface rather than this one, so a caller
      /// must QueryInterface, or cast through the wrapper, to reach the members declared here.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

      /// <summary>
      /// Like the native-wrapper address, this value is an untyped pointer that passes through
      /// unchanged in both directions; the marshaler does no lifetime management on it.
      /// </summary>
      IntPtr GetProperty_vQuadTreeNode();

      void SetProperty_vQuadTreeNode(  [In]
                                       IntPtr argValue);

      /// <summary>
      /// The copy mode is passed by value. Replicate_IPrimitiveImplementation further down takes
      /// the same argument but occupies its own slot and returns the primitive interface type.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      ContainedObject_intf.IContainedObjectImplementation Replicate( RT_PCB.TCopyMode argCopyMode);

      /// <summary>
      /// The target object comes first and the copy mode second. The two differ in type, so a
      /// swapped call fails to compile rather than marshalling wrong data.
      /// </summary>
      void CopyTo(   [In, MarshalAs(UnmanagedType.Interface)]
                     ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

      /// <summary>
      /// The four state-stack members take no arguments except PushState's copy mode, so from the
      /// managed side they can fail only by exception raised from a failing HRESULT.
      /// </summary>
      void PushSelfOnly();

      void PushState(RT_PCB.TCopyMode argCopyMode);

      void PopState();

      void ClearLastState();

      /// <summary>
      /// The four coordinates are passed by reference, so the native side receives int pointers and
      /// its writes land in the caller's variables. C# requires each variable to be assigned before
      /// the call, even where only outputs are expected. The order is LowX, LowY, HighX, HighY, and
      /// swapping two arguments compiles silently because all four are int.
      /// </summary>
      void GetState_BoundingRectangle( ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

      /// <summary>
      /// Returns the rectangle as a TCoordRectWrapper rather than through four ref ints, and
      /// occupies its own slot separate from the ref-int form above.
      /// </summary>
      RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

      /// <summary>
      /// C# overloads are allowed on a COM interface, but each overload gets its own vtable slot in
      /// declaration order. This parameterless form sits in the earlier slot and the data-model
      /// overload in the next.
      /// </summary>
      void InitAfterCreation();

      /// <summary>
      /// The data-model primitive crosses as an interface pointer. Init further down takes the same
      /// parameter type, but it is a distinct slot, and the compiler does not stop a caller from
      /// picking the wrong one.
      /// </summary>
      void InitAfterCreation( [In, MarshalAs(UnmanagedType.Interface)]
                              PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

      /// <summary>
      /// The owning board is exchanged through the generic primitive interface. Any primitive
      /// implementation satisfies the signature, so the marshaler does not check that the object is
      /// a board.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

      void SetInstance_OwnerBoard(  [In, MarshalAs(UnmanagedType.Interface)]
                                    Datalib0_intf.IPrimitiveImplementation argValue);

      /// <summary>
      /// System.Guid marshals as the native 16-byte GUID structure, by value in both directions.
      /// </summary>
      Guid GetGuid();

      void SetGuid(  [In]
                     Guid argGuid);

      /// <summary>
      /// The three bit-field setters take different widths: 16 bits for fields 1 and 3 and 8 bits
      /// for field 2. Their getters further down return the same widths.
      /// </summary>
      void SetBitField1(UInt16 argMask);

      /// <summary>
      /// A literal above 255 will not compile here without a cast, and an explicit cast keeps only
      /// the low eight bits in an unchecked context. For example, (byte)0x1FF arrives as 0xFF.
      /// </summary>
      void SetBitField2(byte argMask);

      void SetBitField3(UInt16 argMask);

      /// <summary>
      /// The memory index is a plain int, and the interface itself sets no range on it. The setter
      /// below takes the same index followed by the one-byte flag.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_InSelectionMemory(int argMemoryIndex);

      void SetProperty_InSelectionMemory( int argMemoryIndex, [MarshalAs(UnmanagedType.I1)]
                                          bool argValue);

      /// <summary>
      /// Each boolean property pairs a getter returning one byte with a setter taking one. The
      /// setter's [In] matches the marshaler's default for a by-value bool, so the marshalling is
      /// the same whether or not the attribute appears.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_IsPreRoute();

      void SetProperty_IsPreRoute(  [In, MarshalAs(UnmanagedType.I1)]
                                    bool argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_DanglingEnd1();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_DanglingEnd2();

      void SetProperty_DanglingEnd1(   [In, MarshalAs(UnmanagedType.I1)]
                                       bool argValue);

      void SetProperty_DanglingEnd2(   [In, MarshalAs(UnmanagedType.I1)]
                                       bool argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_ForceHollowDashedDraw();

      void SetProperty_ForceHollowDashedDraw(   [In, MarshalAs(UnmanagedType.I1)]
                                                bool argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_ForceHollowHatchedDraw();

      void SetProperty_ForceHollowHatchedDraw(  [In, MarshalAs(UnmanagedType.I1)]
                                                bool argValue);

      /// <summary>
      /// Only a getter is declared for this flag, so managed callers have no slot through which to
      /// change it.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_WasInBoard();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_InBackground();

      void SetProperty_InBackground( [In, MarshalAs(UnmanagedType.I1)]
                                     bool argValue);

      /// <summary>
      /// The layer-kind map crosses as an interface pointer in both directions. The getter returns
      /// a reference, so later changes made through that map are made on whatever object the
      /// implementation hands out.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

      void SetState_LayerKindMap(   [In, MarshalAs(UnmanagedType.Interface)]
                                    RT_PCB.IMechanicalLayerKindMap argValue);

      /// <summary>
      /// Getters for the three bit fields sit here, well after their setters. Slot order follows
      /// declaration order, not pairing.
      /// </summary>
      UInt16 GetBitField1();

      byte GetState_BitField2();

      UInt16 GetState_BitField3();

      int GetState_IndexForSave();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_InDRCCheck();

      /// <summary>
      /// The unique ID is an unsigned 32-bit value from 0 to 4294967295, and only a getter is
      /// declared for it.
      /// </summary>
      UInt32 GetState_LocalUniqueID();

      /// <summary>
      /// The vIndex and vTag getters come before their setters, which follow in a different
      /// sequence after the IndexForSave setter. Each member still has its own fixed slot.
      /// </summary>
      UInt16 GetState_vIndex();

      UInt16 GetState_vTag();

      void SetState_IndexForSave( [In]
                                  int argValue);

      void SetState_vIndex(   [In]
                              UInt16 argValue);

      void SetState_vTag( [In]
                          UInt16 argValue);

      void SetState_InDRCCheck(  [In, MarshalAs(UnmanagedType.I1)]
                                 bool argValue);

      /// <summary>
      /// The Direct mask getters and setters are separate slots from the similarly named members
      /// without Direct further down. Calling one never invokes the other through this interface.
      /// </summary>
      RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

      void SetState_PasteMaskExpansionModeDirect(  [In]
                                                   RT_PCB.TMaskExpansionMode argValue);

      int GetState_PasteMaskManualExpansionDirect();

      void SetState_PasteMaskManualExpansionDirect(   [In]
                                                      int argValue);

      RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

      void SetState_SolderMaskExpansionModeDirect(  [In]
                                                    RT_PCB.TMaskExpansionMode argValue);

      int GetState_SolderMaskManualExpansionDirect();

      void SetState_SolderMaskManualExpansionDirect(  [In]
                                                      int argValue);

      /// <summary>
      /// Returns the data-model primitive interface. DMGeometricPrimitive, near the end, returns
      /// the separate geometric-primitive interface.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

      int GetState_PasteMaskExpansion();

      int GetState_PasteMaskManualExpansion();

      RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

      int GetState_SolderMaskExpansion();

      int GetState_SolderMaskManualExpansion();

      RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

      /// <summary>
      /// These setters omit [In], but for blittable value types such as int and enums the marshaler
      /// passes by value inward anyway, so the behaviour matches the [In]-marked setters.
      /// </summary>
      void SetState_PasteMaskExpansion(int argValue);

      void SetState_PasteMaskManualExpansion(int argValue);

      void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

      void SetState_SolderMaskExpansion(int argValue);

      void SetState_SolderMaskManualExpansion(int argValue);

      void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

      /// <summary>
      /// Seven Enabled getters are declared here: the plain one, Direct, and one for each of net,
      /// polygon, component, coordinate and dimension. Seven setters follow in the same order.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Enabled();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Enabled_Direct();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Enabled_vNet();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Enabled_vPolygon();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Enabled_vComponent();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Enabled_vCoordinate();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Enabled_vDimension();

      /// <summary>
      /// The setters repeat the getters' order. Adding a new Enabled variant in the middle would
      /// shift both groups and every slot after them.
      /// </summary>
      void SetProperty_Enabled(  [In, MarshalAs(UnmanagedType.I1)]
                                 bool argValue);

      void SetProperty_Enabled_Direct( [In, MarshalAs(UnmanagedType.I1)]
                                       bool argValue);

      void SetProperty_Enabled_vNet(   [In, MarshalAs(UnmanagedType.I1)]
                                       bool argValue);

      void SetProperty_Enabled_vPolygon(  [In, MarshalAs(UnmanagedType.I1)]
                                          bool argValue);

      void SetProperty_Enabled_vComponent(   [In, MarshalAs(UnmanagedType.I1)]
                                             bool argValue);

      void SetProperty_Enabled_vCoordinate(  [In, MarshalAs(UnmanagedType.I1)]
                                             bool argValue);

      void SetProperty_Enabled_vDimension(  [In, MarshalAs(UnmanagedType.I1)]
                                             bool argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool Get_DynamicDraw();

      void Set_DynamicDraw(  [In, MarshalAs(UnmanagedType.I1)]
                              bool argValue);

      /// <summary>
      /// The native side allocates the returned BSTR. The marshaler copies it into a managed string
      /// and frees the native copy, and a null BSTR becomes a null string.
      /// </summary>
      [return : MarshalAs(UnmanagedType.BStr)]
      string GetProperty_UniqueID();

      /// <summary>
      /// The marshaler allocates a temporary BSTR from the managed string and frees it after the
      /// call returns. A null string is passed as a null BSTR.
      /// </summary>
      void SetProperty_UniqueID(  [In, MarshalAs(UnmanagedType.BStr)]
                                  string argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool Get_DrawAsPreview();

      void Set_DrawAsPreview( [In, MarshalAs(UnmanagedType.I1)]
                              bool argValue);

      /// <summary>
      /// The delay travels as a 64-bit double, with no unit stated by the signature.
      /// </summary>
      double GetState_PropagationDelay();

      void SetState_PropagationDelay(  [In]
                                       double argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_IsEmbeddedComponentCavity();

      /// <summary>
      /// The pad owner is exchanged as a generic primitive interface pointer, and null passes as a
      /// null pointer.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

      void SetState_PadOwner( [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argValue);

      RT_PCB.TObjectId GetInstance_ObjectID();

      /// <summary>
      /// This setter lacks [In], but a by-value bool is marshalled inward only, so the flag behaves
      /// like the others.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetQueuedForRedraw();

      void SetQueuedForRedraw(  [MarshalAs(UnmanagedType.I1)]
                                 bool argValue);

      /// <summary>
      /// The layer wrapper is passed by value, so the setter receives a copy and later changes to
      /// the caller's variable do not reach the implementation.
      /// </summary>
      RT_PCB.TV7_LayerWrapper GetInstance_Layer();

      void SetInstance_Layer( RT_PCB.TV7_LayerWrapper argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetIsModified();

      /// <summary>
      /// The color is an unsigned 32-bit value. The signature fixes only its width, not a channel
      /// layout.
      /// </summary>
      UInt32 GetDRCErrorColor();

      RT_PCB.TDRCState GetDRCState();

      /// <summary>
      /// The paste-mask settings come as pairs of getters and setters: enabled flags, use-percent
      /// flags, and double percentages, each with a manual counterpart. Every pair has its own
      /// slots.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_PasteMaskEnabled();

      void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]
                                    bool argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_PasteMaskManualEnabled();

      void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]
                                           bool argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_PasteMaskUsePercent();

      void SetState_PasteMaskUsePercent( [In, MarshalAs(UnmanagedType.I1)]
                                          bool argValue);

      double GetState_PasteMaskPercent();

      void SetState_PasteMaskPercent(  [In]
                                       double argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_PasteMaskManualUsePercent();

      void SetState_PasteMaskManualUsePercent(  [In, MarshalAs(UnmanagedType.I1)]
                                                bool argValue);

      double GetState_PasteMaskManualPercent();

      void SetState_PasteMaskManualPercent(  [In]
                                             double argValue);

      /// <summary>
      /// OperState members expose per-operation state through the same getter/setter pattern. The
      /// setter for IsModifying has no [In], which makes no difference for a by-value bool.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetOperState_IsModifying();

      void SetOperState_IsModifying(   [MarshalAs(UnmanagedType.I1)]
                                       bool argValue);

      /// <summary>
      /// The selection-memory flags are a single byte. Nothing in the signature links its bits to
      /// the indexed InSelectionMemory accessors.
      /// </summary>
      byte GetOperState_SelectionMemoryFlags();

      void SetOperState_SelectionMemoryFlags(byte argValue);

      /// <summary>
      /// The back- and forward-connected primitives are exchanged as interface pointers. Each
      /// getter returns a new reference wrapper or null.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

      void SetOperState_BackConnectedPrim( [In, MarshalAs(UnmanagedType.Interface)]
                                             Datalib0_intf.IPrimitiveImplementation argValue);

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

      void SetOperState_ForwardConnectedPrim( [In, MarshalAs(UnmanagedType.Interface)]
                                              Datalib0_intf.IPrimitiveImplementation argValue);

      /// <summary>
      /// Another opaque native address, passed through unchanged. The marshaler neither validates
      /// nor frees it.
      /// </summary>
      IntPtr GetOperState_ConnectiveNode();

      void SetOperState_ConnectiveNode(   IntPtr argValue);

      /// <summary>
      /// uint and UInt32 are the same 32-bit type in C#, so the mixed spellings between this getter
      /// and its setter do not change the signature.
      /// </summary>
      uint GetOperState_PreviewColor();

      void SetOperState_PreviewColor(UInt32 argValue);

      /// <summary>
      /// Opacity is a 32-bit float. SetState_Preview further down accepts color and opacity with
      /// the same types among its eight arguments.
      /// </summary>
      float GetOperState_PreviewOpacity();

      void SetOperState_PreviewOpacity(float argValue);

      /// <summary>
      /// The group references for polygon, component, coordinate, dimension and library component
      /// are each exchanged as a group interface pointer. The net group's pair sits further down,
      /// after the linked-list accessors.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

      void SetOperState_vPolygon( [In, MarshalAs(UnmanagedType.Interface)]
                                  Datalib0_intf.IGroupImplementation argValue);

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vComponent();

      void SetOperState_vComponent( [In, MarshalAs(UnmanagedType.Interface)]
                                    Datalib0_intf.IGroupImplementation argValue);

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

      void SetOperState_vCoordinate(   [In, MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IGroupImplementation argValue);

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vDimension();

      void SetOperState_vDimension( [In, MarshalAs(UnmanagedType.Interface)]
                                     Datalib0_intf.IGroupImplementation argValue);

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

      void SetOperState_vLibComponent( [In, MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IGroupImplementation argValue);

      IntPtr GetOperState_FFPGAPin();

      void SetOperState_FFPGAPin( IntPtr argValue);

      /// <summary>
      /// A signed 32-bit index. Negative values are representable, and the interface gives no
      /// range.
      /// </summary>
      int GetOperState_SubPolyIndex();

      void SetOperState_SubPolyIndex(int argValue);

      /// <summary>
      /// Deletion, touch and creation timestamps are unsigned 32-bit values, from 0 to 4294967295.
      /// The setters take the same width.
      /// </summary>
      UInt32 GetOperState_DeletionTimestamp();

      void SetOperState_DeletionTimestamp(UInt32 argValue);

      UInt32 GetOperState_TouchTimestamp();

      void SetOperState_TouchTimestamp(UInt32 argValue);

      /// <summary>
      /// The violations container crosses as an interface pointer. Replacing it through the setter
      /// swaps the reference the implementation holds rather than copying items.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

      void SetOperState_Violations( [In, MarshalAs(UnmanagedType.Interface)]
                                    AbstractContainer_intf.IContainerImplementation argValue);

      [return : MarshalAs(UnmanagedType.Interface)]
      RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

      void SetOperState_vSharedUnion(  [In, MarshalAs(UnmanagedType.Interface)]
                                       RT_PCB.IPCB_SharedUnion argValue);

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

      void SetOperState_SharedUnionOwner( [In, MarshalAs(UnmanagedType.Interface)]
                                          Datalib0_intf.IPrimitiveImplementation argValue);

      /// <summary>
      /// The next, previous and tail getters come before the 3D-data getter, and their setters only
      /// after it. Each member keeps its own position in the slot order.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

      [return : MarshalAs(UnmanagedType.Interface)]
      AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

      void SetProperty_VNext( [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argValue);

      void SetProperty_VPrev( [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argValue);

      void SetProperty_VTail( [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argValue);

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vNet();

      void SetOperState_vNet( [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IGroupImplementation argValue);

      int GetOperState_UnionIndex();

      void SetOperState_UnionIndex(int argValue);

      UInt32 GetOperState_CreationTimestamp();

      void SetOperState_CreationTimestamp(UInt32 argValue);

      /// <summary>
      /// The keepout restrictions set is passed by value through the setter, so later changes to
      /// the caller's copy have no effect.
      /// </summary>
      RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

      void SetProperty_KeepoutRestrictions(  [In]
                                             RT_PCB.TKeepoutRestrictionsSet argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool Get_KeepoutEnabled();

      /// <summary>
      /// The index is a plain int and the result a one-byte bool. No bounds on the index appear in
      /// the signature.
      /// </summary>
      void ExpressionResults_Set(   int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]
                                       bool argExpressionResult);

      /// <summary>
      /// Two separate one-byte values come back: the method's return and the out flag. C# treats
      /// the out variable as assigned after the call either way, so what it holds when the return
      /// is false depends solely on the implementation.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool ExpressionResults_Get(   int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out
                                       bool argExpressionResult);

      /// <summary>
      /// Returns a one-byte success flag rather than being void, so callers can distinguish an
      /// empty clear from a completed one only through that value.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool ExpressionResults_Clear();

      void SwapLayerPairsForCustomMaskLayers();

      /// <summary>
      /// The parameter list crosses as an interface pointer marked [In]. That keeps the reference
      /// itself from being replaced, but the callee can still read and write entries through the
      /// list's own methods.
      /// </summary>
      void Export_ToParameters_CustomPadShape(  [In, MarshalAs(UnmanagedType.Interface)]
                                                RT_ParameterList.IParameterList argParameters);

      void Import_FromParameters_CustomPadShape(   [In, MarshalAs(UnmanagedType.Interface)]
                                                   RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// Shares its parameter type with the second InitAfterCreation overload but is a different
      /// slot. The two are distinguished only by name.
      /// </summary>
      void Init(  [In, MarshalAs(UnmanagedType.Interface)]
                  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

      /// <summary>
      /// BeginModify and its siblings take plain flags or an event pointer. The interface does not
      /// enforce pairing, so nothing here stops one side of a begin/end pair from being called
      /// without the other.
      /// </summary>
      void BeginModify( [In, MarshalAs(UnmanagedType.I1)]
                        bool argDoPushState);

      /// <summary>
      /// The event data is an untyped native pointer. IntPtr.Zero compiles and marshals, and the
      /// meaning of the pointed-to data is not visible from this signature.
      /// </summary>
      void EndModify(   [In]
                        IntPtr argEventData);

      void CancelModify(   [In, MarshalAs(UnmanagedType.I1)]
                           bool argDoPopState);

      /// <summary>
      /// Both arguments are one-byte bools, finish first and pop second. Swapping them compiles and
      /// marshals silently with inverted meaning, so callers must keep the order.
      /// </summary>
      void EndCancelModify(   [In, MarshalAs(UnmanagedType.I1)]
                              bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)]
                              bool argDoPopState);

      /// <summary>
      /// The Check variants mirror the begin, cancel, end-or-cancel and end members with identical
      /// parameter types, but each occupies its own slot after them.
      /// </summary>
      void CheckBeginModify( [In, MarshalAs(UnmanagedType.I1)]
                              bool argDoPushState);

      void CheckCancelModify(   [In, MarshalAs(UnmanagedType.I1)]
                                 bool argDoPopState);

      /// <summary>
      /// As with EndCancelModify, two adjacent bool arguments: the finish flag first, then the pop
      /// flag.
      /// </summary>
      void CheckEndOrCancelModify(   [In, MarshalAs(UnmanagedType.I1)]
                                    bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)]
                                    bool argDoPopState);

      void CheckEndModify( [In]
                           IntPtr argEventData);

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

      RT_PCB.TViewableObjectID GetState_ViewableObjectID();

      void SetState_Default();

      /// <summary>
      /// Location is offered both as a point wrapper and as separate integer x and y accessors. The
      /// four scalar accessors follow the point getter and setter.
      /// </summary>
      RT_PCB.TCoordPointWrapper GetState_Location();

      int Getstate_x();

      int Getstate_y();

      void SetState_Location( [In]
                              RT_PCB.TCoordPointWrapper argLocation);

      void Setstate_x( int argx);

      void Setstate_y( int argy);

      /// <summary>
      /// The hit point is two ints passed by value, and the one-byte result reports the test.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_StrictHitTest(int argHitX, int argHitY);

      int ViolationCount();

      /// <summary>
      /// Four more bounding-rectangle queries share the ref-int LowX, LowY, HighX, HighY layout,
      /// writing through pointers into the caller's variables.
      /// </summary>
      void GetState_BoundingRectangle_ForJumping(  ref int argLowX, ref int argLowY, ref int argHighX,
                                                   ref int argHighY);

      void GetState_BoundingRectangleForSelection(   ref int argLowX, ref int argLowY, ref int argHighX,
                                                      ref int argHighY);

      void GetState_BoundingRectangleChildren(  ref int argLowX, ref int argLowY, ref int argHighX,
                                                ref int argHighY);

      void GetState_BoundingRectangleForPainting(  ref int argLowX, ref int argLowY, ref int argHighX,
                                                   ref int argHighY);

      void GetState_BoundingRectangleWithSolderMask(  ref int argLowX, ref int argLowY, ref int argHighX,
                                                      ref int argHighY);

      /// <summary>
      /// The layer comes by value, ahead of the four ref coordinates. The one-byte result is the
      /// only signal a caller gets beyond whatever the callee writes into the refs.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY,
                                              ref int argHighX, ref int argHighY);

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetState_ObjectIDString();

      /// <summary>
      /// The graphical interface is typed as object but marshalled as an interface pointer, so any
      /// COM-visible object passes the signature. The result is a TChangeScope value.
      /// </summary>
      RT_PCB.TChangeScope Import_FromUser(   [In, MarshalAs(UnmanagedType.Interface)]
                                                object argGraphicalInterface);

      /// <summary>
      /// The PreProcess, Execute and PostProcess entries are declared around Execute, which takes
      /// the same object argument and return type as Import_FromUser. The interface itself does not
      /// sequence them.
      /// </summary>
      void Import_FromUser_PreProcess();

      RT_PCB.TChangeScope Import_FromUser_Execute(   [In, MarshalAs(UnmanagedType.Interface)]
                                                         object argGraphicalInterface);

      void Import_FromUser_PostProcess();

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsHidden();

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsFreePrimitive();

      void RepositionInSpatialTree();

      /// <summary>
      /// Unlike most setters, this one returns a one-byte flag, and it takes no arguments.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool SetState_XSizeYSize();

      void SetState_LayersUsed();

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsRedundent();

      void On_RegisterWithPrimaryWarehouse();

      void On_CancelPrimaryWarehouseRegistration();

      /// <summary>
      /// The board is passed as a generic primitive interface for both registration and
      /// cancellation, so a mismatched object is not rejected by the marshaler.
      /// </summary>
      void On_RegisterWithSpatialWarehouse(  [In, MarshalAs(UnmanagedType.Interface)]
                                             Datalib0_intf.IPrimitiveImplementation argBoard);

      void On_CancelSpatialWarehouseRegistration(  [In, MarshalAs(UnmanagedType.Interface)]
                                                   Datalib0_intf.IPrimitiveImplementation argBoard);

      /// <summary>
      /// A ref interface parameter marshals as a pointer to an interface pointer. The callee can
      /// therefore replace the caller's reference, and the caller should reread its variable after
      /// the call rather than keep an earlier copy.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool FillCoordinateCollection(   [MarshalAs(UnmanagedType.Interface)]
                                          ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

      /// <summary>
      /// The rectangle follows the ref collection and is passed by value. The one-byte result is
      /// separate from whatever the collection receives.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool FillCoordinateCollectionInRect(   [MarshalAs(UnmanagedType.Interface)]
                                             ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]
                                             RT_PCB.TCoordRectWrapper argRect);

      [return : MarshalAs(UnmanagedType.I1)]
      bool FillAnchorCoordinateCollection(   [MarshalAs(UnmanagedType.Interface)]
                                             ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

      [return : MarshalAs(UnmanagedType.I1)]
      bool FillAnchorCoordinateCollectionInRect(   [MarshalAs(UnmanagedType.Interface)]
                                                   ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]
                                                   RT_PCB.TCoordRectWrapper argRect);

      [return : MarshalAs(UnmanagedType.I1)]
      bool FillCoordinateCollectionForHotspot(   [MarshalAs(UnmanagedType.Interface)]
                                                   ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

      /// <summary>
      /// The query point goes in by value, and the nearest hotspot comes back through the two ref
      /// ints. The closest-anchor and index-to-coordinate members below follow the same
      /// in-by-value, out-by-ref layout.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool ClosestHotSpot( int argLocX, int argLocY, ref int argHotSpotX,
                           ref int argHotSpotY);

      [return : MarshalAs(UnmanagedType.I1)]
      bool ClosestAnchor_Coord(  int argLocX, int argLocY, ref int argAnchorX,
                                 ref int argAnchorY);

      [return : MarshalAs(UnmanagedType.I1)]
      bool ClosestAnchor_Index( int argLocX, int argLocY, ref int argAnchorIndex);

      [return : MarshalAs(UnmanagedType.I1)]
      bool AnchorIndexToCoord( int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

      void HighLight();

      void ConnectivelyInValidate();

      void HideNetConnects();

      void ShowNetConnects();

      void HideNetJumpers();

      void ShowNetJumpers();

      /// <summary>
      /// Returns a one-byte flag and receives the parameter list as an [In] interface pointer.
      /// PrepareForParametricPlacement has the same shape in the next slot.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool SetState_FromParameters( [In, MarshalAs(UnmanagedType.Interface)]
                                    RT_ParameterList.IParameterList argParameters);

      [return : MarshalAs(UnmanagedType.I1)]
      bool PrepareForParametricPlacement( [In, MarshalAs(UnmanagedType.Interface)]
                                          RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// The move and rotate members take raw int coordinates by value. RotateBy and RotateAroundXY
      /// add a double angle whose unit the signature does not state.
      /// </summary>
      void FreeRotate( int argx, int argy);

      void MoveByXY( int argx, int argy);

      void FastMoveByXY(   int argx, int argy);

      void MoveToXY( int argx, int argy);

      void SetState_RotateBy(  double argRotationAngle);

      /// <summary>
      /// The axis is a plain int, followed by a mirror-operation enum. SetState_Mirror has an
      /// identical signature in the next slot, so a call to the wrong one still compiles.
      /// </summary>
      void SetState_SwapToOtherSide(   int argAxis,
                                       RT_PCB.TMirrorOperation argMirrorOperation);

      void SetState_Mirror(   int argAxis,
                              RT_PCB.TMirrorOperation argMirrorOperation);

      void SetState_SwapLayerPairs();

      void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_DragTest(int argPntX, int argPntY);

      /// <summary>
      /// The descriptor, detail, handle and identifier strings all return BSTRs, which the
      /// marshaler frees after copying into managed strings.
      /// </summary>
      [return : MarshalAs(UnmanagedType.BStr)]
      string GetState_Identifier();

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetState_DescriptorString();

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetState_DetailString();

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetState_Handle();

      [return : MarshalAs(UnmanagedType.I1)]
      bool MaskIsDefinedOnLayer( [In]
                                 RT_PCB.TV7_LayerWrapper argLayer);

      void ResetIndex();

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetState_ShortDescriptorString();

      /// <summary>
      /// The unversioned and Version4, 6 and 7 import and export entries all take an [In] parameter
      /// list and return nothing. Version3, declared after RequiredParamterSpace, is the exception
      /// whose export returns a one-byte flag.
      /// </summary>
      void Import_FromParameters( [In, MarshalAs(UnmanagedType.Interface)]
                                    RT_ParameterList.IParameterList argParameters);

      void Export_ToParameters(  [In, MarshalAs(UnmanagedType.Interface)]
                                 RT_ParameterList.IParameterList argParameters);

      void Import_FromParameters_Version4(   [In, MarshalAs(UnmanagedType.Interface)]
                                             RT_ParameterList.IParameterList argParameters);

      void Export_ToParameters_Version4(  [In, MarshalAs(UnmanagedType.Interface)]
                                          RT_ParameterList.IParameterList argParameters);

      void Import_FromParameters_Version6(   [In, MarshalAs(UnmanagedType.Interface)]
                                             RT_ParameterList.IParameterList argParameters);

      void Export_ToParameters_Version6(  [In, MarshalAs(UnmanagedType.Interface)]
                                          RT_ParameterList.IParameterList argParameters);

      void Import_FromParameters_Version7(   [In, MarshalAs(UnmanagedType.Interface)]
                                             RT_ParameterList.IParameterList argParameters);

      void Export_ToParameters_Version7(  [In, MarshalAs(UnmanagedType.Interface)]
                                          RT_ParameterList.IParameterList argParameters);

      int RequiredParamterSpace();

      void Import_FromParameters_Version3(   [In, MarshalAs(UnmanagedType.Interface)]
                                             RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// This export alone among the versioned exports reports a one-byte result, so a caller can
      /// see a refusal only through this return value.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool Export_ToParameters_Version3(  [In, MarshalAs(UnmanagedType.Interface)]
                                          RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// Returns a primitive interface pointer for the transformed pad. RevertPadTransformation has
      /// its own slot directly after it.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]
                                                                       bool argAplyExtendData);

      void RevertPadTransformation();

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsRoom();

      RT_PCB.TObjectId GetState_ObjectIdUseOwner();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_LockedUseOwner();

      /// <summary>
      /// The mask layer is passed by value. MaskExpansion returns an int, and HasMaskExpansion
      /// reports a one-byte flag for the same layer argument.
      /// </summary>
      int MaskExpansion(   RT_PCB.TV7_LayerWrapper argMaskLayer);

      [return : MarshalAs(UnmanagedType.I1)]
      bool HasMaskExpansion(   RT_PCB.TV7_LayerWrapper argMaskLayer);

      void NormalizeComponentRotation();

      void RemoveFromGraphicalView();

      [return : MarshalAs(UnmanagedType.I1)]
      bool HasPasteMaskExpansion();

      [return : MarshalAs(UnmanagedType.I1)]
      bool HasSolderMaskExpansion();

      /// <summary>
      /// The container is [In], so the reference is fixed, but the callee can still add touching
      /// primitives through the container's own methods. The two trailing bools are adjacent and
      /// easy to swap silently.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetTouchingTracksArcs(   [In, MarshalAs(UnmanagedType.Interface)]
                                    AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)]
                                    bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)]
                                    bool argTreatViasAsTracks);

      void GetTouchedPadVia(  [In, MarshalAs(UnmanagedType.Interface)]
                              AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
                              RT_PCB.TV7_LayerWrapper argLayer);

      void SetState_Board([In, MarshalAs(UnmanagedType.Interface)]
                           Datalib0_intf.IPrimitiveImplementation argBoard);

      /// <summary>
      /// The calculated getters return plain ints or enums with no setters, so through this
      /// interface they are read-only values.
      /// </summary>
      int GetState_Calculated_RoutingMinWidth();

      RT_PCB.TNetTopology GetState_Calculated_Topology();

      int GetState_Calculated_RoutingViaWidth();

      int GetState_Calculated_ReliefConductorWidth();

      int GetState_Calculated_ReliefEntries();

      int GetState_Calculated_ReliefAirGap();

      int GetState_Calculated_PasteMaskExpansion();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetState_Calculated_PasteMaskEnabled();

      int GetState_Calculated_SolderMaskExpansion();

      int GetState_Calculated_PowerPlaneClearance();

      int GetState_Calculated_PowerPlaneReliefExpansion();

      RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

      /// <summary>
      /// The two conversions take a layer by value. One maps a double percentage to an int
      /// expansion, the other maps an int expansion back to a double.
      /// </summary>
      int GetState_MaskExpansionFromPercentageOnLayer( RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

      double GetState_MaskPercentageFromExpansionOnLayer(   RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

      /// <summary>
      /// SetProperty_Selected and SetSelectedBitField are separate slots that both take a one-byte
      /// bool. Nothing in the signatures says whether they have the same effect.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Selected();

      void SetProperty_Selected( [MarshalAs(UnmanagedType.I1)]
                                 bool argB);

      void SetSelectedBitField(  [MarshalAs(UnmanagedType.I1)]
                                 bool argB);

      /// <summary>
      /// From here on, most flags are one getter and one setter taking argB as a one-byte bool.
      /// Each pair adds two slots, so inserting a flag here shifts every later member.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool DisplayOnHiddenLayers();

      [return : MarshalAs(UnmanagedType.I1)]
      bool PrimUsed();

      void SetPrimUsed( [MarshalAs(UnmanagedType.I1)]
                        bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool DRCError();

      void SetRealTimeDRCError(  [MarshalAs(UnmanagedType.I1)]
                              bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool MiscFlag1();

      void SetMiscFlag1(   [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool MiscFlag2();

      void SetMiscFlag2(   [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool MiscFlag3();

      void SetMiscFlag3(   [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool EnableDraw();

      void SetEnableDraw(  [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool Moveable();

      void SetMoveable( [MarshalAs(UnmanagedType.I1)]
                        bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetUserRouted();

      void SetUserRouted(  [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool TearDrop();

      void SetTearDrop( [MarshalAs(UnmanagedType.I1)]
                        bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsTenting();

      void SetIsTenting(   [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsTenting_Top();

      void SetIsTenting_Top(  [MarshalAs(UnmanagedType.I1)]
                              bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsTenting_Bottom();

      void SetIsTenting_Bottom(  [MarshalAs(UnmanagedType.I1)]
                                 bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsPasteEnabled_Top();

      void SetIsPasteEnabled_Top(   [MarshalAs(UnmanagedType.I1)]
                                    bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsPasteEnabled_Bottom();

      void SetIsPasteEnabled_Bottom( [MarshalAs(UnmanagedType.I1)]
                                    bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsTestPoint_Top();

      void SetIsTestPoint_Top( [MarshalAs(UnmanagedType.I1)]
                              bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsTestPoint_Bottom();

      void SetIsTestPoint_Bottom(   [MarshalAs(UnmanagedType.I1)]
                                    bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsAssyTestPoint_Top();

      void SetIsAssyTestPoint_Top(  [MarshalAs(UnmanagedType.I1)]
                                    bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsAssyTestPoint_Bottom();

      void SetIsAssyTestPoint_Bottom(  [MarshalAs(UnmanagedType.I1)]
                                       bool argB);

      /// <summary>
      /// IsGroup and IsSmartUnion are getter-only in this interface, while IsKeepout and the flags
      /// after it have setters.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool IsGroup();

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsKeepout();

      void SetIsKeepout(   [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsSmartUnion();

      [return : MarshalAs(UnmanagedType.I1)]
      bool AllowGlobalEdit();

      void SetAllowGlobalEdit(   [MarshalAs(UnmanagedType.I1)]
                                 bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool PolygonOutline();

      void SetPolygonOutline(   [MarshalAs(UnmanagedType.I1)]
                                 bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool TempLocked();

      void SetTempLocked(  [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool InBoard();

      void SetInBoard(  [MarshalAs(UnmanagedType.I1)]
                        bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool InPolygon();

      void SetInPolygon(   [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool InComponent();

      void SetInComponent( [MarshalAs(UnmanagedType.I1)]
                           bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool InNet();

      void SetInNet( [MarshalAs(UnmanagedType.I1)]
                     bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool InCoordinate();

      void SetInCoordinate(   [MarshalAs(UnmanagedType.I1)]
                              bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool InDimension();

      void SetInDimension(  [MarshalAs(UnmanagedType.I1)]
                              bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool InPolygonUnshelving();

      void SetInPolygonUnshelving(   [MarshalAs(UnmanagedType.I1)]
                                    bool argB);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsElectricalPrim();

      /// <summary>
      /// The file-format version is passed by value as an enum, and the one-byte result answers for
      /// that version only.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool IsSaveable(   RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

      uint GetHighLightColor();

      /// <summary>
      /// The logical net, component and polygon come back as group interfaces, but the differential
      /// pair comes back as a primitive interface, so callers need different types for each.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetLogicalNet();

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetLogicalComponent();

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetLogicalPolygon();

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

      int GetBoardOriginX();

      int GetBoardOriginY();

      [return : MarshalAs(UnmanagedType.I1)]
      bool DrawUsingViolationColor();

      [return : MarshalAs(UnmanagedType.I1)]
      bool HandleNeeded();

      void CreateHandle();

      void DestroyHandle();

      void ResetUniqueIds();

      void ResetGuids();

      /// <summary>
      /// Eight positional arguments: the enable flag, a 32-bit color, a float opacity, two ints for
      /// z and height, and three float scale factors. The three float scales can be swapped without
      /// a compile error.
      /// </summary>
      void SetState_Preview( [MarshalAs(UnmanagedType.I1)]
                              bool argEnable, UInt32 argColor, float argOpacity,
                              int argZ, int argHeight, float argSX,
                              float argSY, float argSZ);

      void GatherConnectedNets(  [In, MarshalAs(UnmanagedType.Interface)]
                                 AbstractContainer_intf.IContainerImplementation argNetList);

      void SwapAssemblyTestPoint();

      void SwapFabricationTestPoint();

      void SwapTenting();

      /// <summary>
      /// The comparison target is any primitive implementation. The one-byte result is the whole
      /// answer, with no out detail.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool IsEqualTo(   [In, MarshalAs(UnmanagedType.Interface)]
                        Datalib0_intf.IPrimitiveImplementation argPrimitive);

      [return : MarshalAs(UnmanagedType.I1)]
      bool HasOwnPropertiesDialog();

      [return : MarshalAs(UnmanagedType.Interface)]
      RT_PCB.IPCB_LayerSet GetForbiddenLayers();

      RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

      /// <summary>
      /// The layer map, the kind and the board are passed in that order. TryReplaceLayerByKindMap
      /// drops the kind but keeps the map-then-board order.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool TryReplaceLayerByKind( [In, MarshalAs(UnmanagedType.Interface)]
                                  RT_PCB.IMechanicalLayerKindMap
                                 argLayerMap,
                                 RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)]
                                 Datalib0_intf.IPrimitiveImplementation argBoard);

      [return : MarshalAs(UnmanagedType.I1)]
      bool TryReplaceLayerByKindMap( [In, MarshalAs(UnmanagedType.Interface)]
                                     RT_PCB.IMechanicalLayerKindMap
                                    argLayerMap, [In, MarshalAs(UnmanagedType.Interface)]
                                    Datalib0_intf.IPrimitiveImplementation argBoard);

      /// <summary>
      /// Here the board comes before the map, the reverse of the two TryReplace members above. The
      /// map is a different interface type, so a swapped call fails to compile.
      /// </summary>
      void TryReplaceLayerByLayer(   [In, MarshalAs(UnmanagedType.Interface)]
                                     Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)]
                                    RT_PCB.ILayersMap argLayerMap);

      void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

      [return : MarshalAs(UnmanagedType.Interface)]
      PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

      [return : MarshalAs(UnmanagedType.I1)]
      bool InKeepoutRestriction( RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

      void ApplyPadSpecificProperties(   [In, MarshalAs(UnmanagedType.Interface)]
                                          Datalib0_intf.IPrimitiveImplementation argPad);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsSplitPlaneRegion();

      void SetKeepoutIfPrimOnKeepOutLayer();

      [return : MarshalAs(UnmanagedType.BStr)]
      string HelpObjectIDStrings();

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsData3DDefined();

      void NewSharedUnion();

      [return : MarshalAs(UnmanagedType.I1)]
      bool NeedsToProcessSharedUnion();

      /// <summary>
      /// The procedure object is passed as an [In] interface pointer, so the reference itself
      /// cannot be replaced by the callee.
      /// </summary>
      void ExpandPrimitive(  [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IProcPrimitive argProc);

      void HandleBeforeClear();

      void HandleClear();

      /// <summary>
      /// The rule is exchanged through the generic primitive interface, so the signature does not
      /// restrict it to rule objects. GetRuleKind returns the kind as an enum value.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetRule();

      void SetRule(  [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argRule);

      RT_PCB.TRuleKind GetRuleKind();

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetProperty_Name();

      void SetProperty_Name(  [In, MarshalAs(UnmanagedType.BStr)]
                              string argValue);

      void DoCrossProbe();

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsCustomDrawViolation();

      /// <summary>
      /// The highlight manager comes first, followed by a one-byte masking flag.
      /// </summary>
      void Highlight_IAbstractViolationImplementation(   [In, MarshalAs(UnmanagedType.Interface)]
                                                         HighlightManager_intf.IGroupHighlightManagerImplementation
                                                        argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);

      void MakeViolationLayerCurrent();

      /// <summary>
      /// The rule set is passed by reference, so the native side receives a pointer rather than the
      /// set's bytes. [In] asks the marshaler to copy it inward only.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool IsForAnyRuleKindInSet(   [In]
                                       ref RT_PCB.TRuleSet argRuleKindSet);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsForRuleKind(  RT_PCB.TRuleKind argRuleKind);

      /// <summary>
      /// Takes a related primitive and returns another primitive interface pointer. Either side may
      /// be null at the marshalling level.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(   [In, MarshalAs(UnmanagedType.Interface)]
                                                                     Datalib0_intf.IPrimitiveImplementation
                                                                    argRelatedPRimitive);

      void ClearAndRemoveLinkFromRelatedPrimitive(   [In, MarshalAs(UnmanagedType.Interface)]
                                                         Datalib0_intf.IPrimitiveImplementation argPrimitive);

      void UnlinkPrimitive(   [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argPrimitive);

      void LinkToPrimitive(   [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argPrimitive);

      void FillHighlightParameters(  [In, MarshalAs(UnmanagedType.Interface)]
                                    RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// The rule and both primitives share one interface type, so passing them in the wrong order
      /// compiles and marshals without complaint. The order is rule, first primitive, second
      /// primitive.
      /// </summary>
      void InitAfterCreation_IViolationImplementation( [In, MarshalAs(UnmanagedType.Interface)]
                                                       Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)]
                                                       Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)]
                                                       Datalib0_intf.IPrimitiveImplementation argP2);

      /// <summary>
      /// GetPrimitive1 and GetPrimitive2 here, GetState_Primitive1 and GetState_Primitive2, and
      /// ReplacePrimitive1 and ReplacePrimitive2 further down are six separate slots. Nothing in
      /// the signatures makes any two of them equivalent.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

      void SetPrimitive1(  [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argPrim);

      void SetPrimitive2(  [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argPrim);

      /// <summary>
      /// The custom rectangle's getter and setter are split by GetInvolvedPrims. Each still has its
      /// own slot.
      /// </summary>
      RT_PCB.TCoordRectWrapper GetCustomRect();

      [return : MarshalAs(UnmanagedType.Interface)]
      AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

      void SetCustomRect( [In]
                          RT_PCB.TCoordRectWrapper argValue);

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetIsWaiveable();

      [return : MarshalAs(UnmanagedType.I1)]
      bool GetIsWaived();

      uint GetViolationColor();

      /// <summary>
      /// Waiver information crosses as an interface pointer, and the setter can pass null as a null
      /// pointer.
      /// </summary>
      [return : MarshalAs(UnmanagedType.Interface)]
      RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

      void SetWaivedInfo(  [In, MarshalAs(UnmanagedType.Interface)]
                           RT_PCB.IPCB_WaivedViolationInfo argInfo);

      void SetState_Description( [In, MarshalAs(UnmanagedType.BStr)]
                                 string argValue);

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetState_Description();

      /// <summary>
      /// The two sub-polygon indices are signed ints with no range stated. Their getters precede
      /// their setters.
      /// </summary>
      int GetSubPolyIndex1();

      int GetSubPolyIndex2();

      void SetSubPolyIndex1(int argValue);

      void SetSubPolyIndex2(int argValue);

      void Init_IViolationImplementation();

      void UpdateDisplayForAssociatedPrimitives();

      /// <summary>
      /// Both primitives are passed as [In] interface pointers in first-then-second order. Either
      /// may be null at the marshalling level.
      /// </summary>
      void UpdateDisplayForAssociatedPrimitivesWithParams(  [In, MarshalAs(UnmanagedType.Interface)]
                                                            Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)]
                                                            Datalib0_intf.IPrimitiveImplementation argPrimitive2);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsViolationUnary();

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetState_SpecificDetailsString();

      void DoHighlight();

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetPrimitiveDescription(  [In, MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IPrimitiveImplementation argPrimitive);

      [return : MarshalAs(UnmanagedType.BStr)]
      string GetPrimitiveKindDescription(  [In, MarshalAs(UnmanagedType.Interface)]
                                          Datalib0_intf.IPrimitiveImplementation argPrimitive);

      void RemovePrimitiveFromViolation(  [In, MarshalAs(UnmanagedType.Interface)]
                                          Datalib0_intf.IPrimitiveImplementation argPrimitive);

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

      [return : MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsValid();

      /// <summary>
      /// The comparison takes the generic violation interface, not the primitive interface, so only
      /// violation implementations satisfy the signature.
      /// </summary>
      [return : MarshalAs(UnmanagedType.I1)]
      bool IsTheSameViolation( [In, MarshalAs(UnmanagedType.Interface)]
                              GenericViolation_intf.IViolationImplementation argViolation);

      void ReplacePrimitive1(  [In, MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argPrimitive);

      void ReplacePrimitive2(   [In, MarshalAs(UnmanagedType.Interface)]
                                 Datalib0_intf.IPrimitiveImplementation argPrimitive);

      /// <summary>
      /// Adds one primitive per call through an [In] interface pointer.
      /// IsDirectlyConnectedPrimitive, in the next slot, takes the same argument type and returns a
      /// one-byte flag.
      /// </summary>
      void AddInvolvedPrimitive( [In, MarshalAs(UnmanagedType.Interface)]
                                 Datalib0_intf.IPrimitiveImplementation argPrimitive);

      [return : MarshalAs(UnmanagedType.I1)]
      bool IsDirectlyConnectedPrimitive(   [In, MarshalAs(UnmanagedType.Interface)]
                                          Datalib0_intf.IPrimitiveImplementation argPrimitive);

      RT_PCB.TCoordRectWrapper GetBoundingRect();

      /// <summary>
      /// These are the final two slots. A member appended after them leaves every existing slot in
      /// place, whereas an insertion anywhere above shifts the later ones.
      /// </summary>
      void SetBoundingRect([In]
                            RT_PCB.TCoordRectWrapper argValue);

      #endregion
   }

   #pragma warning restore 1591

   #endregion
}
