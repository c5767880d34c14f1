/*
 * Declares the COM-visible contract through which native and managed code drive a drill layer pair
 * object. It covers binding and disposing its wrappers, saving and copying its state, and linking
 * it to a PCB data model object. It also covers the pair's high and low layers and drill flags,
 * its substack membership, and export to and import from parameter lists. The interface derives
 * from IUnknown rather than IDispatch, so callers reach each method by its vtable slot. The
 * declaration order below, including the restated base members at the top, is therefore the binary
 * layout both sides depend on. Every bool crosses as one byte and every string as a BSTR.
 */
using System.Runtime.InteropServices;

namespace LayerObj_intf
{
    /// <summary>
    /// The Guid is this interface's IID, so changing it makes every existing QueryInterface for the
    /// interface fail. InterfaceIsIUnknown gives a plain vtable with no IDispatch, so binding is by
    /// slot position and never by method name.
    /// </summary>
    [
        global::System.Runtime.InteropServices.ComVisible(true),
        global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown),
        System.Runtime.InteropServices.Guid("d4c2a86d-7802-5be2-b844-19bbdaf14f48") 
    ]
    public interface IDrillLayerPairImplementation : global::PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
    {
	/// <summary>
	/// Members through DestroyPCBDMObject restate methods of the base interfaces. CLR COM interop
	/// does not place inherited members in a derived IUnknown interface's vtable, so they must
	/// appear here to fill the leading slots. Moving one shifts every later slot.
	/// </summary>
	System.IntPtr GetOrCreateNativeWrapper();

	void SetNativeWrapper(System.IntPtr argValue);

	/// <summary>
	/// The object is marshaled as a COM interface pointer rather than a VARIANT, both in this
	/// return and in SetManagedWrapper's argument.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

	void SetManagedWrapper([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

	/// <summary>
	/// The flag is marshaled as a single byte (I1) rather than the four-byte Win32 BOOL default;
	/// dropping the attribute would make the two sides disagree on the argument's size.
	/// </summary>
	void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

	/// <summary>
	/// The quad-tree node is exchanged as a raw pointer, which the marshaler neither interprets nor
	/// keeps alive.
	/// </summary>
	System.IntPtr GetProperty_vQuadTreeNode();

	void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

	void CopyTo(
            [In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, 
            RT_PCB.TCopyMode argCopyMode);

	void PushSelfOnly();

	void PushState(RT_PCB.TCopyMode argCopyMode);

	void PopState();

	void ClearLastState();

	/// <summary>
	/// Bounds come back through four ref ints that are copied in and written back.
	/// Get_BoundingRectangle below returns an RT_PCB.TCoordRectWrapper struct by value instead.
	/// </summary>
	void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

	void InitAfterCreation();

	/// <summary>
	/// The weak reference is a raw IntPtr with no AddRef or Release from the marshaler. By
	/// contrast, GetProperty_PCBDMObject returns a marshaled interface reference.
	/// </summary>
	System.IntPtr GetProperty_PCBDMObjectWeakRef();

	void SetProperty_PCBDMObjectWeakRef([In] System.IntPtr argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();

	void RemoveCachedDMPointers();

	void SetDataModel([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsIntf([In] System.Guid argIID, System.IntPtr argIntf);

	/// <summary>
	/// The pointer written to the out parameter is raw, so the marshaler neither AddRefs nor
	/// Releases it.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsWeakRef([In] System.Guid argIID, out System.IntPtr argIntfPtr);

	void DestroyPCBDMObject();

	/// <summary>
	/// COM has no overloading: this declaration and the next each take their own vtable slot in the
	/// order written. The first receives only the board; the second also receives two layer values.
	/// </summary>
	void InitAfterCreation_IDrillLayerPairImplementation([In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

	void InitAfterCreation_IDrillLayerPairImplementation(
            [In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, 
            [In] RT_PCB.TV7_LayerWrapper argLayer1, 
            [In] RT_PCB.TV7_LayerWrapper argLayer2);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_DrillLayerPair GetDMDrillLayerPair();

	RT_PCB.TV7_LayerWrapper GetProperty_HighLayer();

	void SetProperty_HighLayer(RT_PCB.TV7_LayerWrapper argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsBackDrill();

	void SetProperty_IsBackDrill([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	RT_PCB.TDrillLayerPairType GetProperty_DrillLayerPairType();

	void SetProperty_DrillLayerPairType(RT_PCB.TDrillLayerPairType argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Inverted();

	void SetProperty_Inverted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	RT_PCB.TV7_LayerWrapper GetProperty_LowLayer();

	void SetProperty_LowLayer(RT_PCB.TV7_LayerWrapper argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_OwnerBoard();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PlotDrillDrawing();

	void SetProperty_PlotDrillDrawing([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PlotDrillGuide();

	void SetProperty_PlotDrillGuide([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Start and stop layers are returned as layer-object interfaces, whereas HighLayer and
	/// LowLayer above are RT_PCB.TV7_LayerWrapper values passed by value.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ILayerObjectImplementation GetProperty_StartLayer();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ILayerObjectImplementation GetProperty_StopLayer();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDrillLayerPairSubstacksImplementation GetProperty_Substacks();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();

	RT_PCB.TViaType GetProperty_ViaType();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_CounterHoleParams GetProperty_CounterHoleParams();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Description();

	/// <summary>
	/// IsSimilarTo is declared twice as separate slots. This one compares with another pair object;
	/// the next compares with two layer values and a pair type.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSimilarTo([In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] IDrillLayerPairImplementation argDrillLayerPair);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSimilarTo(
            RT_PCB.TV7_LayerWrapper argLayer1, 
            RT_PCB.TV7_LayerWrapper argLayer2, 
            RT_PCB.TDrillLayerPairType argPairType);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet IntersectingStackLayers();

	void OrderLayers();

	/// <summary>
	/// IsDefinedIn, AddToSubstack and DelFromSubstack each appear twice: first taking a layer stack
	/// object, then further down taking a stack ID as a BSTR. All six are distinct vtable slots in
	/// this order.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsDefinedIn([In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argStack);

	void AddToSubstack([In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argStack);

	void DelFromSubstack([In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argStack);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsDefinedIn([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string argStackID);

	void AddToSubstack([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string argStackID);

	void DelFromSubstack([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string argStackID);

	void DelFromAllSubstacks();

	/// <summary>
	/// Substacks_FromString takes the membership text as an [In] BSTR copied across the boundary.
	/// The BSTR returned by Substacks_ToString is freed by the marshaler once converted to a
	/// managed string.
	/// </summary>
	void Substacks_FromString([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string argSrc);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Substacks_ToString();

	/// <summary>
	/// Export_ToParameters and Import_FromParameters take the same argument pair: a parameter list
	/// interface and a BSTR prefix.
	/// </summary>
	void Export_ToParameters(
            [In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, 
            [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string argPrefix);

	void Import_FromParameters(
            [In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, 
            [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string argPrefix);

	/// <summary>
	/// This is the last vtable slot; new members belong after it so every earlier slot keeps its
	/// offset.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsCounterHole();
    }
}
