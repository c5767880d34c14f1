/*
 * Declares the COM-visible board layer stack interface, which combines IPCBDM_LayerStack,
 * IPCBDM_LayerStackBase and IPCBDM_Object and redeclares their members with new under comments
 * naming each source. Layers are addressed either as IPCBDM_LayerObject instances or as TV7_Layer
 * values, and many queries exist in both forms. Counts, iterators and first/last/next/previous
 * lookups can also take a layer-object IID to restrict the kind of layer. Because the interface is
 * IUnknown-based, the order of every declaration defines the vtable layout that native code calls.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;


using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;

using RT_PCB;
using PCBDataModel.Interfaces;
using static System.Reflection.Metadata.BlobBuilder;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.ClientMapper;
using static System.Collections.Specialized.BitVector32;
using static RT_PCB.Constants;
using Basic;

namespace PCBDataModel.Interfaces.LayerObj
{
    /// <summary>
    /// The GUID is the interface ID that QueryInterface matches on. Listing three base interfaces
    /// does not place their members in this vtable; that is why each one is redeclared below.
    /// </summary>
    [Guid("1E1C8305-9E88-4B5C-9D76-9D18AFFA20AE")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_BoardLayerStack : IPCBDM_LayerStack, IPCBDM_LayerStackBase, IPCBDM_Object
    {
        //IPCBDM_Object
        new IntPtr UID();

        /// <summary>
        /// Strings cross as COM BSTRs. For this return value, the interop marshaller converts the
        /// BSTR to a managed string and frees it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new String GetProperty_ID();
        /// <summary>
        /// For an [In] BSTR, the marshaller allocates a temporary string for the call and releases
        /// it afterwards, so the callee must copy it to keep it.
        /// </summary>
        new void SetProperty_ID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        /// <summary>
        /// I1 marshals bool as one byte instead of the default four-byte BOOL, so the native side
        /// must use a byte-sized boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsFlex();
        /// <summary>
        /// Setter parameters carry I1 as well as getter returns; marking only one side would give
        /// mismatched sizes.
        /// </summary>
        new void SetProperty_IsFlex([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Only a getter is declared for the state ID; it has no setter.
        /// </summary>
        new Int32 GetProperty_StateID();
        [return: MarshalAs(UnmanagedType.BStr)]
        new String GetProperty_Name();
        new void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ShowTopDielectric();
        new void SetProperty_ShowTopDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ShowBottomDielectric();
        new void SetProperty_ShowBottomDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Enabled and UsedByPrims are per-layer properties: both getter and setter take the layer
        /// object they apply to.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        new void SetProperty_Enabled([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_UsedByPrims([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        new void SetProperty_UsedByPrims([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Unlike GetProperty_Name, this getter takes a TLayerNameDisplayMode value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new String GetProperty_DisplayName(TLayerNameDisplayMode argDisplayMode);

        //IPCBDM_LayerStackBase
        new void Clear();
        new void ClearStackLayers();
        /// <summary>
        /// Find_DirectOrder is overloaded on a TV7_Layer versus an IID plus a start index. Each
        /// overload occupies its own vtable slot in declaration order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObject Find_DirectOrder([In] TV7_Layer argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObject Find_DirectOrder([In] Guid argLayerObjectIID, [In] Int32 argStartIndex);
        /// <summary>
        /// Returns the entry at an index as an IPCBDM_ClientMapper, not as the IPCBDM_LayerObject
        /// that the Find and First lookups return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_ClientMapper GetLayer([In] Int32 argIndex);
        new Int32 GetLayerIndex([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        new Int32 MaxLayerIndex();
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean SameAs([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean IsLayerInLayerStack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean IsLayerInLayerStack([In] TV7_Layer argLayer);
        new Int32 LayerNumberInStack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        new Int32 LayerNumberInStack([In] TV7_Layer argLayer);
        /// <summary>
        /// Takes two TV7_Layer values, whereas LayerToLayerDistance below takes two electrical
        /// layer objects.
        /// </summary>
        new Int32 LayersNumberSpan([In] TV7_Layer argLayer1, [In] TV7_Layer argLayer2);
        new Int32 LayerToLayerDistance([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ElectricalLayer argLayer1, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ElectricalLayer argLayer2);
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean IsLayerOrdered([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean IsSingleElectricalLayerSpan([In] TV7_Layer argLayer1, [In] TV7_Layer argLayer2);
        /// <summary>
        /// Count has three overloads: all layers, layers of one layer-object IID, and that IID
        /// restricted between a start and a stop layer object. Iterator below follows the same
        /// pattern and adds a filter-callback form.
        /// </summary>
        new Int32 Count();
        new Int32 Count([In] Guid argLayerObjectIID);
        new Int32 Count([In] Guid argLayerObjectIID, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStart, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStop);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObjectIterator Iterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObjectIterator Iterator([In] Guid argLayerObjectIID);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObjectIterator Iterator([In] Guid argLayerObjectIID, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStart, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStop);
        /// <summary>
        /// Takes an IPCBDM_LayerObjectFilterCallback interface, so a managed implementation can be
        /// handed to native code as a COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObjectIterator Iterator([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObjectFilterCallback argFilter);
        /// <summary>
        /// First, Last, Next and Previous all take the layer-object IID; Next and Previous also
        /// take the reference layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObject First([In] Guid argLayerObjectIID);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObject Last([In] Guid argLayerObjectIID);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObject Next([In] Guid argLayerObjectIID, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObject Previous([In] Guid argLayerObjectIID, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        /// <summary>
        /// These overloads take and return TV7_Layer values instead of layer objects, for callers
        /// that hold TV7_Layer values.
        /// </summary>
        new TV7_Layer Next([In] Guid argLayerObjectIID, [In] TV7_Layer argLayer);
        new TV7_Layer Previous([In] Guid argLayerObjectIID, [In] TV7_Layer argLayer);

        /// <summary>
        /// Z positions are returned as Int32. The _IPCBDM_LayerStack variants further down take a
        /// TV7_Layer instead of a layer object.
        /// </summary>
        new Int32 Get_ZTop([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        new Int32 Get_ZBottom([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean IsInStackOrder([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer1, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer2);
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean Intersects([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argTopSideLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argBottomSideLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
        new void IncrementState();
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean LayerUsedByPrims([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean LayerEnabled([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);

        /// <summary>
        /// Total thickness is an Int32, the same type as the Z top and bottom values.
        /// </summary>
        new Int32 GetTotalThickness();
        /// <summary>
        /// Colour is a raw uint passed by value with no conversion.
        /// </summary>
        new void SetProperty_Color(uint argValue);
        new uint GetProperty_Color();
        new void SetProperty_SingleLayerModeIsActive([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean GetProperty_SingleLayerModeIsActive();
        /// <summary>
        /// Returned as an untyped interface pointer, so callers must cast the object to whatever
        /// data model interface they expect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Object GetProperty_DataModel();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_MasterLayerStack GetProperty_MasterLayerStack();
        new TLayerStackStyle GetProperty_LayerStackStyle();
        /// <summary>
        /// The top and bottom getters return TV7_Layer values rather than layer objects.
        /// </summary>
        new TV7_Layer GetProperty_TopLayer();
        new TV7_Layer GetProperty_BottomLayer();
        new TV7_Layer GetProperty_TopSignalLayer();
        new TV7_Layer GetProperty_BottomSignalLayer();

        //IPCBDM_LayerStack Properties 
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean GetProperty_IsService();
        new void SetProperty_IsService([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// The _IPCBDM_LayerStack suffix separates this stack-wide flag from the per-layer
        /// GetProperty_UsedByPrims above, which takes a layer argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean GetProperty_UsedByPrims_IPCBDM_LayerStack();
        new void SetProperty_UsedByPrims_IPCBDM_LayerStack([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        /// <summary>
        /// The stack type has both a getter and a setter, passed by value as TLayerStackType.
        /// </summary>
        new TLayerStackType GetProperty_StackType();
        new void SetProperty_StackType(TLayerStackType argValue);

        //IPCBDM_LayerStack PublicProperties 
        new Int32 LayerCount();
        new Int32 SignalLayerCount();
        new Int32 PlaneLayerCount();

        /// <summary>
        /// Returns an IPCB_LayerSet for one layer-object IID, the same set type that the iterators'
        /// FilterLayers accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerSet LayerSet([In] Guid argLayerObjectIID);
        /// <summary>
        /// These return IPCBDM_LayerObjectIterator, the same type as Iterator above. The last
        /// overload bounds the range by start and stop TV7_Layer values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObjectIterator LayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObjectIterator SignalLayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObjectIterator InternalPlaneLayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObjectIterator LayerIterator([In] TV7_Layer argStartLayer, [In] TV7_Layer argStopLayer);

        /// <summary>
        /// These return IPCBDM_ElectricalLayer rather than the general layer object, while the Next
        /// and Previous forms accept any IPCBDM_LayerObject as the reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_ElectricalLayer GetState_FirstLayerObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_ElectricalLayer GetState_LastLayerObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_ElectricalLayer GetState_NextLayerObject([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argReferenceLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_ElectricalLayer GetState_PreviousLayerObject([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argReferenceLayer);

        /// <summary>
        /// Editor-order stepping takes and returns TV7_Layer values. Each of four kinds (any,
        /// electrical, mechanical, coverlay outline) has a next form and a previous form.
        /// </summary>
        new TV7_Layer NextLayer_EditorOrder(TV7_Layer argLayer);
        new TV7_Layer NextElectricalLayer_EditorOrder(TV7_Layer argLayer);
        new TV7_Layer NextMechanicalLayer_EditorOrder(TV7_Layer argLayer);
        new TV7_Layer NextCoverlayOutlineLayer_EditorOrder(TV7_Layer argLayer);
        new TV7_Layer PreviousLayer_EditorOrder(TV7_Layer argLayer);
        new TV7_Layer PreviousElectricalLayer_EditorOrder(TV7_Layer argLayer);
        new TV7_Layer PreviousMechanicalLayer_EditorOrder(TV7_Layer argLayer);
        new TV7_Layer PreviousCoverlayOutlineLayer_EditorOrder(TV7_Layer argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_InternalPlane GetState_LastInternalPlane();

        /// <summary>
        /// Returns nothing, so any result can only come back through the IPCBDM_LayerPairList
        /// passed in.
        /// </summary>
        new void GetState_AllUsedDrillLayerPairs([MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerPairList argLayerPairsList);
        /// <summary>
        /// Both neighbours come back through out parameters. The IID argument restricts the
        /// layer-object kind, as it does in the other IID-taking lookups.
        /// </summary>
        new void GetAdjacentLayersForLayer([In] TV7_Layer argLayer, [In] Guid argLayerObjectIID, out TV7_Layer argAboveLayer, out TV7_Layer argBelowLayer);
        /// <summary>
        /// Signal-layer form of the call above, without an IID argument.
        /// </summary>
        new void GetAdjacentSignalLayersForLayer([In] TV7_Layer argSignalLayer, out TV7_Layer argAboveSignalLayer, out TV7_Layer argBelowSignalLayer);
        /// <summary>
        /// Same Z queries as Get_ZTop and Get_ZBottom above, but keyed by TV7_Layer; the suffix
        /// keeps the names distinct.
        /// </summary>
        new Int32 Get_ZTop_IPCBDM_LayerStack([In] TV7_Layer argLayer);
        new Int32 Get_ZBottom_IPCBDM_LayerStack([In] TV7_Layer argLayer);

        /// <summary>
        /// Maps a TV7_Layer to its layer-object interface, linking the two ways layers are
        /// addressed here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerObject LayerObject([In] TV7_Layer argLayer);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string LayerName([In] TV7_Layer argLayer);

        /// <summary>
        /// TV7_Layer form of Intersects above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean Intersects_IPCBDM_LayerStack([In] TV7_Layer argTopSideLayer, [In] TV7_Layer argBottomSideLayer, [In] TV7_Layer argLayer);

        /// <summary>
        /// Both dielectric getters return IPCBDM_SolderMaskLayer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_SolderMaskLayer Dielectric_Top();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_SolderMaskLayer Dielectric_Bottom();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_LayerPairList LayerPairs();
        /// <summary>
        /// Last vtable slot. Members appended after it leave the existing slots unchanged.
        /// </summary>
        new TCopperSide GetProperty_CopperSide();
    }
}
