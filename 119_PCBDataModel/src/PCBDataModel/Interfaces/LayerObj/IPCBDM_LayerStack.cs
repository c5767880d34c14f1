using System;
using System.Runtime.InteropServices;
using Basic;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.GenericObject;
using RT_PCB;

namespace PCBDataModel.Interfaces.LayerObj;

/// <summary>
/// COM contract bound through IUnknown, so methods are dispatched by vtable slot: reordering,
/// inserting or removing members breaks existing clients, and overloads are exposed under their
/// declared order.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2E091861-4D8D-4EA7-8664-414C29301DBA")]
public interface IPCBDM_LayerStack : IPCBDM_LayerStackBase, IPCBDM_Object
{
    // BELGENERATEDSTART Segment:4436-f59143

    nint UID();

    /// <summary>
    /// Identifier of the layer stack as a BSTR; the marshaller frees the returned string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ID();
    /// <summary>
    /// Sets the layer stack identifier, passed in only and not modified by the callee.
    /// </summary>
    void SetProperty_ID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// Booleans in this interface cross COM as one byte (I1), not as a four-byte BOOL or
    /// VARIANT_BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsFlex();
    /// <summary>
    /// Marks the stack as flexible; kept as a one-byte boolean to match the getter.
    /// </summary>
    void SetProperty_IsFlex([MarshalAs(UnmanagedType.I1)] bool argValue);

    // This integer value is incremented each time layer stack
    // changes into a different state (variant). Normally SetState_LayerStackStateID
    // (in relevant highest level API which calls this interface) takes care of it.
    int GetProperty_StateID();

    // This property returns the layer stacks layer stack name string as displayed on the
    // layer stack manager UI. The property can be both 'Get' and 'Set' if required.
    // BStr strings can be read from memory using the Melnotro Designer Object Model
    // 'StrPCBString' type definition and supporting methods.
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name();
    /// <summary>
    /// Renames the stack as shown in the layer stack manager.
    /// </summary>
    void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    // Determines whether the Solder mask top layer actually exists and is added to
    // .Next calls. Also determines whether the relevant Display Top Solder checkbox
    // within the layer stack manager UI is checked.NOTE - this is only applicable to
    // Solder Mask (and Paste Mask) layers.
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ShowTopDielectric();
    /// <summary>
    /// Shows or hides the top solder mask layer, which also controls whether Next calls return it.
    /// </summary>
    void SetProperty_ShowTopDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

    // Determines whether the Solder mask bottom layer actually exists and is added to
    // .Next calls.  Also determines whether the relevant Display Bottom Solder
    // checkbox within the layer stack manager UI is checked.NOTE - this is only
    // applicable to Solder Mask and Paste Mask layers.
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ShowBottomDielectric();
    /// <summary>
    /// Shows or hides the bottom solder mask layer, which also controls whether Next calls return
    /// it.
    /// </summary>
    void SetProperty_ShowBottomDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

    // This property determines whether the users have manually enabled or disabled a
    // signal layer, thru the layer stack manager, to used in the final documents. NOTE -
    // this property only applies to signal and electrical type processing layers. A
    // returned true means has been, false it has been disabled.
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    /// <summary>
    /// Enables or disables the given signal or electrical layer for use in final documents.
    /// </summary>
    void SetProperty_Enabled([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

    // This property determines whether a non-top/bottom solder/core layer object is allowed to be overlapped by
    // other object types.  Setting this property to false also removes the 'P' indicator in the layer stack manager.
    // This should not be confused with LayerUsedByPrims() method.
    // Note, this property is only applicable to layers of the type IPCBDM_SolderMaskLayer,
    // IPCBDM_PasteMaskLayer and IPCBDM_CoreLayer.  All other layers *MUST BE* allowed to be overlapped
    // thus this property can *only be set to True* for layer objects of type
    // IPCBDM_MechanicalLayerV7,IPCBDM_MemorizationLayerV7,IPCBDM_MechanicalLayer,
    // IPCBDM_DocumentationLayer and IPCBDM_CompositeLayer_v7. Other types will return
    // REFBOOL as True.
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UsedByPrims([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    /// <summary>
    /// Only True may be set for the layer types listed above; the other types report True
    /// regardless.
    /// </summary>
    void SetProperty_UsedByPrims([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

    // Returns the layer name string specified by display mode
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_DisplayName(TLayerNameDisplayMode argDisplayMode);

    // BELGENERATEDEND Segment:4436-f59143

    // BELGENERATEDSTART Segment:4472-f59144

    // Clears all the contents of the layer stack including the 'IPCBDM_MasterLayerStack' and the Clear 'IPCBDM_FinalLayerStack'
    void Clear();
    // Clears only the contents of the layer stack.  Note if this master layer stack it also invokes  'IPCBDM_MasterLayerStack.Clear'
    void ClearStackLayers();
    // Layers are stored in a linked list.  When a new layer is added to the stack it is
    // added at the 'tail' of the linked list.  Find() will search from this tail down to
    // the layer you wish to find, returning NULL if the layer cannot be found.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Find_DirectOrder([In] TV7_Layer argLayer);
    // Much faster as it searches only within derived memory block if the layer class is
    // known.You will have the layer class when iterating 'IPCBDM_LayerObject'
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Find_DirectOrder([In] Guid argLayerObjectIID, [In] int argStartIndex);
    // Added a read only indexed property.  If index is out of index bounds then NULL
    // removes the VB workaround that recasts PCBDM_LayerObject objects within the
    // 'IPCBDM_ClientMapper' indexed property.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ClientMapper GetLayer([In] int argIndex);
    // Returns the layer number of a layer object in a layer stack when indexing from
    // 0...MaxLayerIndex
    int GetLayerIndex([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    // Returns the hardware index in the layer stack.
    int MaxLayerIndex();
    // Boolean Equality between the two layer stacks derives from this object ie
    // not comparing with another layer stack derived from another interface.
    [return: MarshalAs(UnmanagedType.I1)]
    bool SameAs([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);
    // Starts the layer stack from the TOP with both solder layers thru to the bottom,
    // and checks each layer object is equal.   This will *NOT* return true if only a
    // single solder layer is being compared.   For single layer use IsLayerInLayerStack(layer)
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerInLayerStack([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    // Created as a convenience to check whether a v7 layer actually exists.  This is
    // shortcut to create an IPCBDM_LayerObject, and calling the interface method.  You
    // want the Interface or IPCBDM_LayerObject for doing more IPCBDM operations.
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerInLayerStack([In] TV7_Layer argLayer);
    /// <summary>
    /// Position of the given layer object within this stack.
    /// </summary>
    int LayerNumberInStack([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    /// <summary>
    /// Position of the given v7 layer within this stack.
    /// </summary>
    int LayerNumberInStack([In] TV7_Layer argLayer);
    /// <summary>
    /// Number of layers spanned between the two given v7 layers.
    /// </summary>
    int LayersNumberSpan([In] TV7_Layer argLayer1, [In] TV7_Layer argLayer2);
    /// <summary>
    /// Distance between two electrical layers, returned as an integer.
    /// </summary>
    int LayerToLayerDistance([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_ElectricalLayer argLayer1, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_ElectricalLayer argLayer2);
    // This method has been deprecated.  Use IsInStackOrder instead
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerOrdered([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    // Create as a convenience routine and checkes whether two layers only span a single electrical
    // layer.  This involves checking that the layes are not siggy and internal planes together. Results
    // *will be/must be* true if layer one and layer two are the same layer.
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSingleElectricalLayerSpan([In] TV7_Layer argLayer1, [In] TV7_Layer argLayer2);
    // Gets the count of layer objects in layer stack, only TOP and BOTTOM
    int Count();
    // Gets the count of layer objects in layer stack only of specified layer type
    int Count([In] Guid argLayerObjectIID);
    // See IPCBDM_LayerObjectIterator
    int Count([In] Guid argLayerObjectIID, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStart, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStop);
    // This method is only applicable to IPCBDM_LayerStackTemplate
    // Returns layer stacks layer objects iterator for layers from TOP to bottom.
    // Default iterator type is IPCBDM_SignalLayer
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator();
    // Provides a layer object iterator for the target layer stack
    // Layer Iteration are top down
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator([In] Guid argLayerObjectIID);
    /// <summary>
    /// Iterates layers of the given type, limited to the range from argStart to argStop.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator([In] Guid argLayerObjectIID, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStart, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStop);
    /// <summary>
    /// Iterates layers accepted by a caller-supplied filter callback.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObjectFilterCallback argFilter);
    // Created as a convenience. First/Last methods are only applicable to IPCBDM_LayerStackTemplate
    // Returns first/last layer object of type IPCBDM_LayerObject iid
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject First([In] Guid argLayerObjectIID);
    /// <summary>
    /// Last layer object of the given type; see First.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Last([In] Guid argLayerObjectIID);
    // Gets next/previous layer object of type IPCBDM_LayerObject iid
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Next([In] Guid argLayerObjectIID, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    /// <summary>
    /// Previous layer object of the given type, relative to argLayer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Previous([In] Guid argLayerObjectIID, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    // TV6 Layers are now fully derived from the LayerObject model.  See
    // IPCBDM_LayerObjectIterator docs for methods for iterating these layer
    // objects Methods below have been deprecated but still function in the
    // context of the LayerStack Template/Master AND the FinalLayerStack. Use
    // v7 counterparts whenever possible.
    TV7_Layer Next([In] Guid argLayerObjectIID, [In] TV7_Layer argLayer);
    /// <summary>
    /// Deprecated v7 form of Previous; prefer the layer object overload.
    /// </summary>
    TV7_Layer Previous([In] Guid argLayerObjectIID, [In] TV7_Layer argLayer);
    /// <summary>
    /// Z height of the top face of the given layer object.
    /// </summary>
    int Get_ZTop([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    /// <summary>
    /// Z height of the bottom face of the given layer object.
    /// </summary>
    int Get_ZBottom([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    /// <summary>
    /// True if the two layers appear in stack order, the replacement for IsLayerOrdered.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsInStackOrder([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer1, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer2);
    // Returns true if argument layer is between the topSideLayer and the bottomSidelayer
    [return: MarshalAs(UnmanagedType.I1)]
    bool Intersects([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argTopSideLayer, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argBottomSideLayer, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    // This method increments the layer stack state which is displayed on the layer
    // stack manager dialog. (Layer Stack :State XX).  This is a manual process only.
    // Not applicable to I.PCBDM_MasterLayerStack.
    void IncrementState();
    // Used when determining if an electrical layer is going to be part of the
    // processing. An electrical layer would be used if the layer stack has
    // IPCBDM_Layer.UsedByPrims() == True This a  per layer SHADOW of the same
    // property of a layer object.  Not applicable to
    // I.PCBDM_MasterLayerStack.
    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerUsedByPrims([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);
    // Indicated whether a layer is enabled or not.
    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerEnabled([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);

    // BELGENERATEDEND Segment:4472-f59144

    // BELGENERATEDSTART Segment:4472-f59754

    // impedance calc, mil
    // top to bottom sig, be aware: plane is included in the thickness
    int GetTotalThickness();
    // layer stack color editing
    void SetProperty_Color(uint argValue);
    /// <summary>
    /// Colour of the layer stack as an unsigned 32-bit value, matching SetProperty_Color.
    /// </summary>
    uint GetProperty_Color();
    // support the design editor, mainly colorize the active layer
    void SetProperty_SingleLayerModeIsActive([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Reports whether single layer mode is active for the design editor.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_SingleLayerModeIsActive();

    // BELGENERATEDEND Segment:4472-f59754

    // BELGENERATEDSTART Segment:4472-f60683

    // Returns the data model object interface that during implementation VB requires for object recast.
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetProperty_DataModel();
    /// <summary>
    /// Master layer stack that this stack belongs to.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_MasterLayerStack GetProperty_MasterLayerStack();
    /// <summary>
    /// Style of the layer stack.
    /// </summary>
    TLayerStackStyle GetProperty_LayerStackStyle();
    /// <summary>
    /// Top v7 layer of the stack.
    /// </summary>
    TV7_Layer GetProperty_TopLayer();
    /// <summary>
    /// Bottom v7 layer of the stack.
    /// </summary>
    TV7_Layer GetProperty_BottomLayer();
    /// <summary>
    /// Top signal layer, which can differ from the top layer of the stack.
    /// </summary>
    TV7_Layer GetProperty_TopSignalLayer();
    /// <summary>
    /// Bottom signal layer, which can differ from the bottom layer of the stack.
    /// </summary>
    TV7_Layer GetProperty_BottomSignalLayer();

    // Creates temporary layers for Layer Stack Setup and
    // Enable for Post Layout analysis.
    // Internal layers do not consume a status bit, they always be enabled for processing.
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsService();
    /// <summary>
    /// Marks the stack as a service stack used for setup and post layout analysis.
    /// </summary>
    void SetProperty_IsService([MarshalAs(UnmanagedType.I1)] bool argValue);
    // Master layer stack only option to disable the top and bottom
    // solder resist layers.
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UsedByPrims_IPCBDM_LayerStack();
    /// <summary>
    /// Applies only to the master layer stack; it switches the top and bottom solder resist layers
    /// on or off.
    /// </summary>
    void SetProperty_UsedByPrims_IPCBDM_LayerStack([MarshalAs(UnmanagedType.I1)] bool argValue);
    // exposes the style of layer stack in use.
    TLayerStackType GetProperty_StackType();
    // use this to setup stackup from external apps
    void SetProperty_StackType(TLayerStackType argValue);
    // convenience method to counts all the layers.
    int LayerCount();
    // convenience methods that count only signal layers
    int SignalLayerCount();
    // convenience methods that count only plane layers
    int PlaneLayerCount();
    /// <summary>
    /// Returns the layers of the given type as a layer set, for filter calls such as
    /// AddFilter_LayerSet.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet LayerSet([In] Guid argLayerObjectIID);

    // BELGENERATEDEND Segment:4472-f60683

    // BELGENERATEDSTART Segment:4486-f60684

    // Signal layer iterator as required.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator LayerIterator();
    /// <summary>
    /// Iterator limited to signal layers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator SignalLayerIterator();
    /// <summary>
    /// Iterator limited to internal plane layers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator InternalPlaneLayerIterator();
    /// <summary>
    /// Iterator over v7 layers from argStartLayer to argStopLayer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator LayerIterator([In] TV7_Layer argStartLayer, [In] TV7_Layer argStopLayer);
    // Convenience method to return first and last layer objects.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ElectricalLayer GetState_FirstLayerObject();
    /// <summary>
    /// Last electrical layer object; see GetState_FirstLayerObject.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ElectricalLayer GetState_LastLayerObject();
    // some of these are exposed for legacy reasons.
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ElectricalLayer GetState_NextLayerObject([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argReferenceLayer);
    /// <summary>
    /// Electrical layer before the reference layer; see GetState_NextLayerObject.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ElectricalLayer GetState_PreviousLayerObject([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argReferenceLayer);

    // BELGENERATEDEND Segment:4486-f60684

    // BELGENERATEDSTART Segment:4521-f53027

    TV7_Layer NextLayer_EditorOrder(TV7_Layer argLayer);
    /// <summary>
    /// Next electrical layer in editor order, which can differ from physical stack order.
    /// </summary>
    TV7_Layer NextElectricalLayer_EditorOrder(TV7_Layer argLayer);
    /// <summary>
    /// Next mechanical layer in editor order.
    /// </summary>
    TV7_Layer NextMechanicalLayer_EditorOrder(TV7_Layer argLayer);
    /// <summary>
    /// Next coverlay outline layer in editor order.
    /// </summary>
    TV7_Layer NextCoverlayOutlineLayer_EditorOrder(TV7_Layer argLayer);

    /// <summary>
    /// Previous layer in editor order; each Previous method mirrors the Next method of the same
    /// kind.
    /// </summary>
    TV7_Layer PreviousLayer_EditorOrder(TV7_Layer argLayer);
    /// <summary>
    /// Previous electrical layer in editor order.
    /// </summary>
    TV7_Layer PreviousElectricalLayer_EditorOrder(TV7_Layer argLayer);
    /// <summary>
    /// Previous mechanical layer in editor order.
    /// </summary>
    TV7_Layer PreviousMechanicalLayer_EditorOrder(TV7_Layer argLayer);
    /// <summary>
    /// Previous coverlay outline layer in editor order.
    /// </summary>
    TV7_Layer PreviousCoverlayOutlineLayer_EditorOrder(TV7_Layer argLayer);

    /// <summary>
    /// Last internal plane in the stack.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_InternalPlane GetState_LastInternalPlane();

    // Retrieves all the unique layer pairs used in the board (used by drill generation)
    // Fair note only ever intended to be used with PCBDM_MasterLayerStack instance
    void GetState_AllUsedDrillLayerPairs([MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerPairList argLayerPairsList);

    /// <summary>
    /// Both neighbours come back through out parameters; argLayerObjectIID limits which layer type
    /// counts as adjacent.
    /// </summary>
    void GetAdjacentLayersForLayer([In] TV7_Layer argLayer, [In] Guid argLayerObjectIID, out TV7_Layer argAboveLayer, out TV7_Layer argBelowLayer);
    /// <summary>
    /// Signal-only form of GetAdjacentLayersForLayer.
    /// </summary>
    void GetAdjacentSignalLayersForLayer([In] TV7_Layer argSignalLayer, out TV7_Layer argAboveSignalLayer, out TV7_Layer argBelowSignalLayer);

    /// <summary>
    /// v7-layer counterpart of Get_ZTop; the suffix keeps its vtable slot separate from the object
    /// overload.
    /// </summary>
    int Get_ZTop_IPCBDM_LayerStack([In] TV7_Layer argLayer);
    /// <summary>
    /// v7-layer counterpart of Get_ZBottom.
    /// </summary>
    int Get_ZBottom_IPCBDM_LayerStack([In] TV7_Layer argLayer);

    /// <summary>
    /// Maps a v7 layer to its layer object in this stack.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject LayerObject([In] TV7_Layer argLayer);

    // Retrieve the name of a logical layer. This method has been deprecated. Use
    // IPCBDM_LayerObject.DisplayName(parameter) instead
    [return: MarshalAs(UnmanagedType.BStr)]
    string LayerName([In] TV7_Layer argLayer);

    // BELGENERATEDEND Segment:4521-f53027

    // BELGENERATEDSTART Segment:4521-f50469

    // Returns true if argument v7 layer is between topSideLayer and bottomSidelayer
    // inclusive topside v7layer,bottomside v7 layer, v7layer to test.  SO  : Intersects(Top+32, Bottom -32, Top+0);
    // Note*** this only check between the v7 defined layers, not is the layer actually existing within the
    // layer stack.
    [return: MarshalAs(UnmanagedType.I1)]
    bool Intersects_IPCBDM_LayerStack([In] TV7_Layer argTopSideLayer, [In] TV7_Layer argBottomSideLayer, [In] TV7_Layer argLayer);

    // BELGENERATEDEND Segment:4521-f50469

    // BELGENERATEDSTART Segment:4521-f62580

    // Convenience methods to get the dielectric layer objects
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_SolderMaskLayer Dielectric_Top();
    /// <summary>
    /// Bottom solder mask dielectric; see Dielectric_Top.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_SolderMaskLayer Dielectric_Bottom();

    // BELGENERATEDEND Segment:4521-f62580

    // BELGENERATEDSTART Segment:4521-f68116

    // Returns a pointer to the (top-level) layer pair list of the layer-stack
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerPairList LayerPairs();

    // BELGENERATEDEND Segment:4521-f68116

    // BELGENERATEDSTART Segment:4900-f75172

    // Copper side indicates Top or Bottom as far as the electrical model is concerned.
    TCopperSide GetProperty_CopperSide();

    // BELGENERATEDEND Segment:4900-f75172
}
