/*
 * Declares a COM-visible interface, based on IUnknown, through which native code reaches a
 * polygonal shape's implementation; it also inherits the data-model wrapper, contained-object and
 * base contracts. Callers can create or set paired native and managed wrappers, push and pop saved
 * state, and bind the shape to a data-model object. The shape is exposed as indexed vertices and
 * edges and also as segments, with editing, point-count, transform, clean-up and geometry queries.
 * Because the interface derives from IUnknown, the order in which members are declared fixes the
 * vtable slots that native callers rely on.
 */
using PCBDMSupport.DataModelWrapper_intf;
using ContainedObject_intf;
using static Melnotro.Pcb.Common.RT_Geometry;
using BaseImplementation_intf;
using SafeListWrappers_intf;
using System;
using RT_PCB;
using PCBDataModel.Interfaces.PolygonalShape;
using PCBDataModel.Interfaces.ClientMapper;
using ShapeEdge;
using System.Runtime.InteropServices;

namespace PolygonalShapeObj_intf
{
    /// <summary>
    /// The fixed Guid is the interface identifier that native callers query for, so changing it
    /// makes existing queries for this interface fail.
    /// </summary>
    [ComVisible(true)]
    [Guid("2374581e-010e-5323-a2bb-1c7c426e66fe")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPolygonalShapeImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Wrapper pointers pass as raw IntPtr values, so the interop marshaller adds no reference
        /// counting or lifetime handling for them.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// Without this attribute, an Object return would be marshalled as a VARIANT; with it, the
        /// value crosses as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// I1 marshals the flag as one byte rather than the VARIANT_BOOL that COM interface methods
        /// use by default, so the native side must read and write a single byte.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The rectangle comes back through four by-reference integers in the order low X, low Y,
        /// high X, high Y.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        IntPtr GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, IntPtr argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out IntPtr argIntfPtr);
        void DestroyPCBDMObject();
        void InitAfterCreation_IPolygonalShapeImplementation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.PolygonalShape.IPCBDM_PolygonalShape argDMPolygonalShape);
        TShapeEdge GetEdge(int argIndex);
        TVector2D GetVert(int argIndex);
        void SetEdge(int argIndex, [In] TShapeEdge argValue);
        void SetVert(int argIndex, [In] TVector2D argValue);
        int GetPointCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.PolygonalShape.IPCBDM_PolygonalShape GetProperty_DMPolygonalShape();
        void SetProperty_DMPolygonalShape([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.PolygonalShape.IPCBDM_PolygonalShape argValue);
        TPolySegment GetProperty_Segments(int argIndex);
        void SetProperty_Segments(int argIndex, [In] TPolySegment argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        SafeListWrappers_intf.ISafeListWrapperShapeEdge GetProperty_Edges();
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditableSegment(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditableEdge(int argIndex);
        void Assign([In, MarshalAs(UnmanagedType.Interface)] IPolygonalShapeImplementation argSource);
        void IncrementPointCount();
        void DecrementPointCount();
        void CloseLastPoint();
        void Reserve(int argNewLength);
        void SetState_PointCount(int argNewPointCount);
        void MoveByXY(int argx, int argy);
        void Mirror(int argnAxis, TMirrorOperation argMirrorOperation);
        void RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsArcs();
        /// <summary>
        /// The edge is passed as a COM interface, not as the TShapeEdge struct used by GetEdge and
        /// SetEdge.
        /// </summary>
        int GetEdgePointCount([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_ShapeEdge argEdge);
        void EdgeToSegments();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasChanged([In, MarshalAs(UnmanagedType.Interface)] IPolygonalShapeImplementation argShapeToCmp);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] IPolygonalShapeImplementation argShapeToCmp);
        int WrapIndex(int argIndex);
        double GetSignedArea();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClockWise();
        void ClearEdges();
        int GetState_ReadEdgeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_ShapeEdge GetState_Edge(int argI);
        void Delete(int argIndex);
        int GetState_WriteEdgeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_ShapeEdge Insert(int argIndex, [In] TPCB_ShapeEdgeType argType);
        void SetState_RectangularShape(int arglx, int argly, int arghx, int arghy, [MarshalAs(UnmanagedType.I1)] bool argClockwise);
        void SetSegmentKind(int argIndex, TPolySegmentType argSegmentKind);
        void SetSegmentXY(int argIndex, int argx, int argy);
        void CleanUp();
        /// <summary>
        /// When exported to a type library, overloaded methods get decorated names, so native code
        /// sees this overload as a separately named method in the next vtable slot.
        /// </summary>
        void CleanUp(int argTolerance);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoordPointPairList GetSmallSegments(int argTolerance);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PointInShape(int argx, int argy);
        /// <summary>
        /// Marking a by-value int as [In] changes nothing in marshalling, because value arguments
        /// are already copied into the call.
        /// </summary>
        TPolySegment InsertSegmentAt([In] int argIndex);
        void DeleteSegmentAt([In] int argIndex);
    }
}
