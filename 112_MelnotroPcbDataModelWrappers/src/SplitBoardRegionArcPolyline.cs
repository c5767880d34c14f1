using System.Linq;
using BoardOutlineObj_intf;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Split line made of shape edges with left and right board regions. It implements _Edge itself
    /// so that Edge[i] gives indexed access to the edges.
    /// </summary>
    public class SplitBoardRegionArcPolyline : SplitBoardRegionLine, SplitBoardRegionArcPolyline._Edge
    {
		/// <summary>
        /// <para>This constructor automatically creates a wrapped ISplitBoardRegionArcPolylineImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the ISplitBoardRegionArcPolylineImplementation.InitAfterCreation_ISplitBoardRegionArcPolylineImplementation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public SplitBoardRegionArcPolyline(Primitive aPrimitive, bool aOldFormat) : base(false, false)
        {
            // aOldFormat is passed into the init. A null primitive becomes a null implementation.
            InvokeCreateImplementation();
			// This calls the arc-polyline specific init, unlike the one-argument constructors,
			// which use the split-line init.
			Implementation.InitAfterCreation_ISplitBoardRegionArcPolylineImplementation(aPrimitive?.Implementation, aOldFormat);
		}
		
		/// <summary>
        /// <para>This constructor automatically creates a wrapped ISplitBoardRegionLineImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the ISplitBoardRegionLineImplementation.InitAfterCreation_ISplitBoardRegionLineImplementation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public SplitBoardRegionArcPolyline(Primitive aPrimitive) : base(false, false)
        {
            // Because of the override, the object created here is an arc-polyline implementation.
            // It is then initialised through the split-line init.
            InvokeCreateImplementation();
			Implementation.InitAfterCreation_ISplitBoardRegionLineImplementation(aPrimitive?.Implementation);
		}
		
		/// <summary>
        /// <para>This constructor automatically creates a wrapped ISplitBoardRegionLineImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the ISplitBoardRegionLineImplementation.InitAfterCreation_ISplitBoardRegionLineImplementation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public SplitBoardRegionArcPolyline(PCBDataModel.Interfaces.SplitLines.IPCBDM_SplitBoardRegionLine aDMSplitBoardRegionLine) : base(false, false)
        {
            InvokeCreateImplementation();
			Implementation.InitAfterCreation_ISplitBoardRegionLineImplementation(aDMSplitBoardRegionLine);
		}
		
		/// <summary>
        /// <para>This constructor automatically creates a wrapped ISplitBoardRegionLineImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the ISplitBoardRegionLineImplementation.InitAfterCreation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public SplitBoardRegionArcPolyline() : base(false, false)
        {
            // Creation must come first, because Init is reached through the cast in
            // Implementation.
            InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}
		
		/// <summary>Protected constructor to call from wrapper's constructor. Variable dummy... are only there to create unique constructor if compiler tries to create one automatically.</summary>
		protected SplitBoardRegionArcPolyline(bool dummy1, bool dummy2) : base(false, false)
        {
		}
		
		/// <summary>
		/// No implementation is created. Implementation stays null until one is assigned.
		/// </summary>
		internal static SplitBoardRegionArcPolyline CreateDefault()
		{
			return new SplitBoardRegionArcPolyline(false, false);
		}
		
		private int GetProperty_EdgeCount()
		{
			return Implementation.GetProperty_EdgeCount();
		}
		
		private RT_PCB.IPCB_ShapeEdge GetProperty_Edge(int index)
		{
			return Implementation.GetProperty_Edge(index);
		}
		
		private void SetProperty_Edge(int index, RT_PCB.IPCB_ShapeEdge aValue)
		{
			Implementation.SetProperty_Edge(index, aValue);
		}
		
		/// <summary>
		/// The native region is mapped back to its registered managed wrapper instead of being
		/// wrapped again.
		/// </summary>
		private BoardRegion GetProperty_LeftBoardRegion()
		{
			return GetManagedWrapper<BoardRegion>(Implementation.GetProperty_LeftBoardRegion());
		}
		
		private void SetProperty_LeftBoardRegion(BoardRegion aValue)
		{
			// A null region is passed as a null implementation, which the native side receives.
			Implementation.SetProperty_LeftBoardRegion(aValue?.Implementation);
		}
		
		private BoardRegion GetProperty_RightBoardRegion()
		{
			return GetManagedWrapper<BoardRegion>(Implementation.GetProperty_RightBoardRegion());
		}
		
		private void SetProperty_RightBoardRegion(BoardRegion aValue)
		{
			Implementation.SetProperty_RightBoardRegion(aValue?.Implementation);
		}
		
		private int GetProperty_RightBoardRegionIndex()
		{
			return Implementation.GetProperty_RightBoardRegionIndex();
		}
		
		private PCBDataModel.Interfaces.SplitLines.IPCBDM_SplitBoardRegionArcPolyline GetProperty_DMSplitBoardRegionArcPolyline()
		{
			return Implementation.GetProperty_DMSplitBoardRegionArcPolyline();
		}
		
		private bool GetState_IsPolyline()
		{
			return Implementation.GetState_IsPolyline();
		}
		
		private bool GetProperty_LoadedFromOldFormat()
		{
			return Implementation.GetProperty_LoadedFromOldFormat();
		}
		
		private void SetProperty_LoadedFromOldFormat(bool aValue)
		{
			Implementation.SetProperty_LoadedFromOldFormat(aValue);
		}
		
		private int GetProperty_LeftBoardRegionIndex()
		{
			return Implementation.GetProperty_LeftBoardRegionIndex();
		}
		
		private void SetProperty_LeftBoardRegionIndex(int aValue)
		{
			Implementation.SetProperty_LeftBoardRegionIndex(aValue);
		}
		
		/// <summary>
		/// This override makes InvokeCreateImplementation in this class produce an arc-polyline
		/// object. The base Implementation cast then still succeeds, because this interface is used
		/// where the split-line type is expected.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateSplitBoardRegionArcPolylineImplementation(System.IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		
		public bool BreaksOnLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return Implementation.BreaksOnLayer(aLayer);
		}
		
		public bool ExistsOnLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return Implementation.ExistsOnLayer(aLayer);
		}
		
		/// <summary>
		/// Coordinates are ints in board units. The distance comes back as a double.
		/// </summary>
		public double DistanceToPoint(int aX, int aY)
		{
			return Implementation.DistanceToPoint(aX, aY);
		}
		
		public void AddEdge(RT_PCB.IPCB_ShapeEdge aValue)
		{
			Implementation.AddEdge(aValue);
		}
		
		public void ClearEdges()
		{
			Implementation.ClearEdges();
		}
		
		public void UpdateFromToPoints()
		{
			Implementation.UpdateFromToPoints();
		}
		
		public double GetLength()
		{
			return Implementation.GetLength();
		}
		
		/// <summary>
		/// accuracy is passed unchanged to the implementation, which decides how finely arcs are
		/// approximated.
		/// </summary>
		public SafeListWrappers_intf.ISafeListWrapperCoordPoint GetApproximatedPoints(double accuracy)
		{
			return Implementation.GetApproximatedPoints(accuracy);
		}
		
		public bool SameAs(SplitBoardRegionArcPolyline otherSplitLine)
		{
			// A null argument is passed on as null and not rejected here.
			return Implementation.SameAs(otherSplitLine?.Implementation);
		}
		
		public void Export_ToParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Export_ToParameters(parameters);
		}
		
		public void Import_FromParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Import_FromParameters(parameters);
		}
		
		public PCBDataModel.Interfaces.SplitLines.IPCBDM_SplitBoardRegionArcPolyline DMSplitBoardRegionArcPolyline
		{
			get { return GetProperty_DMSplitBoardRegionArcPolyline(); }
		}
		
		/// <summary>
		/// The value is read from and written to the native object on every access.
		/// </summary>
		public int LeftBoardRegionIndex
		{
			get { return GetProperty_LeftBoardRegionIndex(); }
			set { SetProperty_LeftBoardRegionIndex(value); }
		}
		
		public int RightBoardRegionIndex
		{
			get { return GetProperty_RightBoardRegionIndex(); }
			set { SetProperty_LeftBoardRegionIndex(value); }
		}
		
		public bool LoadedFromOldFormat
		{
			get { return GetProperty_LoadedFromOldFormat(); }
			set { SetProperty_LoadedFromOldFormat(value); }
		}
		
		/// <summary>
		/// This is the count used to bound indexes into Edge[i]. Range checking is left to the
		/// implementation.
		/// </summary>
		public int EdgeCount{get { return GetProperty_EdgeCount(); }}
		
		/// <summary>
		/// This returns the object itself, typed as _Edge, so that callers can write Edge[i]. No
		/// collection is allocated.
		/// </summary>
		public _Edge Edge => this;

		/// <summary>
		/// Explicit interface implementation. The indexer is reachable only through Edge or a cast
		/// to _Edge.
		/// </summary>
		RT_PCB.IPCB_ShapeEdge _Edge.this[int index]
		{
			get{ return GetProperty_Edge(index); }
			set{ SetProperty_Edge(index, value); }
		}
		public BoardRegion LeftBoardRegion
		{
			get { return GetProperty_LeftBoardRegion(); }
			set { SetProperty_LeftBoardRegion(value); }
		}
		
		public BoardRegion RightBoardRegion
		{
			get { return GetProperty_RightBoardRegion(); }
			set { SetProperty_RightBoardRegion(value); }
		}
		
		public bool IsPolyline{get { return GetState_IsPolyline(); }}

		/// <summary>
		/// This hides the base property with a narrower interface type. The cast throws if the
		/// implementation is of another type.
		/// </summary>
		internal new ISplitBoardRegionArcPolylineImplementation Implementation
		{
			get
			{				
				// cast base class' attribute to current interface
				return (ISplitBoardRegionArcPolylineImplementation)base.implementation;
			}
		}
		/// <summary>
		/// Nested interface that exists only to give Edge an indexer.
		/// </summary>
		public interface _Edge
		{
			RT_PCB.IPCB_ShapeEdge this[int index] { get; set; }
		}
	}
	
}
