/*
 * Declares the COM contract for a master layer stack. Callers reach the stack's layers,
 * sub-stacks, mechanical layer kinds, impedance profiles and roughness settings through it, and
 * move its data to and from parameter lists. Because the interface is IUnknown-based, each member
 * is a separate vtable slot taken in declaration order, and each overload gets a slot of its own.
 * The marshaling attributes fix the native shape of every argument. The early members exchange
 * wrapper pointers, state snapshots and data-model links, while later members address layers by
 * index, by wrapper value, by interface or by a Guid type filter.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using PCBDMSupport;
using RT_PCB;

namespace LayerObj_intf
{
   /// <summary>
   /// The Guid is the interface identifier that COM callers query for, so changing it makes
   /// existing callers fail to obtain the interface. InterfaceIsIUnknown means there are no
   /// IDispatch slots, so native code binds purely by vtable position. Inserting, removing or
   /// reordering any member below shifts every later slot, and any native side built against the
   /// old layout then calls the wrong method.
   /// </summary>
   [ComVisible(true)]
   [Guid("143E4931-2203-5583-84C7-63134053BBB1")]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code")]
   [SuppressMessage("Style", "CA1707:Identifiers should not contain underscores", Justification = "Generated code")]
   [SuppressMessage("Style", "CA1720:Identifier contains type name", Justification = "Generated code")]
   [SuppressMessage("Style", "CA1716:Identifiers should not match keywords", Justification = "Generated code")]
   public interface IMasterLayerStackImplementation : ILayerStackBaseImplementation
   {
      /// <summary>
      /// IntPtr crosses the boundary as a raw pointer-sized value, so the interop layer does no
      /// reference counting or lifetime handling for the native wrapper. Whoever stores or frees it
      /// must manage that itself.
      /// </summary>
      IntPtr GetOrCreateNativeWrapper();
      void SetNativeWrapper(IntPtr argValue);
      /// <summary>
      /// UnmanagedType.Interface returns a COM interface pointer that the runtime wraps as a
      /// managed object. The declared type is plain object, so callers must cast to the interface
      /// they expect.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      object GetOrCreateManagedWrapper();
      /// <summary>
      /// [In] marks the wrapper as flowing one way only, so replacing the object inside the callee
      /// does not change the caller's reference.
      /// </summary>
      void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

      /// <summary>
      /// UnmanagedType.I1 sends the flag as a single byte. Without it, COM interop would marshal a
      /// Boolean as a two-byte VARIANT_BOOL, and a callee expecting one byte would read the wrong
      /// value.
      /// </summary>
      void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);

      [return: MarshalAs(UnmanagedType.Interface)]
      ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

      /// <summary>
      /// Like the wrapper pointers, the quad tree node handle is passed as an unmanaged pointer
      /// value that the interop layer neither interprets nor reference counts.
      /// </summary>
      IntPtr GetProperty_vQuadTreeNode();
      void SetProperty_vQuadTreeNode([In] IntPtr argValue);

      /// <summary>
      /// Replicate and CopyTo take the same TCopyMode. Replicate returns a new contained object,
      /// while CopyTo writes into an object the caller already holds, passed as argP.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

      void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

      void PushSelfOnly();

      void PushState(TCopyMode argCopyMode);

      void PopState();

      void ClearLastState();

      /// <summary>
      /// All four corners are passed by ref, so C# requires the caller to initialize them. Each
      /// value is copied in before the call and back out after it.
      /// </summary>
      void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

      /// <summary>
      /// This member returns the rectangle as a single TCoordRectWrapper value rather than through
      /// four ref integers.
      /// </summary>
      TCoordRectWrapper Get_BoundingRectangle();

      void InitAfterCreation();

      /// <summary>
      /// The weak reference is exchanged as a raw IntPtr. GetProperty_PCBDMObject returns a COM
      /// interface instead, which the runtime wraps and reference counts.
      /// </summary>
      IntPtr GetProperty_PCBDMObjectWeakRef();
      void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();

      void RemoveCachedDMPointers();

      void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);

      /// <summary>
      /// argIID is marshaled as a 16-byte Guid struct. argIntf is passed by value, so unlike the
      /// out pointer of SupportsWeakRef, no new pointer can come back to the caller through this
      /// parameter.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean SupportsIntf([In] Guid argIID, IntPtr argIntf);

      /// <summary>
      /// With out, the caller need not initialize argIntfPtr. The returned pointer is raw, so the
      /// interop layer does not add or release any reference on it.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean SupportsWeakRef([In] Guid argIID, out IntPtr argIntfPtr);

      void DestroyPCBDMObject();

      [return: MarshalAs(UnmanagedType.Interface)]
      PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStackBase GetDMLayerStackBase();

      /// <summary>
      /// A BStr return is allocated on the callee's side; the marshaler copies it into a managed
      /// string and frees the native copy after the call.
      /// </summary>
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetDisplayName(TLayerNameDisplayMode argDisplayMode);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetIsFlex();

      [return: MarshalAs(UnmanagedType.BStr)]
      String GetName();

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetShowBottomDielectric();

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetShowTopDielectric();

      [return: MarshalAs(UnmanagedType.BStr)]
      String GetStackID();

      Int32 GetStateID();

      Int32 GetTotalThickness();

      UInt32 GetColor();
      /// <summary>
      /// The setters follow all of the getters in this group, so their vtable slots come after
      /// GetColor's. Moving a setter next to its getter would renumber every slot after it.
      /// </summary>
      void SetIsFlex([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
      /// <summary>
      /// A BStr argument is allocated by the marshaler for the duration of the call, so the callee
      /// must copy the text if it keeps it.
      /// </summary>
      void SetName([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetShowBottomDielectric([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
      void SetShowTopDielectric([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
      void SetStackID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
      void SetColor([In] UInt32 argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetSingleLayerModeIsActive();
      void SetSingleLayerModeIsActive([MarshalAs(UnmanagedType.I1)] Boolean argValue);
      /// <summary>
      /// The name ID32 is used as it stands; this member only returns a 32-bit signed value, with
      /// no marshaling attribute needed.
      /// </summary>
      Int32 GetProperty_ID32Direct();

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation GetLayer([In] Int32 argIndex);

      Int32 GetLayerIndex([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      Int32 MaxLayerIndex();

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetState_Enabled([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);
      void SetState_UsedByPrims([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer, [MarshalAs(UnmanagedType.I1)] Boolean argIsUsed);

      /// <summary>
      /// This overload and the next share a name but occupy two consecutive vtable slots. One looks
      /// a layer up by wrapper value, the other by a Guid type plus a starting index.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation Find_DirectOrder([In] TV7_LayerWrapper argLayer);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation Find_DirectOrder([In] Guid argT, [In] Int32 argStartIndex);

      void Clear();

      void ClearStackLayers();

      /// <summary>
      /// SameAs accepts any ILayerStackBaseImplementation, not only a master stack, so it can
      /// compare this stack with one of its sub-stacks.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean SameAs([In, MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);

      /// <summary>
      /// The two IsLayerInLayerStack overloads, and the two LayerNumberInStack overloads after
      /// them, let callers pass either a layer interface or a TV7_LayerWrapper value. Note that the
      /// order of the two parameter kinds differs between the pairs.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean IsLayerInLayerStack([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean IsLayerInLayerStack([In] TV7_LayerWrapper argLayer);

      Int32 LayerNumberInStack([In] TV7_LayerWrapper argLayer);

      Int32 LayerNumberInStack([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      Int32 LayersNumberSpan([In] TV7_LayerWrapper argLayer1, [In] TV7_LayerWrapper argLayer2);

      /// <summary>
      /// Unlike most range queries here, LayerToLayerDistance takes IElectricalLayerImplementation
      /// arguments, so only electrical layer interfaces can be passed.
      /// </summary>
      Int32 LayerToLayerDistance([In, MarshalAs(UnmanagedType.Interface)] IElectricalLayerImplementation argLayer1, [In, MarshalAs(UnmanagedType.Interface)] IElectricalLayerImplementation argLayer2);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean IsSingleElectricalLayerSpan([In] TV7_LayerWrapper argLayer1, [In] TV7_LayerWrapper argLayer2);

      /// <summary>
      /// The three Count overloads and the four Iterator overloads below narrow the same range step
      /// by step. There is one form with no filter, one with a Guid type, one with a Guid type plus
      /// start and stop layers, and, for Iterator only, one with an ILayerObjectFilter.
      /// </summary>
      Int32 Count();

      Int32 Count([In] Guid argT);

      Int32 Count([In] Guid argT, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argStart, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argStop);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementationIterator Iterator();

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementationIterator Iterator([In] Guid argT);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementationIterator Iterator([In] Guid argT, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argStart, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argStop);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementationIterator Iterator([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectFilter argFilter);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation First([In] Guid argT);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation Last([In] Guid argT);

      /// <summary>
      /// Next and Previous each come in two forms. This pair returns layer interfaces, and the pair
      /// below returns TV7_LayerWrapper values, so the argument type picks the overload and its
      /// vtable slot.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation Next([In] Guid argT, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation Previous([In] Guid argT, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      TV7_LayerWrapper Next([In] Guid argT, [In] TV7_LayerWrapper argLayer);

      TV7_LayerWrapper Previous([In] Guid argT, [In] TV7_LayerWrapper argLayer);

      /// <summary>
      /// Get_ZTop and Get_ZBottom return a single 32-bit signed value per layer, so a layer's
      /// vertical extent is read with two calls.
      /// </summary>
      Int32 Get_ZTop([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      Int32 Get_ZBottom([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean IsInStackOrder([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer1, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer2);

      /// <summary>
      /// The layer to test comes last, after the top-side and bottom-side layers that bound the
      /// range.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean Intersects([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argTopSideLayer, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argBottomSideLayer, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      void IncrementState();

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean LayerUsedByPrims([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean LayerEnabled([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);

      Int32 GetElectricalLayerPosInStack([In] TV7_LayerWrapper argLayer);

      /// <summary>
      /// The position is paired with a TLayerPartition, so the same position can resolve to
      /// different layers depending on the partition passed.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation GetElectricalLayer(Int32 argPositionInStack, TLayerPartition argLayerPartition);

      /// <summary>
      /// There are three initialization entry points, InitAfterCreation and two overloads of this
      /// member, one of them taking an owning board primitive. Each is a distinct slot, and none
      /// calls another through this interface.
      /// </summary>
      void InitAfterCreation_IMasterLayerStackImplementation();

      void InitAfterCreation_IMasterLayerStackImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

      [return: MarshalAs(UnmanagedType.Interface)]
      PCBDataModel.Interfaces.LayerObj.IPCBDM_MasterLayerStack GetDMMasterLayerStack();

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetOwnerBoard();

      /// <summary>
      /// GetSubStackCount pairs with the index-based GetSubStack below. Two further GetSubStack
      /// overloads, by string ID and by layer set plus Guid, are declared much later and so sit in
      /// slots far from this one.
      /// </summary>
      Int32 GetSubStackCount();

      TLayerStackStyle GetLayerStackStyle();

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerStackImplementation GetSubStack(Int32 argIndex);
      void SetLayerStackStyle([In] TLayerStackStyle argValue);

      [return: MarshalAs(UnmanagedType.BStr)]
      String GetCustomData();
      void SetCustomData([In, MarshalAs(UnmanagedType.BStr)] String argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      IMechanicalLayerKindMap GetLayerKindMap();
      void SetLayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayersMap GetLayersMap();

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayersMap GetOppositeLayersMap();

      [return: MarshalAs(UnmanagedType.Interface)]
      IPCB_LayerSet GetPEDielectricLayers();

      /// <summary>
      /// The single layer is exchanged by value as a TV7_LayerWrapper, whereas the mode flag itself
      /// is read and written through the I1 Boolean members declared earlier.
      /// </summary>
      void SetState_SingleLayer([In] TV7_LayerWrapper argValue);

      TV7_LayerWrapper GetState_SingleLayer();

      Int32 GetImpedanceProfileCount();

      /// <summary>
      /// Impedance profiles can be fetched by index, bounded by GetImpedanceProfileCount, or by a
      /// BStr ID. Creation likewise comes with or without a caller-supplied ID.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      IImpedanceProfileImplementation GetImpedanceProfile(Int32 argIndex);

      [return: MarshalAs(UnmanagedType.Interface)]
      IImpedanceProfileImplementation GetImpedanceProfile([In, MarshalAs(UnmanagedType.BStr)] String argID);

      [return: MarshalAs(UnmanagedType.Interface)]
      IImpedanceProfileImplementation CreateImpedanceProfile();

      [return: MarshalAs(UnmanagedType.Interface)]
      IImpedanceProfileImplementation CreateImpedanceProfile([In, MarshalAs(UnmanagedType.BStr)] String argID);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean RemoveImpedanceProfile([In, MarshalAs(UnmanagedType.Interface)] IImpedanceProfileImplementation argImpedanceProfile);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean HasMicroVias();

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean HasPrintedElectronicLayers();

      /// <summary>
      /// Four clearing members exist, Clear, ClearStackLayers, ClearAllLayers and
      /// ClearAllPhysicalLayers, plus ClearSubstacks. Each is a separate slot whose scope this
      /// declaration does not define.
      /// </summary>
      void ClearAllLayers();

      void ClearAllPhysicalLayers();

      void ClearSubstacks();

      void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Export_ToLayerStackManagerParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Import_FromLayerStackManagerParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// The second list is named argctions as it stands; both lists are passed as COM interface
      /// pointers, in that order.
      /// </summary>
      void Merge_FromLayerStackManagerParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argctions);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation CreateLayer([In] TV7_LayerWrapper argLayer);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation CreateLayer([In] TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.BStr)] String argLayerID);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean RemoveLayer([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      /// <summary>
      /// InsertAbove and InsertBelow take the reference layer first and the layer being inserted
      /// second. Swapping the arguments compiles, since both have the same type.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation InsertAbove([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argReferenceLayer, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation InsertBelow([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argReferenceLayer, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean DeleteLayer([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation InsertOnTop([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementation InsertOnBottom([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementationIterator GetAllAvailableLayers();

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerObjectImplementationIterator GetAllAvailableLayers([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectFilter argFilter);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerStackImplementation CreateSubStack();

      /// <summary>
      /// This overload builds a sub-stack from a base stack and an enabled layer set. The
      /// parameterless CreateSubStack above takes no such inputs.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerStackImplementation CreateSubStack([In, MarshalAs(UnmanagedType.Interface)] ILayerStackImplementation argBaseStack, [In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argEnabledLayerSet);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean RemoveSubStack([In, MarshalAs(UnmanagedType.Interface)] ILayerStackImplementation argStack);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerStackImplementation GetSubStack([In, MarshalAs(UnmanagedType.BStr)] String argID);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerStackImplementation GetSubStack([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet, [In] Guid argT);

      /// <summary>
      /// SwapSubstacks takes two sub-stack indices, and FindSubStackIndex maps a stack interface to
      /// such an index.
      /// </summary>
      void SwapSubstacks([In] Int32 argI, [In] Int32 argJ);

      Int32 FindSubStackIndex([In, MarshalAs(UnmanagedType.Interface)] ILayerStackImplementation argStack);

      /// <summary>
      /// These four members take the sub-stack first and then either one layer or an iterator
      /// range. Disable and enable come in opposite order in the single-layer pair and in the range
      /// pair.
      /// </summary>
      void DisableLayer([In, MarshalAs(UnmanagedType.Interface)] ILayerStackImplementation argStack, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      void EnableLayer([In, MarshalAs(UnmanagedType.Interface)] ILayerStackImplementation argStack, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayer);

      void EnableLayers([In, MarshalAs(UnmanagedType.Interface)] ILayerStackImplementation argStack, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementationIterator argRange);

      void DisableLayers([In, MarshalAs(UnmanagedType.Interface)] ILayerStackImplementation argStack, [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementationIterator argRange);

      [return: MarshalAs(UnmanagedType.Interface)]
      IMechanicalLayerImplementation AddMechanicalLayer(TMechanicalLayerKind argLayerKind);

      [return: MarshalAs(UnmanagedType.Interface)]
      IMechanicalLayerImplementation GetMechanicalLayer(Int32 argIndexInMechanicalFamily);

      void RemoveMechanicalLayer([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerImplementation argMechanical);

      [return: MarshalAs(UnmanagedType.Interface)]
      IMechanicalLayerImplementation FindLayerByKind(TMechanicalLayerKind argLayerKind);

      [return: MarshalAs(UnmanagedType.Interface)]
      IMechanicalLayerImplementation FindMechLayer([In, MarshalAs(UnmanagedType.BStr)] String argStackID, TMechanicalLayerKind argLayerKind);

      /// <summary>
      /// The parameter named argOppositLayer is used as it stands; it is a 32-bit value passed
      /// alongside the desired index.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      IMechanicalLayerImplementation GetOrNewLayerByKind(TMechanicalLayerKind argLayerKind, Int32 argDesiredIndex, Int32 argOppositLayer);

      void ChangeMechanicalLayerKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerImplementation argLayerObject, TMechanicalLayerKind argLayerKind);

      /// <summary>
      /// The layer comes back through an out parameter, so the caller need not initialize it, and
      /// the Boolean result arrives in the same call.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetMechanicalLayerByKind(TMechanicalLayerKind argKind, out TV7_LayerWrapper argLayer);

      /// <summary>
      /// Two overloads exist; the second adds a BStr stack ID in front of the same kind and flag
      /// arguments.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean CreateLayerPairByKind(TMechanicalLayerPairKind argKind, [MarshalAs(UnmanagedType.I1)] Boolean argUseNewLayer);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean CreateLayerPairByKind([In, MarshalAs(UnmanagedType.BStr)] String argStackID, TMechanicalLayerPairKind argKind, [MarshalAs(UnmanagedType.I1)] Boolean argUseNewLayer);

      void BuildComponentLayerPair([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

      void UpdatePEDielectricLayers();

      void BuildPEDrillPairs();

      void Import_ExtraMechLayersData_FromParams([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParams);

      void Export_ExtraMechLayersData_ToParams([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParams);

      [return: MarshalAs(UnmanagedType.Interface)]
      ILayerStackImplementation GetFirstValidStackInSingleLayerMode();

      /// <summary>
      /// The roughness settings use separate getter and setter slots per value; the two Double
      /// values cross as 8-byte floating point numbers.
      /// </summary>
      TRoughnessModelType GetProperty_RoughnessModelType();
      void SetProperty_RoughnessModelType([In] TRoughnessModelType argValue);

      Double GetProperty_SurfaceRoughness();
      void SetProperty_SurfaceRoughness([In] Double argValue);

      Double GetProperty_RoughnessFactor();
      void SetProperty_RoughnessFactor([In] Double argValue);

      /// <summary>
      /// The property name SingleLayerPreffered is used as it stands. It is distinct from the
      /// SingleLayerModeIsActive getter and setter declared earlier.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetProperty_SingleLayerPreffered();
      void SetProperty_SingleLayerPreffered([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
   }
}
