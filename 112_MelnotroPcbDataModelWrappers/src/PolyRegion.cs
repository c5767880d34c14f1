using System;
using System.Text.Json;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;

using Melnotro.Pcb.DataModel.Wrappers;
using PCBDataModel.Interfaces.PolyRegion;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Managed wrapper for a filled region with an outline, holes and optional true-arc holes.
    /// Every member forwards to the native implementation. The hole interfaces let Holes,
    /// TrueArcHoles and FixedGeometryHoles return this object as an indexer.
    /// </summary>
    public class PolyRegion : KeepoutPrimitive, PolyRegion._Holes, PolyRegion._TrueArcHoles, PolyRegion._FixedGeometryHoles
    {
        /// <summary>Constructs a PolyRegion object of the default type as defined by the derived class.</summary>
        public PolyRegion() : base(false, false)
        {
            // The implementation must exist before InitAfterCreation is called on it;
            // Implementation only casts the field that CreateImplementation fills.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        /// <summary>Constructs a wrapper object around the DM PCB interface.</summary>
        /// <param name="aDMPrimitive">the DM PCB interface</param>
        public PolyRegion(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            // Same order as the default constructor, but the native object is then bound to the
            // given DM primitive instead of a fresh one.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Creates the wrapper without a native implementation; the bool arguments are only there
        /// to tell this overload apart, and Implementation stays unset until something calls
        /// InvokeCreateImplementation.
        /// </summary>
        protected PolyRegion(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        /// <summary>
        /// Returns a wrapper with no implementation behind it, so any member that forwards to
        /// Implementation fails until one is attached.
        /// </summary>
        internal static new PolyRegion CreateDefault()
        {
            return new PolyRegion(false, false);
        }
        /// <summary>Returns reference to the DM interface for direct access.</summary>
        private new PCBDataModel.Interfaces.PolyRegion.IPCBDM_PolyRegion GetState_DMPolyRegion()
        {
            return Implementation.GetState_DMPolyRegion();
        }
        // Value of FLowX.
        private int GetProperty_FLowX()
        {
            return Implementation.GetProperty_FLowX();
        }
        // Value of FLowX.
        private void SetProperty_FLowX(int aValue)
        {
            Implementation.SetProperty_FLowX(aValue);
        }
        // Value of FLowY.
        private int GetProperty_FLowY()
        {
            return Implementation.GetProperty_FLowY();
        }
        // Value of FLowY.
        private void SetProperty_FLowY(int aValue)
        {
            Implementation.SetProperty_FLowY(aValue);
        }
        // Value of FHighX.
        private int GetProperty_FHighX()
        {
            return Implementation.GetProperty_FHighX();
        }
        // Value of FHighX.
        private void SetProperty_FHighX(int aValue)
        {
            Implementation.SetProperty_FHighX(aValue);
        }
        // Value of FHighY.
        private int GetProperty_FHighY()
        {
            return Implementation.GetProperty_FHighY();
        }
        // Value of FHighY.
        private void SetProperty_FHighY(int aValue)
        {
            Implementation.SetProperty_FHighY(aValue);
        }
        // Value of FTristripTreeValid.
        private bool GetProperty_FTristripTreeValid()
        {
            return Implementation.GetProperty_FTristripTreeValid();
        }
        // Value of FTristripTreeValid.
        private void SetProperty_FTristripTreeValid(bool aValue)
        {
            Implementation.SetProperty_FTristripTreeValid(aValue);
        }
        // Value of FTristripDataMoved.
        private bool GetProperty_FTristripDataMoved()
        {
            return Implementation.GetProperty_FTristripDataMoved();
        }
        // Value of FTristripDataMoved.
        private void SetProperty_FTristripDataMoved(bool aValue)
        {
            Implementation.SetProperty_FTristripDataMoved(aValue);
        }
        // Get access to the polygon clipper.
        private int GetProperty_HoleCount()
        {
            return Implementation.GetProperty_HoleCount();
        }
        private PolygonClipper_intf.IContour GetProperty_Holes(int aIndex)
        {
            return Implementation.GetProperty_Holes(aIndex);
        }
        private PolygonClipper_intf.IContour GetProperty_MainContour()
        {
            return Implementation.GetProperty_MainContour();
        }

        private int GetProperty_ArcApproximation()
        {
            return Implementation.GetProperty_ArcApproximation();
        }

        private long GetProperty_Area()
        {
            return Implementation.GetProperty_Area();
        }
        private PolygonalShape GetProperty_PolyShape()
        {
            // GetManagedWrapper maps the native shape back to its managed wrapper, so the caller
            // gets a PolygonalShape rather than the implementation object.
            return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.GetProperty_PolyShape());
        }

        /// <summary>Direct access to geometric polygon without any necessary synchronization.</summary>
        private PolygonClipper_intf.IPolygon GetProperty_GeometricPolygon()
        {
            return Implementation.GetProperty_GeometricPolygon();
        }
        private void SetProperty_GeometricPolygon(PolygonClipper_intf.IPolygon aValue)
        {
            Implementation.SetProperty_GeometricPolygon(aValue);
        }
        private void SetProperty_ArcApproximation(int aArcAprox)
        {
            Implementation.SetProperty_ArcApproximation(aArcAprox);
        }
        private IntPtr GetProperty_Tristrip()
        {
            return Implementation.GetProperty_Tristrip();
        }
        private object GetProperty_IPoly()
        {
            return Implementation.GetProperty_IPoly();
        }
        private int GetProperty_CavityHeight()
        {
            return Implementation.GetProperty_CavityHeight();
        }
        private void SetProperty_CavityHeight(int aValue)
        {
            Implementation.SetProperty_CavityHeight(aValue);
        }
        /// <summary>Returns type of contents of this region (copper, cutout, etc).</summary>
        private RT_PCB.TRegionKind GetProperty_Kind()
        {
            return Implementation.GetProperty_Kind();
        }
        private void SetProperty_Kind(RT_PCB.TRegionKind aValue)
        {
            Implementation.SetProperty_Kind(aValue);
        }
        private string GetProperty_Name()
        {
            return Implementation.GetProperty_Name();
        }
        private void SetProperty_Name(string aValue)
        {
            Implementation.SetProperty_Name(aValue);
        }
        /// <summary>3D regions.</summary>
        private T3DRegionData GetProperty_RegionData3D()
        {
            return BaseWrapper.GetManagedWrapper<T3DRegionData>(Implementation.GetProperty_RegionData3D());
        }

        /// <summary>Get direct access to the Pad that owns this region.  Returns DM_NULL if not a pad region.</summary>
        private Primitive GetProperty_PadOwner()
        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_PadOwner());
        }

        private CoordPointList GetProperty_SnapPoints()
        {
            return BaseWrapper.GetManagedWrapper<CoordPointList>(Implementation.GetProperty_SnapPoints());
        }

        private string GetProperty_TristripID()
        {
            return Implementation.GetProperty_TristripID();
        }

        private void SetProperty_TristripID(string value)
        {
            Implementation.SetProperty_TristripID(value);
        }

        private bool GetProperty_VirtualCutout()
        {
            return Implementation.GetProperty_VirtualCutout();
        }

        private void SetProperty_VirtualCutout(bool value)
        {
            Implementation.SetProperty_VirtualCutout(value);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero asks the factory for a new native object; the wrapper is then registered
            // with it so GetManagedWrapper can find this instance from the native side.
            implementation = NativeImplementationFactory.Instance.CreatePolyRegionImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            // The field is also returned so the base class can keep the same instance it received.
            return implementation;
        }

        public virtual void SetDefaultKind()
        {
            Implementation.SetDefaultKind();
        }

        /// <summary>
        /// Free the cached state / ensure that access to this poly region will regenerate the spatial data
        /// </summary>
        public new void ValidateSpatialData()
        {
            Implementation.ValidateSpatialData();
        }

        /// <summary>
        /// Number of true arc holes.
        /// </summary>
        public new int GetProperty_TrueArcHoleCount()
        {
            return Implementation.GetProperty_TrueArcHoleCount();
        }

        /// <summary>
        /// Individual true arc hole.
        /// </summary>
        /// <param name="aIndex">Index for specific entry.</param>
        public new PolygonalShape GetProperty_TrueArcHoles(int aIndex)
        {
            return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.GetProperty_TrueArcHoles(aIndex));
        }
        
        public virtual bool IsSimpleRegion()
        {
            return Implementation.IsSimpleRegion();
        }

        /// <summary>
        /// Sets the outline countour for this region and removes other outline contours.
        /// Add additional contours using AddVoidContour, contour's orientation will be set accordingly.
        ///
        /// Note: Melnotro recommend drawing a filled region with counter clockwise orientation, and a void region with
        /// opposite clockwise orientation. The set contours orientation operation prevents full poly invalidation, and is more
        /// performant at the cost of an initial orientation check.
        /// </summary>
        public void SetOutlineContour(PolygonClipper_intf.IContour aContour)
        {
            Implementation.SetOutlineContour(aContour);
        }
        
        // Adds a void contour.
        // Cache will be invalidated, and the contours orientation will be opposite to the outline contour.
        //
        // Adding a void contour beyond the bounds of the outline contour or intersecting it will throw an exception
        public void AddVoidContour(PolygonClipper_intf.IContour aContour)
        {
            // Call after SetOutlineContour: orientation is set opposite to the outline, so an
            // outline must already be in place.
            Implementation.AddVoidContour(aContour);
        }

        // Begin a contours batch for size efficient creation of polyregions via
        // SetOutlineContour(IContour)
        // AddVoidContour(IContour)
        // Note: must call EndContoursBatch to end the batch
        public void BeginContoursBatch(int contoursCount)
        {
            // contoursCount is passed as a size hint for the batch. Every Begin needs a matching
            // EndContoursBatch, because checks run only at the end.
            Implementation.BeginContoursBatch(contoursCount);
        }

        // End a contours batch
        // All error checking is performed for the entire batch
        // See BeginContoursBatch()
        public void EndContoursBatch()
        {
            Implementation.EndContoursBatch();
        }

        // Access to DM_PolyRegion for persist2. This will visit all the vertex contours.
        public virtual void Export_ToParameters_General(RT_ParameterList.IParameterList parameters)
        {
            Implementation.Export_ToParameters_General(parameters);
        }

        // Note: this function makes a huge assumption - the DM primitive is a DM_PolyRegion!!!!!!!!
        public virtual void Import_FromParameters_General(RT_ParameterList.IParameterList parameters)
        {
            Implementation.Import_FromParameters_General(parameters);
        }

        public new int GetState_TotalVertexCount()
        {
            return Implementation.GetState_TotalVertexCount();
        }

        /// <summary>
        /// Checks whether we are a copper polyregion. If we are not, then Free the cached data.
        /// </summary>
        public new void CheckNonCopper()
        {
            Implementation.CheckNonCopper();
        }

        public new DynCoordTriangleArray_intf.IDynCoordTriangleArray GetTrianglesInArea(int x1, int y1, int x2, int y2)
        {
            return Implementation.GetTrianglesInArea(x1, y1, x2, y2);
        }

        /// <summary>
        /// Invalidate the polyregion, free the cached  and potentially force recalculation
        /// when spatial data is subsequently accessed.
        /// </summary>
        public new void Invalidate()
        {
            Implementation.Invalidate();
        }

        public new void UpdateArea()
        {
            Implementation.UpdateArea();
        }

        public virtual void SetState_RegionShape(PolygonalShape aShape, bool conserveExistingHoles = true)
        {
            // A null shape is passed on as null; the native side decides what that means.
            Implementation.SetState_RegionShape(aShape?.Implementation, conserveExistingHoles);
        }

        public virtual void SynchronizeGPCPolyFromShape(bool conserveExistingHoles = true)
        {
            Implementation.SynchronizeGPCPolyFromShape(conserveExistingHoles);
        }

        /// <summary>
        /// Update the m_Holes using the tru arc hole shapes. The main poly and argument holes contours are used, and updated.
        /// 
        /// Hole contour orientation w.r.t. main contour is enforced but not thoroughly checked. Holes must not intersect the
        /// main contour or each other, and hole orientation must be opposite to the outline contour.
        /// </summary>
        /// <param name="conserveExistingHoles">No need to rebuild existing holes</param>
        public void UpdateContourFromShape(bool conserveExistingHoles = true)
        {
            Implementation.UpdateContourFromShape(conserveExistingHoles);
        }

        /// <summary>
        /// Update each shape from a contour, used for backward compatibility with contour interface.
        /// Note this direction is destructive and will discard any existing arcs with specified xy center and radius multiple solutions are possible!
        /// This is used when storing the contour structure back to physical storage.
        /// </summary>
        public void UpdateShapeFromContour()
        {
            Implementation.UpdateShapeFromContour();
        }

        /// <summary>
        /// Update each shape from a contour, used for backward compatibility with contour interface.
        /// Discards existing arcs.
        /// Multiple solution may be found arcs are approximated by segments and then refit into new arcs, so the outcome is not fully deterministic likely equivalent within eps.
        /// </summary>
        public void UpdateShape(Primitive aPrimitive, PolygonalShape shape)
        {
            // Null arguments become null implementations rather than throwing here.
            Implementation.UpdateShape(aPrimitive?.Implementation, shape?.Implementation);
        }

        public bool IsSplitplaneRegion()
        {
            return Implementation.IsSplitplaneRegion_IPolyRegionImplementation();
        }

        /// <summary>
        /// Ensures that the shape is valid.
        /// If arcs are present polygon is used to and m_Shape overridden from polygon.
        /// </summary>
        public bool IsShapeBased()
        {
            return Implementation.IsShapeBased();
        }

        /// <summary>
        /// Returns true if Splitplane Region is  and actual pour.
        /// </summary>
        public bool IsSplitPlanePourable()
        {
            return Implementation.IsSplitPlanePourable();
        }

        public int GetSelfIntersectionsCount()
        {
            return Implementation.GetSelfIntersectionsCount();
        }

        public object GetSelfIntersections()
        {
            return Implementation.GetSelfIntersections();
        }

        public long GetTrisArea()
        {
            return Implementation.GetTrisArea();
        }

        public RT_PCB.TCoordPointWrapper GetState_SnapPoint(int aIndex)
        {
            return Implementation.GetState_SnapPoint(aIndex);
        }

        public void SetState_SnapPoint(int aIndex, RT_PCB.TCoordPointWrapper aPoint)
        {
            Implementation.SetState_SnapPoint(aIndex, aPoint);
        }

        public void DeleteSnapPoint(int aIndex)
        {
            Implementation.DeleteSnapPoint(aIndex);
        }

        /// <summary>
        /// Returns the shape including any transform and flip
        /// </summary>
        public PolygonalShape ShapeAfterTransformation()
        {
            return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.ShapeAfterTransformation());
        }
    
        /// <summary>
        /// Returns the snap points including any transform and flip
        /// </summary>
        public CoordPointList SnapPointsAfterTransformation()
        {
            return BaseWrapper.GetManagedWrapper<CoordPointList>(Implementation.SnapPointsAfterTransformation());
        }
        
        // Write tri strip data file to the cache directory
        public void WriteTriStripToCache(string aDirectoryPath)
        {
            Implementation.WriteTriStripToCache(aDirectoryPath);
        }

        /// <summary>
        /// Build Tri Strip data from cache file if it is valid and exists.   Note: Not called by PCB Editor
        /// </summary>
        public void ReadTriStripFromCache(string aDirectoryPath)
        {
            Implementation.ReadTriStripFromCache(aDirectoryPath);
        }

        public void WriteTriStripToCacheInBackground(string aDirectoryPath)
        {
            Implementation.WriteTriStripToCacheInBackground(aDirectoryPath);
        }

        /// <summary>
        /// Add a new hole to this poly and insert it into the associated polygon
        /// </summary>
        /// <returns>hole polygonal shape</returns>
        public PolygonalShape AddTrueArcHole()
        {
            return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.AddTrueArcHole());
        }

        /// <summary>
        /// Delete hole from this poly and insert it into the associated polygon
        /// </summary>
        public void DeleteTrueArcHole(int aIndex)
        {
            Implementation.DeleteTrueArcHole(aIndex);
        }

        /// <summary>
        /// Delete all holes from this poly and insert it into the associated polygon
        /// </summary>
        public void ClearTrueArcHoles()
        {
            Implementation.ClearTrueArcHoles();
        }

        /// <summary>
        /// Checks for presence of true arc holes.
        /// </summary>
        public bool TrueArcsHoleIsPresent()
        {
            return Implementation.TrueArcsHoleIsPresent();
        }

        /// <summary>Fixed geometry shape of the region.</summary>
        public PolygonalShape GetFixedGeometryShape()
        {
            return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.GetFixedGeometryShape());
        }

        /// <summary> Number of fixed geometry holes.</summary>
        public int GetFixedGeometryHoleCount()
        {
            return Implementation.GetFixedGeometryHoleCount();
        }
      
        /// <summary>
        /// Fixed geometry hole.
        /// </summary>
        /// <param name="aIndex">Index for specific entry.</param>
        public PolygonalShape GetFixedGeometryHoles(int aIndex)
        {
            return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.GetFixedGeometryHoles(aIndex));
        }

        protected new int FLowX
        {
            get
            {
                return this.GetProperty_FLowX();
            }
            set
            {
                this.SetProperty_FLowX(value);
            }
        }

        protected new int FLowY
        {
            get
            {
                return this.GetProperty_FLowY();
            }
            set
            {
                this.SetProperty_FLowY(value);
            }
        }

        protected new int FHighX
        {
            get
            {
                return this.GetProperty_FHighX();
            }
            set
            {
                this.SetProperty_FHighX(value);
            }
        }

        protected new int FHighY
        {
            get
            {
                return this.GetProperty_FHighY();
            }
            set
            {
                this.SetProperty_FHighY(value);
            }
        }

        protected new bool FTristripTreeValid
        {
            get
            {
                return this.GetProperty_FTristripTreeValid();
            }
            set
            {
                this.SetProperty_FTristripTreeValid(value);
            }
        }

        protected new bool FTristripDataMoved
        {
            get
            {
                return this.GetProperty_FTristripDataMoved();
            }
            set
            {
                this.SetProperty_FTristripDataMoved(value);
            }
        }

        /// <summary>Data access to the DM primitive interface needed for api.</summary>
        public new PCBDataModel.Interfaces.PolyRegion.IPCBDM_PolyRegion DMPolyRegion 
        { 
            get
            {
                return this.GetState_DMPolyRegion(); 
            }
        }

        public int CavityHeight
        {
            get
            {
                return this.GetProperty_CavityHeight();
            }
            set
            {
                this.SetProperty_CavityHeight(value);
            }
        }

        public new PolygonalShape PolyShape
        {
            get
            {
                return this.GetProperty_PolyShape();
            }
        }
        /// <summary>Direct access to geometric polygon without any necessary synchronization.</summary>
        public PolygonClipper_intf.IPolygon GeometricPolygon
        {
            get
            {
                return this.GetProperty_GeometricPolygon();
            }
            set
            {
                this.SetProperty_GeometricPolygon(value);
            }
        }

        public PolygonClipper_intf.IContour MainContour
        {
            get
            {
                return this.GetProperty_MainContour();
            }
        }
        /// <summary>
        /// No. of holes that make up this poly region.
        /// </summary>
        public int HoleCount
        {
            get
            {
                return this.GetProperty_HoleCount();
            }
        }
        /// <summary>
        /// Individual hole.
        /// </summary>
        public PolyRegion._Holes Holes
        {
            get
            {
                // Returns this object through the _Holes interface, so Holes[i] maps to
                // GetProperty_Holes(i) and always reads the current native state.
                return this;
            }
        }

        public new IntPtr TriStrip
        {
            get
            {
                return this.GetProperty_Tristrip();
            }
        }

        public new object IPoly
        {
            get
            {
                return this.GetProperty_IPoly();
            }
        }

        public new long Area
        {
            get
            {
                return this.GetProperty_Area();
            }
        }
        /// <summary>Name of this region.</summary>
        public string Name
        {
            get
            {
                return this.GetProperty_Name();
            }
            set
            {
                this.SetProperty_Name(value);
            }
        }
        /// <summary>Kind of polygon, e.g. Copper, Cutout, NamedCopper, Rout.</summary>
        public RT_PCB.TRegionKind Kind
        {
            get
            {
                return this.GetProperty_Kind();
            }
            set
            {
                this.SetProperty_Kind(value);
            }
        }

        public int ArcApproximation
        {
            get
            {
                return GetProperty_ArcApproximation();
            }
            set
            {
                SetProperty_ArcApproximation(value);
            }
        }

        /// <summary>Virtual cutout:  don't appear in PCB files, but are created in memory during openning of PCB files From ECO generation process, to free a set of components from a board</summary>
        public bool VirtualCutout {
            get
            {
                return this.GetProperty_VirtualCutout();
            }
            set
            {
                this.SetProperty_VirtualCutout(value);
            }
        }

        /// <summary>3D regions.</summary>
        public new T3DRegionData RegionData3D
        {
            get
            {
                return this.GetProperty_RegionData3D();
            }
        }
        /// <summary>Snap points.</summary>
        public new CoordPointList SnapPoints
        {
            get
            {
                return this.GetProperty_SnapPoints();
            }
        }
        /// <summary>Direct access to the Pad that owns this region.  Returns DM_NULL if not a pad region.</summary>
        public new Primitive PadOwner
        {
            get
            {
                return this.GetProperty_PadOwner();
            }
            set
            {
                // SetState_PadOwner is declared in a base class; only the getter goes through this
                // class's private accessor.
                this.SetState_PadOwner(value);
            }
        }
        /// <summary>Tri Strip ID string.</summary>
        public string TriStripID
        {
            get
            {
                return this.GetProperty_TristripID();
            }
            set
            {
                this.SetProperty_TristripID(value);
            }
        }

        /// <summary>
        /// Number of true arc holes.
        /// </summary>
        public new int TrueArcHoleCount
        {
            get
            {
                return this.GetProperty_TrueArcHoleCount();
            }
        }
        /// <summary>
        /// Individual true arc hole.
        /// </summary>
        public PolyRegion._TrueArcHoles TrueArcHoles
        {
            get
            {
                return this;
            }
        }

        /// <summary>Fixed geometry shape of the region.</summary>
        public PolygonalShape FixedGeometryShape
        {
            get
            {
                return GetFixedGeometryShape();
            }
        }

        /// <summary> Number of fixed geometry holes.</summary>
        public int FixedGeometryHoleCount
        {
            get
            {
                return GetFixedGeometryHoleCount();
            }
        }

        /// <summary>
        /// Fixed geometry hole.
        /// </summary>
        public PolyRegion._FixedGeometryHoles FixedGeometryHoles
        {
            get
            {
                return this;
            }
        }

        public interface _Holes
        {
            PolygonClipper_intf.IContour this[int aIndex]
            {
                get;
            }

        }

        public interface _TrueArcHoles
        {
            PolygonalShape this[int aIndex]
            {
                get;
            }

        }

        public interface _FixedGeometryHoles
        {
            PolygonalShape this[int aIndex]
            {
                get;
            }

        }

        /// <summary>
        /// Explicit implementations hide the indexers from the public surface of PolyRegion, so
        /// they are reached only through Holes, TrueArcHoles or FixedGeometryHoles.
        /// </summary>
        PolygonClipper_intf.IContour PolyRegion._Holes.this[int aIndex]
        {
            get
            {
                return GetProperty_Holes(aIndex);
            }
        }
        PolygonalShape PolyRegion._TrueArcHoles.this[int aIndex]
        {
            get
            {
                return GetProperty_TrueArcHoles(aIndex);
            }
        }
        PolygonalShape PolyRegion._FixedGeometryHoles.this[int aIndex]
        {
            get
            {
                return GetFixedGeometryHoles(aIndex);
            }
        }

        internal new PolyRegionObj_intf.IPolyRegionImplementation Implementation
        {
            get
            {
                // The cast fails if the implementation set by CreateImplementation is of another
                // type. Derived classes that override CreateImplementation must return a
                // PolyRegion implementation.
                return (PolyRegionObj_intf.IPolyRegionImplementation)implementation;
            }
        }
    }//PolyRegion
}
