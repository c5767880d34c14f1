using System;
using System.Runtime.InteropServices;

using RT_PCB;
using RT_ParameterList;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.SplitLines;

using BaseImplementation_intf;
using SplitPolyLineAbstractObj_intf;
using PCBDMSupport.DataModelWrapper_intf;
using ContainedObject_intf;
using BoardRegionObj_intf;
using SafeListWrappers_intf;

namespace BoardOutlineObj_intf
{
    /// <summary>
    /// Defines the methods associated with the ISplitBoardRegionArcPolylineImplementation interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("3a9525d5-1466-5cb6-b85d-27920dea12b4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISplitBoardRegionArcPolylineImplementation :
        ISplitBoardRegionLineImplementation,
        ISplitPolyLineAbstractImplementation,
        IPCBDataModelWrapperImplementation,
        IContainedObjectImplementation,
        IBaseImplementation
    {
        #region Wrapper and contained object members

        /// <summary>
        /// Members in this region repeat inherited ones so that this interface's own COM vtable
        /// keeps its full slot layout; their order must match what native callers expect.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The flag is a one-byte boolean and says whether the native wrapper is destroyed along
        /// with the managed one.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The quad-tree node is exchanged as an opaque pointer-sized handle.
        /// </summary>
        nint GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] nint argValue);

        /// <summary>
        /// The replica is typed as the contained-object contract, so callers cast it back to reach
        /// arc-polyline members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// A pushed state is restored by PopState and discarded by ClearLastState.
        /// </summary>
        void PushState(TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The by-reference arguments are outputs, and any starting values are overwritten.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        TCoordRectWrapper Get_BoundingRectangle();

        void InitAfterCreation();

        /// <summary>
        /// The weak reference is passed as a raw handle, not as a marshalled interface.
        /// </summary>
        nint GetProperty_PCBDMObjectWeakRef();

        void SetProperty_PCBDMObjectWeakRef([In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_ClientMapper GetProperty_PCBDMObject();

        void RemoveCachedDMPointers();

        void SetDataModel([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);

        /// <summary>
        /// The interface is supplied as a raw pointer rather than marshalled.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, nint argIntf);

        /// <summary>
        /// On return the out argument holds the pointer that was found.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);

        void DestroyPCBDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsInvalid();

        void SetProperty_IsInvalid([MarshalAs(UnmanagedType.I1)] bool argValue);

        #endregion

        #region Split polyline members

        /// <summary>
        /// Gets the point that is 'From' from this Split Line.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnchorPointImplementation GetProperty_FromPoint();

        /// <summary>
        /// Gets the point that is 'To' this Split Line.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnchorPointImplementation GetProperty_ToPoint();

        /// <summary>
        /// Coordinates are converted relative to the given anchor point; the From and To methods
        /// are inverses when the same anchor is used.
        /// </summary>
        TCoordLine ToAbsoluteCoordLine([In] TCoordPointWrapper argAnchorPoint);

        Melnotro.Pcb.Common.BaseGeometry.LineType ToAbsoluteLine([In] TCoordPointWrapper argAnchorPoint);

        void FromAbsoluteCoordLine([In] TCoordLine argLine, [In] TCoordPointWrapper argAnchorPoint);

        void FromAbsoluteLine([In] Melnotro.Pcb.Common.BaseGeometry.LineType argLine, [In] TCoordPointWrapper argAnchorPoint);

        /// <summary>
        /// This string form crosses the boundary as a BSTR and is accepted back by
        /// ImportFromString.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToString();

        void ImportFromString([In][MarshalAs(UnmanagedType.BStr)] string argSource);

        /// <summary>
        /// Gets the opposite point of a given one.
        /// </summary>
        /// <param name="argPoint">The point to find the opposite of.</param>
        /// <returns>The opposite point.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnchorPointImplementation GetOppositePoint([In][MarshalAs(UnmanagedType.Interface)] IAnchorPointImplementation argPoint);

        /// <summary>
        /// The shape and parent primitive give the context in which the line is expanded.
        /// </summary>
        void Expand([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argParentPrimitive,
            [In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);

        /// <summary>
        /// The polygon is passed as an untyped interface and the result is a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MovePoint([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argParentPrimitive,
            [In][MarshalAs(UnmanagedType.Interface)] IAnchorPointImplementation argPoint,
            [In][MarshalAs(UnmanagedType.Interface)] object argPoly,
            [In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);

        #endregion

        #region Split board region line members

        /// <summary>
        /// The two same-named overloads keep neighbouring vtable slots, so their order must not
        /// change.
        /// </summary>
        void InitAfterCreation_ISplitBoardRegionLineImplementation(
            [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void InitAfterCreation_ISplitBoardRegionLineImplementation(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_SplitBoardRegionLine argDMSplitBoardRegionLine);

        /// <summary>
        /// Sets the from and to points of this split line.
        /// </summary>
        /// <param name="argFromPoint">The from point.</param>
        /// <param name="argToPoint">The to point.</param>
        void SetState_FromToPoints([In] TCoordPointWrapper argFromPoint, [In] TCoordPointWrapper argToPoint);

        /// <summary>
        /// This returns the data-model line, while GetProperty_DMSplitBoardRegionArcPolyline
        /// returns the more specific arc-polyline view.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SplitBoardRegionLine GetProperty_DMSplitBoardRegionLine();

        /// <summary>
        /// Gets the attribute specifying whether this object is hidden.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Hidden();

        /// <summary>
        /// Sets the attribute specifying whether this object is hidden.
        /// </summary>
        void SetProperty_Hidden([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The end points are returned as coordinate values, not as anchor-point objects.
        /// </summary>
        TCoordPointWrapper GetState_FromPoint();

        TCoordPointWrapper GetState_ToPoint();

        #endregion

        #region Properties

        /// <summary>
        /// The flag marks the line as loaded from the old file format, the same state reported by
        /// GetProperty_LoadedFromOldFormat.
        /// </summary>
        void InitAfterCreation_ISplitBoardRegionArcPolylineImplementation(
            [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive,
            [MarshalAs(UnmanagedType.I1)] bool argOldFormat);

        /// <summary>
        /// Gets the number of subedges that this split line consists of.
        /// A subedge is either a point to next point/line or a intermediate arc point with transitioning to next 
        /// arc point.
        /// </summary>
        int GetProperty_EdgeCount();

        /// <summary>
        /// Gets the edge at the given index.
        /// </summary>
        /// <param name="argIndex">The index of the edge.</param>
        /// <returns>The edge at the given index.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ShapeEdge GetProperty_Edge(int argIndex);

        /// <summary>
        /// Sets the edge at the given index.
        /// </summary>
        /// <param name="argIndex">The index of the edge.</param>
        /// <param name="argValue">The new edge.</param>
        void SetProperty_Edge(int argIndex, [In][MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argValue);

        /// <summary>
        /// Gets the board region which is on the leff side of this Split line when travelling from the
        /// the start point (FromPoint).
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionImplementation GetProperty_LeftBoardRegion();

        /// <summary>
        /// Sets the board region which is on the left side of this Split line when travelling from the
        /// the start point (FromPoint).
        /// </summary>
        void SetProperty_LeftBoardRegion([In][MarshalAs(UnmanagedType.Interface)] IBoardRegionImplementation argValue);

        /// <summary>
        /// Gets the board region which is on the right side of this Split line when travelling from the
        /// the start point (FromPoint).
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionImplementation GetProperty_RightBoardRegion();

        /// <summary>
        /// Sets the board region which is on the right side of this Split line when travelling from the
        /// the start point (FromPoint).
        /// </summary>
        void SetProperty_RightBoardRegion([In][MarshalAs(UnmanagedType.Interface)] IBoardRegionImplementation argValue);

        /// <summary>
        /// Gets the index of the board region which is on the right side of this Split line when travelling from the
        /// the start point (FromPoint).
        /// </summary>
        int GetProperty_RightBoardRegionIndex();

        /// <summary>
        /// This returns the arc-polyline view of the data-model object behind this wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SplitBoardRegionArcPolyline GetProperty_DMSplitBoardRegionArcPolyline();

        /// <summary>
        /// The result is a one-byte boolean saying whether the line is treated as a polyline.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPolyline();

        /// <summary>
        /// Gets whether this object comes from an old format file.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_LoadedFromOldFormat();

        /// <summary>
        /// Sets whether this object comes from an old format file.
        /// </summary>
        void SetProperty_LoadedFromOldFormat([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Gets the index of the board region which is on the left side of this Split line when travelling from the
        /// the start point (FromPoint).
        /// </summary>
        int GetProperty_LeftBoardRegionIndex();

        /// <summary>
        /// Sets the index of the board region which is on the left side of this Split line when travelling from the
        /// the start point (FromPoint).
        /// </summary>
        void SetProperty_LeftBoardRegionIndex([In] int argValue);

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Checks if the split line breaks on given layer.
        /// </summary>
        /// <param name="argLayer">the layer to check</param>
        /// <returns>True if the split line breaks on given layer</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool BreaksOnLayer(TV7_LayerWrapper argLayer);

        /// <summary>
        /// Determines if this line exists on the given layer.
        /// </summary>
        /// <param name="argLayer">The layer to check.</param>
        /// <returns>True if this object exists on the given layer, otherwise false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExistsOnLayer(TV7_LayerWrapper argLayer);

        /// <summary>
        /// Gets the distance to a given point.
        /// </summary>
        /// <param name="argX">X coordinate.</param>
        /// <param name="argY">Y coordinate.</param>
        /// <returns>The distance to the given point (in internal units).</returns>
        double DistanceToPoint(int argX, int argY);

        /// <summary>
        /// Appends an edge to the underlaying split line
        /// </summary>
        /// <param name="argValue">the edge to append</param>
        /// <remarks> the edge should be the last one, because anchor points are placed in the center of 
        /// edge.FromCoord and edge.ToCoord that implies that last edge.ToCoord is the same as 
        /// SplitBoardRegionLine.ToPoint.Coord </remarks>
        void AddEdge([In][MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argValue);

        /// <summary>
        /// Removes all edges
        /// </summary>
        void ClearEdges();

        /// <summary>
        /// This function needs to be explicitely calledd to update the from/to points based on the 
        /// edges.
        /// </summary>
        void UpdateFromToPoints();

        /// <summary>
        /// The length is returned as a double, so it can hold fractional values.
        /// </summary>
        double GetLength();

        /// <summary>
        /// The argument sets how closely the returned points follow the line, and the caller
        /// receives a new list of points.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISafeListWrapperCoordPoint GetApproximatedPoints(double argccuracy);

        /// <summary>
        /// The comparison takes another arc polyline through this same interface and returns a
        /// one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In][MarshalAs(UnmanagedType.Interface)] ISplitBoardRegionArcPolylineImplementation argOtherSplitLine);

        /// <summary>
        /// Exports this Split line to a parameter list. The parameter list can be easily
        /// streamed to and from a file, and is useful when serialising data for Live Bindings.
        /// </summary>
        /// <param name="argParameters">Parameter list to export to</param>
        /// <remarks>
        /// Note that the parameter list is created by the application so you don't need to/should not allocate memory for it. The 
        /// parameter list is outside of the scope of the PCB Document and hence should be only used in 
        /// scripting for temporary data storage.
        /// </remarks>
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Imports this Split line from a parameter list. The parameter list can be easily
        /// streamed to and from a file, and is useful when serialising data for Live Bindings.
        /// </summary>
        /// <param name="argParameters">Parameter list to import from</param>
        /// <remarks>
        /// Note that the parameter list is created by the application so you don't need to/should not allocate memory for it. The 
        /// parameter list is outside of the scope of the PCB Document and hence should be only used in 
        /// scripting for temporary data storage.
        /// </remarks>
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        #endregion //Methods
    }
}
