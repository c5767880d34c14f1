/*
 * Declares the COM-visible factory that hands out PCB data-model objects as interface pointers,
 * from the data model and layer stacks to primitives, board regions, wirebonds, rules and mesh
 * assemblies. The signatures form a chain. The data model from CreateDataModel is the input to the
 * layer-stack, drill-pair and layer-pair creators. The master layer stack then feeds
 * CreateBoardLayerStack and CreateImpedanceProfile, and that profile feeds CreateTraceImpedance,
 * so callers must build objects in that order. Many creators also take an IPCB_ClientDataHandler
 * alongside their other inputs.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using Basic;
using ViewWrapperLib_TLB;
using PCBDataModel.Interfaces.DataModel;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.MeshAssembly;
using PCBDataModel.Interfaces.LayerObj;
using PCBDataModel.Interfaces.CustomProperties;
using PCBDataModel.Interfaces.PrimPrimDistanceChecker;
using PCBDataModel.Interfaces.BoardOutline;
using PCBDataModel.Interfaces.BoardRegion;
using PCBDataModel.Interfaces.SplitLines;
using PCBDataModel.Interfaces.Wirebond;
using PCBDataModel.Interfaces.PolygonalShape;

namespace PCBDataModel.Interfaces.ObjectFactory
{
    /// <summary>
    /// The interface is IUnknown-based with a fixed Guid, so native callers bind to its members by
    /// vtable slot. Members must keep their declaration order and signatures, and new members
    /// belong at the end, or existing clients will call the wrong method.
    /// </summary>
    [ComVisible(true)]
    [Guid("EA8EB915-119F-4075-B8D2-3835B31C238A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_ObjectFactory
    {
        /// <summary>
        /// A return marked UnmanagedType.Interface comes back as a COM interface pointer, not a
        /// variant or dispatch wrapper. The same attribute on parameters marshals them as interface
        /// pointers too.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_DataModel CreateDataModel();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_CustomPropertyList CreateCustomPropertyList();

        /// <summary>
        /// Takes an explicit TObjectId as well as a client data handler and a source primitive.
        /// CreateRectangularPrimitive below has the same shape without the id.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive CreatePrimitive(
            [In] TObjectId argObjectId,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle,
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argSource);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive CreateRectangularPrimitive(
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle,
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argSource);

        /// <summary>
        /// Needs a data model from CreateDataModel. The master stack it returns is the input for
        /// CreateBoardLayerStack and CreateImpedanceProfile.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_MasterLayerStack CreateMasterLayerStack(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_DataModel argDataModel,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_BoardLayerStack CreateBoardLayerStack(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_MasterLayerStack argMasterLayerStack,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_DrillLayerPair CreateDrillLayerPair(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_DataModel argDataModel);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_CounterHoleDrill CreateCounterHoleDrill(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_DataModel argDataModel);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_LayerPairList CreateLayerPairList(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_DataModel argDataModel);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_MechanicalLayerPairs CreateMechanicalLayerPairList(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_DataModel argDataModel,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_PolygonalShape CreatePolygonalShape(
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle,
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_PolygonalShape argSource);

        /// <summary>
        /// Returns only the base IPCBDM_Primitive, as do the split-plane, pourable-polygon, group,
        /// rule and violation creators. A caller must cast the result to reach any more specific
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive CreateBoardRegion(
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle,
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argSource);

        /// <summary>
        /// A bending line is created against an existing board region, while the split-line and
        /// split arc-polyline creators take a board outline instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_BendingLine CreateBendingLine(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_BoardRegion argBoardRegion,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SplitBoardRegionLine CreateSplitBoardRegionLine(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_BoardOutline argBoardOutline,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive CreateSplitPlane(
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive CreatePourablePolygon(
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive CreateGroup(
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_PrimPrimDistanceChecker CreatePrimPrimDistanceChecker();

        /// <summary>
        /// argDeflectionFactor is a 32-bit float passed by value. The query parameter has no [In]
        /// attribute, but by-value parameters already default to in-direction marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_MeshAssembly CreateMeshAssembly(
            [MarshalAs(UnmanagedType.Interface)] IPCB3D_AssemblyQuery argIAssemblyQuery,
            [In] float argDeflectionFactor);

        /// <summary>
        /// Reading and WriteMeshAssemblyToStream both use the standard COM IStream, so one stream
        /// type serves to persist an assembly and to restore it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_MeshAssembly ReadMeshAssemblyFromStream(
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream argStream);

        void WriteMeshAssemblyToStream(
            [MarshalAs(UnmanagedType.Interface)] IPCBDM_MeshAssembly argssemblyMesh,
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream argStream);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_ImpedanceProfile CreateImpedanceProfile(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_MasterLayerStack argMasterLayerStack,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        /// <summary>
        /// Requires a profile from CreateImpedanceProfile, plus a sub-stack, a TV7_Layer value and
        /// a client data handler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_TraceImpedance CreateTraceImpedance(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_ImpedanceProfile argImpedanceProfile,
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argSubStack,
            [In] TV7_Layer argLayer,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        /// <summary>
        /// The geometric polygon and contour creators take no data model, handler or source object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometricPolygon CreateGeometricPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Contour CreateContour();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SplitBoardRegionArcPolyline CreateSplitBoardRegionArcPolyline(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_BoardOutline argBoardOutline,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        /// <summary>
        /// The TRuleKind argument selects the kind of rule made here, and the kind of violation in
        /// CreateViolation. Both creators still return only the base primitive interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive CreateRule(TRuleKind argRuleKind,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive CreateViolation(TRuleKind argRuleKind,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Wirebond CreateWirebond(
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_WirebondTemplate CreateWirebondTemplate(
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

        /// <summary>
        /// Unlike the wirebond and template creators above, a wire loop also takes a
        /// TWirebondStandard value ahead of its handler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_WireLoop CreateWireLoop(TWirebondStandard argWirebondStandard,
            [In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    }
}
