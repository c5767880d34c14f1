/*
 * Exposes a native polygonal shape implementation as a managed object and forwards geometry edits,
 * queries, and point, edge and segment access to it. The public constructors create the native
 * object through the factory and register this wrapper on it. They then initialize it either empty
 * or from a data-model shape. C# has no named indexers, so four nested interfaces each declare one
 * indexer, which the class implements explicitly. Vert, Edge, PCBEdge and Segments return this
 * typed as those interfaces, so a call such as shape.Vert[i] reaches the matching get or set
 * forward.
 */
using PCBDataModel.Interfaces.Group;
using PCBDataModel.Interfaces.PolygonalShape;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    using RT_PCB;
    using RT = Melnotro.Pcb.Common.RT_Geometry;

    public class PolygonalShape : PCBDataModelWrapper,
        PolygonalShape._Vert,
        PolygonalShape._Edge,
        PolygonalShape._PCBEdge,
        PolygonalShape._Segments
    {
        public PolygonalShape(IPCBDM_PolygonalShape aDMPolygonalShape) : base(false, false)
        {
            InvokeCreateImplementation();
            // Uses the shape-specific initialization overload to start from a data-model shape;
            // the parameterless constructor calls the generic InitAfterCreation instead.
            Implementation.InitAfterCreation_IPolygonalShapeImplementation(aDMPolygonalShape);
        }

        public PolygonalShape() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Creates no implementation; CreateDefault returns instances built this way.
        /// </summary>
        protected PolygonalShape(bool dummy1, bool dummy2) : base(false, false) { }

        internal static PolygonalShape CreateDefault()
        {
            return new PolygonalShape(false, false);
        }

        private ShapeEdge.TShapeEdge GetEdge(int index) { return Implementation.GetEdge(index); }
        private RT.TVector2D GetVert(int index) { return Implementation.GetVert(index); }
        private void SetEdge(int index, ShapeEdge.TShapeEdge value) { Implementation.SetEdge(index, value); }
        private void SetVert(int index, RT.TVector2D value) { Implementation.SetVert(index, value); }
        private int GetPointCount() { return Implementation.GetPointCount(); }
        private IPCBDM_PolygonalShape GetProperty_DMPolygonalShape() { return Implementation.GetProperty_DMPolygonalShape(); }
        private void SetProperty_DMPolygonalShape(IPCBDM_PolygonalShape aValue) { Implementation.SetProperty_DMPolygonalShape(aValue); }
        private TPolySegment GetProperty_Segments(int aIndex) { return Implementation.GetProperty_Segments(aIndex); }
        private void SetProperty_Segments(int aIndex, TPolySegment aValue) { Implementation.SetProperty_Segments(aIndex, aValue); }
        private SafeListWrappers_intf.ISafeListWrapperShapeEdge GetProperty_Edges() { return Implementation.GetProperty_Edges(); }
        /// <summary>
        /// Requests a polygonal shape implementation from the native factory with IntPtr.Zero,
        /// stores it in the implementation field, and registers this wrapper on it before returning
        /// it.
        /// </summary>
        override protected BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePolygonalShapeImplementation(IntPtr.Zero);
            ((BaseImplementation_intf.IBaseImplementation)implementation).SetManagedWrapper(this);
            return (BaseImplementation_intf.IBaseImplementation)this.implementation;
        }

        public bool EditableSegment(int index) { return Implementation.EditableSegment(index); }
        public bool EditableEdge(int index) { return Implementation.EditableEdge(index); }
        /// <summary>
        /// A null source reaches the native Assign as null.
        /// </summary>
        public void Assign(PolygonalShape source){ Implementation.Assign(source?.Implementation); }
        public void IncrementPointCount() { Implementation.IncrementPointCount(); }
        public void DecrementPointCount() { Implementation.DecrementPointCount(); }
        public void CloseLastPoint() { Implementation.CloseLastPoint(); }
        public void Reserve(int newLength) { Implementation.Reserve(newLength); }
        public void SetState_PointCount(int newPointCount) { Implementation.SetState_PointCount(newPointCount); }
        public void MoveByXY(int ax, int ay) { Implementation.MoveByXY(ax, ay); }
        public void Mirror(int anAxis, TMirrorOperation aMirrorOperation) { Implementation.Mirror(anAxis, aMirrorOperation); }
        public void RotateAroundXY(int ax, int ay, double rotationAngle) { Implementation.RotateAroundXY(ax, ay, rotationAngle); }
        public bool ContainsArcs() { return Implementation.ContainsArcs();  }
        public int GetEdgePointCount(IPCB_ShapeEdge edge) { return Implementation.GetEdgePointCount(edge); }
        public void EdgeToSegments() { Implementation.EdgeToSegments(); }
        /// <summary>
        /// With the default argument, HasChanged forwards null, so the native side receives no
        /// shape to compare against; IsEqual takes the same kind of argument but has no default.
        /// </summary>
        public bool HasChanged(PolygonalShape aShapeToCmp = null) { return Implementation.HasChanged(aShapeToCmp?.Implementation); }
        public bool IsEqual(PolygonalShape aShapeToCmp) { return Implementation.IsEqual(aShapeToCmp?.Implementation); }
        public int WrapIndex(int index) { return Implementation.WrapIndex(index); }
        public double GetSignedArea() { return Implementation.GetSignedArea(); }
        public bool IsClockWise() { return Implementation.IsClockWise(); }
        public void ClearEdges() { Implementation.ClearEdges(); }
        public int GetState_ReadEdgeCount() { return Implementation.GetState_ReadEdgeCount();  }
        public IPCB_ShapeEdge GetState_Edge(int i) { return Implementation.GetState_Edge(i); }
        public void Delete(int index) { Implementation.Delete(index); }
        public int GetState_WriteEdgeCount() { return Implementation.GetState_WriteEdgeCount(); }
        public IPCB_ShapeEdge Insert(int index, TPCB_ShapeEdgeType aType)
        { return Implementation.Insert(index, aType); }
        /// <summary>
        /// aClockwise defaults to false; the corner coordinates are forwarded in lx, ly, hx, hy
        /// order.
        /// </summary>
        public void SetState_RectangularShape(int lx, int ly, int hx, int hy, bool aClockwise = false)
        { Implementation.SetState_RectangularShape(lx, ly, hx, hy, aClockwise); }
        public void SetSegmentKind(int aIndex, TPolySegmentType aSegmentKind) { Implementation.SetSegmentKind(aIndex, aSegmentKind); }
        public void SetSegmentXY(int aIndex, int aX, int aY) { Implementation.SetSegmentXY(aIndex, aX, aY);  }
        public void CleanUp() { Implementation.CleanUp(); }
        /// <summary>
        /// One overload forwards a tolerance and the other forwards none, leaving the native side
        /// to choose its own behavior.
        /// </summary>
        public void CleanUp(int aTolerance) { Implementation.CleanUp(aTolerance); }
        public ICoordPointPairList GetSmallSegments(int aTolerance) { return Implementation.GetSmallSegments(aTolerance); }
        public bool PointInShape(int aX, int aY) { return Implementation.PointInShape(aX, aY); }
        public TPolySegment InsertSegmentAt(int index) { return Implementation.InsertSegmentAt(index); }
        public void DeleteSegmentAt(int index) { Implementation.DeleteSegmentAt(index); }
        public int PointCount { get => GetPointCount(); }
        /// <summary>
        /// Returns this typed as _Vert. For example, reading shape.Vert[2] runs the explicit
        /// indexer below, which calls GetVert(2) and then the native GetVert(2), while
        /// shape.Vert[2] = v goes through SetVert(2, v).
        /// </summary>
        public _Vert Vert { get => this; }
        RT.TVector2D _Vert.this[int index] { get => GetVert(index); set => SetVert(index, value); }
        public _Edge Edge { get => this; }
        ShapeEdge.TShapeEdge _Edge.this[int index] { get => GetEdge(index); set => SetEdge(index, value); }
        /// <summary>
        /// PCBReadEdgeCount and the PCBEdge indexer are read-only, unlike Vert, Edge and Segments,
        /// which forward both reads and writes.
        /// </summary>
        public int PCBReadEdgeCount { get => GetState_ReadEdgeCount(); }
        public _PCBEdge PCBEdge { get => this; }
        IPCB_ShapeEdge _PCBEdge.this[int i] { get => GetState_Edge(i); }
        public _Segments Segments { get => this; }
        /// <summary>
        /// Segment reads and writes go to GetProperty_Segments and SetProperty_Segments with the
        /// index unchanged.
        /// </summary>
        TPolySegment _Segments.this[int aIndex] { get => GetProperty_Segments(aIndex); set => SetProperty_Segments(aIndex, value); }
        public IPCBDM_PolygonalShape DMPolygonalShape { get => GetProperty_DMPolygonalShape(); set => SetProperty_DMPolygonalShape(value); }
        public SafeListWrappers_intf.ISafeListWrapperShapeEdge Edges { get => GetProperty_Edges(); }

        /// <summary>
        /// Casts the shared implementation field on every access; a wrong type throws
        /// InvalidCastException, and a null field makes the forwarded call throw
        /// NullReferenceException.
        /// </summary>
        internal PolygonalShapeObj_intf.IPolygonalShapeImplementation Implementation => (PolygonalShapeObj_intf.IPolygonalShapeImplementation)implementation;

        /// <summary>
        /// These indexers are implemented explicitly, so they can be reached only through Vert,
        /// Edge, PCBEdge and Segments, or by casting to these interfaces.
        /// </summary>
        public interface _Vert { RT.TVector2D this[int index] { get; set; } }
        public interface _Edge { ShapeEdge.TShapeEdge this[int index] { get; set; } }
        public interface _PCBEdge { IPCB_ShapeEdge this[int i] { get; } }
        public interface _Segments { TPolySegment this[int aIndex] { get; set; } }
    }
}
