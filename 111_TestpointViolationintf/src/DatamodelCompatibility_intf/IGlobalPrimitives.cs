/*
 * Manages a board's default primitives over COM: it loads them from a named file, saves them to
 * one, and updates them for a board. It also walks global primitives by global object ID and
 * returns one object per primitive kind through the GetState_ accessors. The enumeration methods
 * are shaped as a cursor. GetFirstGlobalPrim starts from an ID, and GetNextGlobalPrim takes the
 * current primitive and returns another. Keepout variants of track, arc, fill and region sit
 * beside the normal accessors.
 */
using System;
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    /// <summary>
    /// The GUID identifies this interface to QueryInterface. Changing it, or reordering any member,
    /// breaks existing native callers, which locate methods by slot.
    /// </summary>
    [Guid("62D0D2D3-7263-44B6-842D-A600145529F2")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGlobalPrimitives
    {
        void UpdateDefaultPrimitives([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
        /// <summary>
        /// The file name crosses as a BSTR that the marshaler allocates for the call and frees
        /// afterwards, so an implementation that keeps the name must copy it. Load and Save both
        /// take the board they act on.
        /// </summary>
        void LoadDefaultPrimitives([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
        void SaveDefaultPrimitives([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
        /// <summary>
        /// TGlobalObjId is passed by value with default marshaling, so its managed layout must
        /// match the native definition exactly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetFirstGlobalPrim(xPCBTypes.TGlobalObjId argGlobalObjId);
        /// <summary>
        /// Builds a global object ID from an object ID plus an integer sub-kind, and both arguments
        /// travel by value.
        /// </summary>
        xPCBTypes.TGlobalObjId GetGlobalObjIDFromObjId(RT_PCB.TObjectId argObjId, int argSubKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetNextGlobalPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argCurPrim);
        /// <summary>
        /// This is the reverse lookup from a primitive to its global object ID, and its result has
        /// the type that GetFirstGlobalPrim accepts.
        /// </summary>
        xPCBTypes.TGlobalObjId GetGlobalObjIDFromPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// Each GetState_ accessor is parameterless and returns an interface pointer for one
        /// primitive kind, marshaled as an interface so the runtime wraps the returned COM
        /// reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation GetState_GlobalText();
        [return: MarshalAs(UnmanagedType.Interface)]
        Arcobj_intf.IArcImplementation GetState_GlobalArc();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation GetState_GlobalTrack();
        [return: MarshalAs(UnmanagedType.Interface)]
        Fillobj_intf.IFillImplementation GetState_GlobalFill();
        [return: MarshalAs(UnmanagedType.Interface)]
        Padobj_intf.IPadImplementation GetState_GlobalPad();
        [return: MarshalAs(UnmanagedType.Interface)]
        Viaobj_intf.IViaImplementation GetState_GlobalVia();
        [return: MarshalAs(UnmanagedType.Interface)]
        Compobj_intf.ICompImplementation GetState_GlobalComp();
        [return: MarshalAs(UnmanagedType.Interface)]
        DrillTableObject_intf.IDrillTableImplementation GetState_GlobalDrillTable();
        [return: MarshalAs(UnmanagedType.Interface)]
        LayerStackTableObject_intf.ILayerStackTableImplementation GetState_GlobalLayerStackTable();
        [return: MarshalAs(UnmanagedType.Interface)]
        EmbeddedBoardobj_intf.IEmbeddedBoardImplementation GetState_GlobalEmbeddedBoard();
        /// <summary>
        /// The viewport accessor returns the same IEmbeddedBoardImplementation type as the
        /// embedded-board accessor, so callers cannot tell the two apart by type alone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        EmbeddedBoardobj_intf.IEmbeddedBoardImplementation GetState_GlobalViewPort();
        [return: MarshalAs(UnmanagedType.Interface)]
        Coordobj_intf.ICoordinateImplementation GetState_GlobalCoordinate();
        /// <summary>
        /// Ten dimension kinds, from linear through radial diameter, each have their own accessor
        /// and interface type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.ILinearDimensionImplementation GetState_GlobalLinearDimension();
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.IAngularDimensionImplementation GetState_GlobalAngularDimension();
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.IRadialDimensionImplementation GetState_GlobalRadialDimension();
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.ILeaderDimensionImplementation GetState_GlobalLeaderDimension();
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.IDatumDimensionImplementation GetState_GlobalDatumDimension();
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.IBaselineDimensionImplementation GetState_GlobalBaselineDimension();
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.ICenterDimensionImplementation GetState_GlobalCenterDimension();
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.IOriginalDimensionImplementation GetState_GlobalOriginalDimension();
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.ILinearDiameterDimensionImplementation GetState_GlobalLinearDiameterDimension();
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimenobj_intf.IRadialDiameterDimensionImplementation GetState_GlobalRadialDiameterDimension();
        /// <summary>
        /// The polygon accessor returns the signal-layer polygon interface, while the room accessor
        /// returns a confinement-constraint interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Polyobj_intf.ISignalLayerPolygonImplementation GetState_GlobalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        Rule_Confinement_intf.IConfinementConstraintImplementation GetState_GlobalRoom();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolyRegionObj_intf.IPolyRegionImplementation GetState_GlobalRegion();
        [return: MarshalAs(UnmanagedType.Interface)]
        BoardRegionObj_intf.IBoardRegionImplementation GetState_GlobalBoardRegion();
        [return: MarshalAs(UnmanagedType.Interface)]
        ComponentBodyObj_intf.IComponentBodyImplementation GetState_GlobalComponentBody();
        [return: MarshalAs(UnmanagedType.Interface)]
        DifferentialPairObj_intf.IDifferentialPairImplementation GetState_GlobalDifferentialPair();
        /// <summary>
        /// This is the only GetState_ member that returns a flag, marshaled as one byte. Because it
        /// sits between object accessors, moving it would shift every later vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DefaultPrimitivesLoaded();
        /// <summary>
        /// Keepout track, arc, fill and region use the same interfaces as their normal counterparts
        /// and differ only by accessor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation GetState_GlobalKeepoutTrack();
        [return: MarshalAs(UnmanagedType.Interface)]
        Arcobj_intf.IArcImplementation GetState_GlobalKeepoutArc();
        [return: MarshalAs(UnmanagedType.Interface)]
        Fillobj_intf.IFillImplementation GetState_GlobalKeepoutFill();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolyRegionObj_intf.IPolyRegionImplementation GetState_GlobalKeepoutRegion();
        [return: MarshalAs(UnmanagedType.Interface)]
        RectangleToolObject_intf.IRectangleToolImplementation GetState_GlobalRectangleTool();
        [return: MarshalAs(UnmanagedType.Interface)]
        WirebondObj_intf.IWirebondImplementation GetState_GlobalWirebond();
    }
}
