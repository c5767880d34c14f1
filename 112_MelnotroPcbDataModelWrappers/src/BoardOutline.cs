/*
 * Wraps a native board outline implementation in a managed class. Each public method forwards to
 * the object held in the implementation field, which the public constructors create through
 * NativeImplementationFactory. Calls go from a public member either to a private
 * GetProperty_/SetProperty_ helper or straight to Implementation. Native objects in results come
 * back through GetManagedWrapper<T>, so callers see BendingLine, BoardRegion, Container and
 * similar wrappers. Wrapper arguments travel the other way as their own Implementation, with null
 * passed through as null. Per-layer and per-index values are reached through nested single-indexer
 * interfaces that the class implements on itself.
 */
using System.Linq;
using BoardOutlineObj_intf;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Each nested interface implemented here carries one indexer, implemented explicitly below, so
    /// one object can serve several indexed properties that share a key type but differ in what
    /// they return.
    /// </summary>
    public class BoardOutline : SignalLayerPolygon, BoardOutline._RegionByLayer, BoardOutline._SplitLineByLayer, BoardOutline._ShapeOnLayer, BoardOutline._ShapeOnLayerWithHoles, BoardOutline._BendingLines
    {
		/// <summary>
        /// <para>This constructor automatically creates a wrapped IBoardOutlineImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the IBoardOutlineImplementation.InitAfterCreation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public BoardOutline() : base(false, false)
        {
            // Implementation reads the implementation field, so the native object has to exist
            // before InitAfterCreation is called on it; with the field still null the call would
            // throw NullReferenceException.
            InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}
		
		/// <summary>
        /// <para>This constructor automatically creates a wrapped IBoardOutlineImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the IBoardOutlineImplementation.InitAfterCreation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public BoardOutline(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            // Same order as the parameterless constructor, but the data-model primitive is handed
            // to InitAfterCreation as given, including null.
            InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}
		
		/// <summary>Protected constructor to call from wrapper's constructor. Variable dummy... are only there to create unique constructor if compiler tries to create one automatically.</summary>
		protected BoardOutline(bool dummy1, bool dummy2) : base(false, false)
        {
		}
		
		/// <summary>
		/// Uses the protected constructor, whose body creates no implementation, so Implementation
		/// on the result reads whatever the base constructor left in the field.
		/// </summary>
		internal static BoardOutline CreateDefault()
		{
			return new BoardOutline(false, false);
		}
		
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// IntPtr.Zero goes to the factory as its pointer argument; the result lands in the
			// base field that Implementation casts, so it has to implement
			// IBoardOutlineImplementation or later calls fail with InvalidCastException.
			implementation = NativeImplementationFactory.Instance.CreateBoardOutlineImplementation(System.IntPtr.Zero);
			// Links the native object back to this managed wrapper before the object is handed
			// out.
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		
		private PCBDataModel.Interfaces.BoardOutline.IPCBDM_BoardOutline GetProperty_DMBoardOutline()
		{
			return Implementation.GetProperty_DMBoardOutline();
		}
		
		private RT_PCB.IPCB_GeometricPolygon GetProperty_RegionByLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return Implementation.GetProperty_RegionByLayer(aLayer);
		}
		
		private SafeListWrappers_intf.ISafeListWrapperSplitLineAddInfo GetProperty_SplitLineByLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return Implementation.GetProperty_SplitLineByLayer(aLayer);
		}
		
		private bool GetProperty_DrawSplitLines()
		{
			return Implementation.GetProperty_DrawSplitLines();
		}
		
		private void SetProperty_DrawSplitLines(bool aValue)
		{
			Implementation.SetProperty_DrawSplitLines(aValue);
		}
		
		private System.IntPtr GetProperty_SplitBoardRegionLines()
		{
			return Implementation.GetProperty_SplitBoardRegionLines();
		}
		
		private System.IntPtr GetProperty_SplitBoardRegionArcPolylines()
		{
			return Implementation.GetProperty_SplitBoardRegionArcPolylines();
		}
		
		/// <summary>
		/// The native bending line is turned into a BendingLine by GetManagedWrapper; every getter
		/// here that returns a wrapper type uses the same step.
		/// </summary>
		private BendingLine GetProperty_SelectedBendingLine()
		{
			return GetManagedWrapper<BendingLine>(Implementation.GetProperty_SelectedBendingLine());
		}
		
		private void SetProperty_SelectedBendingLine(BendingLine aValue)
		{
			// The null-conditional turns a null BendingLine into a null native argument instead of
			// throwing here, so clearing the selection is forwarded as null.
			Implementation.SetProperty_SelectedBendingLine(aValue?.Implementation);
		}
		
		private BoardRegion GetProperty_CurrentBoardRegion()
		{
			return GetManagedWrapper<BoardRegion>(Implementation.GetProperty_CurrentBoardRegion());
		}
		
		private void SetProperty_CurrentBoardRegion(BoardRegion aValue)
		{
			Implementation.SetProperty_CurrentBoardRegion(aValue?.Implementation);
		}
		
		private bool GetProperty_BoardOutlineVaild()
		{
			return Implementation.GetProperty_BoardOutlineVaild();
		}
		
		private void SetProperty_BoardOutlineVaild(bool aValue)
		{
			Implementation.SetProperty_BoardOutlineVaild(aValue);
		}
		
		private Container GetProperty_BoardCutouts()
		{
			return GetManagedWrapper<Container>(Implementation.GetProperty_BoardCutouts());
		}
		
		private StringListContainer GetProperty_IntersectedRegions()
		{
			return GetManagedWrapper<StringListContainer>(Implementation.GetProperty_IntersectedRegions());
		}
		
		private Container GetProperty_UserDefinedBoardRegions()
		{
			return GetManagedWrapper<Container>(Implementation.GetProperty_UserDefinedBoardRegions());
		}
		
		private BendingLine GetProperty_BendingLine(int aIndex)
		{
			return GetManagedWrapper<BendingLine>(Implementation.GetProperty_BendingLine(aIndex));
		}
		
		private void SetProperty_BendingLine(int aIndex, BendingLine aValue)
		{
			Implementation.SetProperty_BendingLine(aIndex, aValue?.Implementation);
		}
		
		private int GetProperty_BendingLinesCount()
		{
			return Implementation.GetProperty_BendingLinesCount();
		}
		
		private void SetProperty_BendingLinesCount(int aValue)
		{
			Implementation.SetProperty_BendingLinesCount(aValue);
		}
		
		private SafeListWrapperPolyShapeClipResultItem_intf.ISafeListWrapperPolyShapeClipResultItem GetCachedShapeOnLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return Implementation.GetCachedShapeOnLayer(aLayer);
		}
		
		private SafeListWrapperPolyShapeClipResultItem_intf.ISafeListWrapperPolyShapeClipResultItem GetCachedShapeOnLayerWithHoles(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return Implementation.GetCachedShapeOnLayerWithHoles(aLayer);
		}
		
		/// <summary>
		/// With no arguments both defaults apply: buildPullBackPrimitives is true and
		/// aUseOldBehavior is false.
		/// </summary>
		public void Rebuild(bool buildPullBackPrimitives = true, bool aUseOldBehavior = false)
		{
			Implementation.Rebuild_IBoardOutlineImplementation(buildPullBackPrimitives, aUseOldBehavior);
		}
		
		public void RemovePullBackPrimitives()
		{
			Implementation.RemovePullBackPrimitives();
		}
		
		public void RemoveBoardRegions()
		{
			Implementation.RemoveBoardRegions();
		}
		
		public void ClearBendingLines()
		{
			Implementation.ClearBendingLines();
		}
		
		/// <summary>
		/// Separate from BendingLines[index], which goes through GetProperty_BendingLine; this
		/// calls the native GetBendingLine, and both wrap the result the same way.
		/// </summary>
		public BendingLine GetBendingLine(int aIndex)
		{
			return GetManagedWrapper<BendingLine>(Implementation.GetBendingLine(aIndex));
		}
		
		public void DeleteBendingLine(BendingLine aBendingLine)
		{
			Implementation.DeleteBendingLine(aBendingLine?.Implementation);
		}
		
		/// <summary>
		/// aTemplateLine is passed on unchanged, and the new native bending line comes back wrapped
		/// as BendingLine.
		/// </summary>
		public BendingLine CreateBendingLine(RT_PCB.TCoordLine aTemplateLine)
		{
			return GetManagedWrapper<BendingLine>(Implementation.CreateBendingLine(aTemplateLine));
		}
		
		public RT_PCB.TCoordLine GetBendingLinePoints(BendingLine aBendingLine)
		{
			return Implementation.GetBendingLinePoints(aBendingLine?.Implementation);
		}
		
		public void SetBendingLinePoints(BendingLine aBendingLine, RT_PCB.TCoordLine aLine)
		{
			Implementation.SetBendingLinePoints(aBendingLine?.Implementation, aLine);
		}
		
		/// <summary>
		/// hitX and hitY are integer coordinates handed to the native side with the graphical view,
		/// which every hit lookup in this class takes as its third argument.
		/// </summary>
		public BendingLine GetBendingLineAt(int hitX, int hitY, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
		{
			return GetManagedWrapper<BendingLine>(Implementation.GetBendingLineAt(hitX, hitY, aPCBView_Graphical));
		}
		
		public AnchorPoint GetAnchorPointAt(int hitX, int hitY, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
		{
			return GetManagedWrapper<AnchorPoint>(Implementation.GetAnchorPointAt(hitX, hitY, aPCBView_Graphical));
		}
		
		public BendingLine GetBendingLineByBendingZoneAt(int hitX, int hitY, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
		{
			return GetManagedWrapper<BendingLine>(Implementation.GetBendingLineByBendingZoneAt(hitX, hitY, aPCBView_Graphical));
		}
		
		/// <summary>
		/// GetX, GetY, GetMaxX and GetMaxY each return one int straight from the native side, with
		/// no conversion in the wrapper.
		/// </summary>
		public int GetX()
		{
			return Implementation.GetX();
		}
		
		public int GetY()
		{
			return Implementation.GetY();
		}
		
		public int GetMaxX()
		{
			return Implementation.GetMaxX();
		}
		
		public int GetMaxY()
		{
			return Implementation.GetMaxY();
		}
		
		/// <summary>
		/// Export and import both hand the parameter list on as is; the wrapper does nothing else
		/// with it.
		/// </summary>
		public void Export_ToParameters_General(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Export_ToParameters_General(parameters);
		}
		
		public void Import_FromParameters_General(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Import_FromParameters_General(parameters);
		}
		
		public void Validate()
		{
			Implementation.Validate();
		}
		
		public void Invalidate()
		{
			Implementation.Invalidate();
		}
		
		public void InvalidatePlane(RT_PCB.TV7_LayerWrapper l)
		{
			Implementation.InvalidatePlane(l);
		}
		
		public void RebuildRegion(bool useCutouts, bool useEmbeddedBoardCutouts, RT_PCB.TV7_LayerWrapper routeToolLayer)
		{
			Implementation.RebuildRegion(useCutouts, useEmbeddedBoardCutouts, routeToolLayer);
		}
		
		public void RebuildRegionWithBoardCutoutHoles()
		{
			Implementation.RebuildRegionWithBoardCutoutHoles();
		}
		
		public void CollectBoardRegions()
		{
			Implementation.CollectBoardRegions();
		}
		
		public void CollectBendingLines()
		{
			Implementation.CollectBendingLines();
		}
		
		public void CopyBendingLinesToBoardRegions()
		{
			Implementation.CopyBendingLinesToBoardRegions();
		}
		
		public void AssignLeftRightBoardRegionsForSplitLines()
		{
			Implementation.AssignLeftRightBoardRegionsForSplitLines();
		}
		
		public void RegisterVirtualCutouts()
		{
			Implementation.RegisterVirtualCutouts();
		}
		
		public void UnregisterVirtualCutouts()
		{
			Implementation.UnregisterVirtualCutouts();
		}
		
		/// <summary>
		/// A null PolyRegion becomes a null native argument through the null-conditional.
		/// </summary>
		public void AddVirtualCutout(PolyRegion aRegion)
		{
			Implementation.AddVirtualCutout(aRegion?.Implementation);
		}
		
		public void UpdateRegionLayerStacks()
		{
			Implementation.UpdateRegionLayerStacks();
		}
		
		public void ReorganizeSplitLines()
		{
			Implementation.ReorganizeSplitLines();
		}
		
		public void SwitchToRegularRigidFlex()
		{
			Implementation.SwitchToRegularRigidFlex();
		}
		
		/// <summary>
		/// A null container is forwarded as null rather than raising an exception in the wrapper.
		/// </summary>
		public void RebuildRegionsOnBoard(Container aSourceRegions)
		{
			Implementation.RebuildRegionsOnBoard(aSourceRegions?.Implementation);
		}
		
		public void CopyUserDefinedBoardRegionsToBoard()
		{
			Implementation.CopyUserDefinedBoardRegionsToBoard();
		}
		
		public void CopyUserDefinedBoardRegionsFromBoard()
		{
			Implementation.CopyUserDefinedBoardRegionsFromBoard();
		}
		
		/// <summary>
		/// Virtual, unlike the other hit lookups, so a derived wrapper can replace the hit test;
		/// this version only forwards to the native one.
		/// </summary>
		public virtual xPCBTypes.THitTestResult HitTest(int hitX, int hitY, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
		{
			return Implementation.HitTest(hitX, hitY, aPCBView_Graphical);
		}
		
		public SplitBoardRegionLine GetSplitLineAt(int hitX, int hitY, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
		{
			return GetManagedWrapper<SplitBoardRegionLine>(Implementation.GetSplitLineAt(hitX, hitY, aPCBView_Graphical));
		}
		
		/// <summary>
		/// aUseOldBehavior defaults to false, matching Rebuild; the new native split line is
		/// returned wrapped as SplitBoardRegionLine.
		/// </summary>
		public SplitBoardRegionLine CreateSplitLine(RT_PCB.TCoordLine aTemplateLine, bool aUseOldBehavior = false)
		{
			return GetManagedWrapper<SplitBoardRegionLine>(Implementation.CreateSplitLine(aTemplateLine, aUseOldBehavior));
		}
		
		public void DeleteSplitLine(SplitBoardRegionLine aSplitLine)
		{
			Implementation.DeleteSplitLine(aSplitLine?.Implementation);
		}
		
		public RT_PCB.TCoordLine GetSplitLinePoints(SplitBoardRegionLine aSplitLine)
		{
			return Implementation.GetSplitLinePoints(aSplitLine?.Implementation);
		}
		
		public void SetSplitLinePoints(SplitBoardRegionLine aSplitLine, RT_PCB.TCoordLine aLine)
		{
			Implementation.SetSplitLinePoints(aSplitLine?.Implementation, aLine);
		}
		
		public bool FindAndSelectBendingLine(int hitX, int hitY, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
		{
			return Implementation.FindAndSelectBendingLine(hitX, hitY, aPCBView_Graphical);
		}
		
		public BendingLine FindBendingLine(int hitX, int hitY, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
		{
			return GetManagedWrapper<BendingLine>(Implementation.FindBendingLine(hitX, hitY, aPCBView_Graphical));
		}
		
		public bool SelectBendingLine(BendingLine aBendingLine)
		{
			return Implementation.SelectBendingLine(aBendingLine?.Implementation);
		}
		
		public void FindIntersectedRegions(BendingLine aBendingLine)
		{
			Implementation.FindIntersectedRegions(aBendingLine?.Implementation);
		}
		
		public void AddAffectedRegionsToBendingLine(BendingLine aBendingLine)
		{
			Implementation.AddAffectedRegionsToBendingLine(aBendingLine?.Implementation);
		}
		
		public void DeleteSelectedBendingLine()
		{
			Implementation.DeleteSelectedBendingLine();
		}
		
		public void InvalidateBoardRegions()
		{
			Implementation.InvalidateBoardRegions();
		}
		
		public void AddUserRegion(BoardRegion aRegion)
		{
			Implementation.AddUserRegion(aRegion?.Implementation);
		}
		
		public void RemoveUserRegion(BoardRegion aRegion)
		{
			Implementation.RemoveUserRegion(aRegion?.Implementation);
		}
		
		public void RebuildRegions()
		{
			Implementation.RebuildRegions();
		}
		
		/// <summary>
		/// aRegionToProcess is optional: when omitted or null the native call receives null for it;
		/// the returned native container is wrapped as Container.
		/// </summary>
		public Container BuildClippedBoardRegions(Container aSourceRegions, BoardRegion aRegionToProcess = null)
		{
			return GetManagedWrapper<Container>(Implementation.BuildClippedBoardRegions(aSourceRegions?.Implementation, aRegionToProcess?.Implementation));
		}
		
		/// <summary>
		/// GetBendingLineForRegionCount and GetBendingLineForRegion pair as count and item access
		/// for one board region; the wrapper checks no index range.
		/// </summary>
		public int GetBendingLineForRegionCount(BoardRegion aBoardRegion)
		{
			return Implementation.GetBendingLineForRegionCount(aBoardRegion?.Implementation);
		}
		
		public BendingLine GetBendingLineForRegion(BoardRegion aBoardRegion, int aIndex)
		{
			return GetManagedWrapper<BendingLine>(Implementation.GetBendingLineForRegion(aBoardRegion?.Implementation, aIndex));
		}
		
		public void ResetLocked3D()
		{
			Implementation.ResetLocked3D();
		}
		
		public void Reassign3DLock(bool aUseUndoRedo = false)
		{
			Implementation.Reassign3DLock(aUseUndoRedo);
		}
		
		/// <summary>
		/// A null region is passed on as null together with the lock value.
		/// </summary>
		public void Set3DLock(bool aValue, BoardRegion aBoardRegion)
		{
			Implementation.Set3DLock(aValue, aBoardRegion?.Implementation);
		}
		
		public void CreateUserRegionsIfNeeded()
		{
			Implementation.CreateUserRegionsIfNeeded();
		}
		
		public bool CompitableWithRF10()
		{
			return Implementation.CompitableWithRF10();
		}
		
		public Container GetSplitSegmentsInArea(RT_PCB.TCoordRectWrapper aArea)
		{
			return GetManagedWrapper<Container>(Implementation.GetSplitSegmentsInArea(aArea));
		}
		
		public bool SplitLineIsCompatible(SplitBoardRegionLine aLine)
		{
			return Implementation.SplitLineIsCompatible(aLine?.Implementation);
		}
		
		/// <summary>
		/// Read-only; returns the data-model object from the native side without wrapping it.
		/// </summary>
		public PCBDataModel.Interfaces.BoardOutline.IPCBDM_BoardOutline DMBoardOutline
		{
			get { return GetProperty_DMBoardOutline(); }
		}
		
		public bool DrawSplitLines
		{
			get { return GetProperty_DrawSplitLines(); }
			set { SetProperty_DrawSplitLines(value); }
		}
		
		/// <summary>
		/// The IntPtr values are returned exactly as the native side gives them; the wrapper does
		/// nothing else with them.
		/// </summary>
		public System.IntPtr SplitBoardRegionLines{get { return GetProperty_SplitBoardRegionLines(); }}
		
		public System.IntPtr SplitBoardRegionArcPolylines{get { return GetProperty_SplitBoardRegionArcPolylines(); }}
		
		/// <summary>
		/// Returns this typed as _RegionByLayer, so outline.RegionByLayer[layer] reaches the
		/// explicit indexer below; four indexers here take the same TV7_LayerWrapper key, and C#
		/// cannot overload indexers by return type alone, hence one interface per lookup.
		/// </summary>
		public _RegionByLayer RegionByLayer => this;

		/// <summary>
		/// Explicit implementation keeps this indexer off the class's own members; it is reachable
		/// only through the interface that RegionByLayer returns.
		/// </summary>
		RT_PCB.IPCB_GeometricPolygon _RegionByLayer.this[RT_PCB.TV7_LayerWrapper aLayer]
		{
			get{ return GetProperty_RegionByLayer(aLayer); }
		}
		public _SplitLineByLayer SplitLineByLayer => this;

		SafeListWrappers_intf.ISafeListWrapperSplitLineAddInfo _SplitLineByLayer.this[RT_PCB.TV7_LayerWrapper aLayer]
		{
			get{ return GetProperty_SplitLineByLayer(aLayer); }
		}
		public BendingLine SelectedBendingLine
		{
			get { return GetProperty_SelectedBendingLine(); }
			set { SetProperty_SelectedBendingLine(value); }
		}
		
		public Container BoardCutouts{get { return GetProperty_BoardCutouts(); }}
		
		/// <summary>
		/// ShapeOnLayer and ShapeOnLayerWithHoles take the same layer key and return the same type,
		/// so only the interface used decides which native lookup runs: GetCachedShapeOnLayer or
		/// GetCachedShapeOnLayerWithHoles.
		/// </summary>
		public _ShapeOnLayer ShapeOnLayer => this;

		SafeListWrapperPolyShapeClipResultItem_intf.ISafeListWrapperPolyShapeClipResultItem _ShapeOnLayer.this[RT_PCB.TV7_LayerWrapper aLayer]
		{
			get{ return GetCachedShapeOnLayer(aLayer); }
		}
		public _ShapeOnLayerWithHoles ShapeOnLayerWithHoles => this;

		SafeListWrapperPolyShapeClipResultItem_intf.ISafeListWrapperPolyShapeClipResultItem _ShapeOnLayerWithHoles.this[RT_PCB.TV7_LayerWrapper aLayer]
		{
			get{ return GetCachedShapeOnLayerWithHoles(aLayer); }
		}
		public Container UserDefinedBoardRegions{get { return GetProperty_UserDefinedBoardRegions(); }}
		
		public StringListContainer IntersectedRegions{get { return GetProperty_IntersectedRegions(); }}
		
		public _BendingLines BendingLines => this;

		/// <summary>
		/// The setter passes value?.Implementation, so assigning null hands null to the native
		/// setter for that index.
		/// </summary>
		BendingLine _BendingLines.this[int aIndex]
		{
			get{ return GetProperty_BendingLine(aIndex); }
			set{ SetProperty_BendingLine(aIndex, value); }
		}
		/// <summary>
		/// Has a setter as well as a getter; the count goes to the native side unchanged, and the
		/// wrapper does not check it against BendingLines.
		/// </summary>
		public int BendingLinesCount
		{
			get { return GetProperty_BendingLinesCount(); }
			set { SetProperty_BendingLinesCount(value); }
		}
		
		public BoardRegion CurrentBoardRegion
		{
			get { return GetProperty_CurrentBoardRegion(); }
			set { SetProperty_CurrentBoardRegion(value); }
		}
		
		public bool BoardOutlineVaild
		{
			get { return GetProperty_BoardOutlineVaild(); }
			set { SetProperty_BoardOutlineVaild(value); }
		}

		/// <summary>
		/// Hides the base Implementation with new and narrows it by casting the shared base field
		/// on every read; a field of another type makes the cast throw InvalidCastException, and a
		/// null field makes the property return null.
		/// </summary>
		internal new IBoardOutlineImplementation Implementation
		{
			get
			{				
				// cast base class' attribute to current interface
				return (IBoardOutlineImplementation)base.implementation;
			}
		}
		/// <summary>
		/// Each nested interface declares exactly one indexer, and properties such as BendingLines
		/// return the outline itself typed as one of them.
		/// </summary>
		public interface _BendingLines
		{
			BendingLine this[int aIndex] { get; set; }
		}
		public interface _RegionByLayer
		{
			RT_PCB.IPCB_GeometricPolygon this[RT_PCB.TV7_LayerWrapper aLayer] { get; }
		}
		public interface _ShapeOnLayer
		{
			SafeListWrapperPolyShapeClipResultItem_intf.ISafeListWrapperPolyShapeClipResultItem this[RT_PCB.TV7_LayerWrapper aLayer] { get; }
		}
		public interface _ShapeOnLayerWithHoles
		{
			SafeListWrapperPolyShapeClipResultItem_intf.ISafeListWrapperPolyShapeClipResultItem this[RT_PCB.TV7_LayerWrapper aLayer] { get; }
		}
		public interface _SplitLineByLayer
		{
			SafeListWrappers_intf.ISafeListWrapperSplitLineAddInfo this[RT_PCB.TV7_LayerWrapper aLayer] { get; }
		}
	}
	
}
