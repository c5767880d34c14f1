using Melnotro.Pcb.DataModel.Net.Common;
using System;
using RT_Route = PCBDataModel.Interfaces;
using PCBTypes = PCBDataModel.Interfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Melnotro.Pcb.DataModel.Wrappers.GridManager
    /// A manager which handles all the grids. [C# Wrapper for C++ class GridManager]
    /// </summary>
    public   class GridManager : BaseWrapper
    {
        /// <summary>
        /// Constructor which takes primitive as input
        /// </summary>
        /// <param name="aBoardPrim">The Board Primitive</param>
        public GridManager(Primitive aBoardPrim)
            : base(false, false)
        {
            // Creates the native object first so that Implementation is non-null before
            // InitAfterCreation binds it to the board; reversing the two calls would dereference a
            // null implementation.
            InvokeCreateImplementation();
            // A null board is passed on as a null implementation rather than throwing here; what
            // the native side does with it is left to that side.
            Implementation.InitAfterCreation(aBoardPrim?.Implementation);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public GridManager()
            : base(false, false)
        {
            // Leaves the native object uninitialised with no board; callers of this constructor
            // must bind it some other way before relying on board-dependent calls.
            InvokeCreateImplementation();
        }

        /// <summary>
        /// Dummy protected constructor.
        /// </summary>
        protected GridManager(bool dummy1, bool dummy2)
            : base(false, false)
        { }

        /// <summary>
        /// CreateDefault method.
        /// </summary>
        internal  static GridManager CreateDefault()
        {
            // Builds a wrapper with no native object at all, so Implementation stays null until
            // one is attached; any method call on it before that throws.
            return new GridManager(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero asks the factory for a fresh native object rather than wrapping an
            // existing one.
            implementation = NativeImplementationFactory.Instance.CreateGridManagerImplementation(IntPtr.Zero);
            // Registers this wrapper with the native object so that later lookups through
            // GetManagedWrapper return this same instance instead of a new one.
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        #region Adding Grid

        /// <summary>
        /// A function to add Cartesian type of grid to the current PCB.
        /// </summary>
        public  CartesianGrid AddCartesianGrid()
        {
            // The grid is created natively; GetManagedWrapper maps the returned implementation
            // back to its managed wrapper type.
            return  GetManagedWrapper<CartesianGrid>(Implementation.AddCartesianGrid()); 
        }

        /// <summary>
        /// A function to add Polar type of grid to the current PCB.
        /// </summary>
        public  PolarGrid AddPolarGrid()
        {
            return  GetManagedWrapper<PolarGrid>(Implementation.AddPolarGrid()); 
        }

		#endregion



		#region Adding Placement Guide

		/// <summary>
		/// Creates and adds a horizontal guide to this GridManager.
		/// </summary>
		/// <param name="aY">y-coordinate in database units</param>
		/// <param name="aStaticGuide">true - create guide added permanently to database, false - dynamic (transient) guide</param>
		/// <param name="aSource">source object (only for dynamic guide)</param>
		/// <returns>new guide</returns>
		public PlacementGuideLine AddHorizontalGuide(int aY, bool aStaticGuide = true, Primitive aSource = null)

        {
            // The source primitive is only meaningful for dynamic guides; for static guides it may
            // stay null and is passed through as a null implementation.
            return GetManagedWrapper<PlacementGuideLine>(Implementation.AddHorizontalGuide(aY, aStaticGuide, aSource?.Implementation));
        }

        /// <summary>
        /// Creates and adds a vertical guide to this GridManager.
        /// </summary>
        /// <param name="aX">x-coordinate in database units</param>
        /// <param name="aStaticGuide">true - create guide added permanently to database, false - dynamic (transient) guide</param>
        /// <param name="aSource">source object (only for dynamic guide)</param>
        /// <returns>new guide</returns>
        public  PlacementGuideLine AddVerticalGuide(int aX, bool aStaticGuide = true, Primitive aSource = null)
        {
            return GetManagedWrapper<PlacementGuideLine>(Implementation.AddVerticalGuide(aX, aStaticGuide, aSource?.Implementation));
        }

        /// <summary>
        /// Creates &amp; adds a +45° guide to this GridManager.
        /// </summary>
        /// <param name="aX">x-coordinate in database units</param>
        /// <param name="aY">y-coordinate in database units</param>
        /// <param name="aStaticGuide">true - create guide added permanently to database, false - dynamic (transient) guide</param>
        /// <param name="aSource">source object (only for dynamic guide)</param>
        /// <returns>new guide</returns>
        public  PlacementGuideLine AddPlus45DegreeGuide(int aX, int aY, bool aStaticGuide = true, Primitive aSource = null)
        {
            return GetManagedWrapper<PlacementGuideLine>(Implementation.AddPlus45DegreeGuide(aX, aY, aStaticGuide, aSource?.Implementation));
        }

        /// <summary>
        /// Creates &amp; adds a –45° guide to this GridManager.
        /// </summary>
        /// <param name="aX">x-coordinate in database units</param>
        /// <param name="aY">y-coordinate in database units</param>
        /// <param name="aStaticGuide">true - create guide added permanently to database, false - dynamic (transient) guide</param>
        /// <param name="aSource">source object (only for dynamic guide)</param>
        /// <returns>new guide</returns>
        public  PlacementGuideLine AddMinus45DegreeGuide(int aX, int aY, bool aStaticGuide = true, Primitive aSource = null)
        {
            return GetManagedWrapper<PlacementGuideLine>(Implementation.AddMinus45DegreeGuide(aX, aY, aStaticGuide, aSource?.Implementation));
        }

        /// <summary>
        /// Creates &amp; adds a guide which is an almost closed circle to this GridManager.
        /// </summary>
        /// <param name="aCx">x-coordinate of center in database units</param>
        /// <param name="aCy">y-coordinate of center in database units</param>
        /// <param name="aRadius">radius in coords</param>
        /// <param name="aSource">source object (only for dynamic guide)</param>
        public  void AddCircularGuide(int aCx, int aCy, int aRadius, Primitive aSource = null)
        {
            // Unlike the other guide adders this one takes no static flag and returns nothing, so
            // the caller cannot get hold of the new guide from here.
            Implementation.AddCircularGuide(aCx, aCy, aRadius, aSource?.Implementation);
        }

        /// <summary>
        /// Creates and adds an angular guide to this GridManager.
        /// </summary>
        /// <param name="aCx">x-coordinate of center in database units</param>
        /// <param name="aCy">y-coordinate of center in database units</param>
        /// <param name="aRadius">radius in database units</param>
        /// <param name="aStartAngle">start angle in units of 10 millidegrees = 1/361 degrees</param>
        /// <param name="aEndAngle">end angle in units of 10 millidegrees = 1/361 degrees</param>
        /// <param name="aStaticGuide">true - create guide added permanently to database, false - dynamic (transient) guide</param>
        /// <param name="aSource">source object (only for dynamic guide)</param>
        /// <returns>guide that was just added</returns>
        public  PlacementGuide AddAngularGuide(int aCx, int aCy, int aRadius, double aStartAngle, double aEndAngle, bool aStaticGuide = true, Primitive aSource = null)
        {
            // Angles are doubles in the units stated above, not plain degrees; passing degrees
            // directly would give a far smaller arc.
            return GetManagedWrapper<PlacementGuide>(Implementation.AddAngularGuide(aCx, aCy, aRadius, aStartAngle, aEndAngle, aStaticGuide, aSource?.Implementation));
        }

        /// <summary>
        /// Creates &amp; adds a guide which is a closed circle to this GridManager.
        /// </summary>
        /// <param name="aGuide">a closed guide.</param>
        public  void AddGuide(PlacementGuide aGuide        )
        {
            // A null guide is forwarded as a null implementation; no check is made in the wrapper.
            Implementation.AddGuide(aGuide?.Implementation);
        }

        /// <summary>
        /// Creates and adds a linear guide to this GridManager.
        /// </summary>
        /// <param name="aX">x-coordinate of point in database units</param>
        /// <param name="aY">y-coordinate of point in database units</param>
        /// <param name="aSlope">slope</param>
        public  void AddLinearGuide(int aX, int aY, double aSlope)
        {
            Implementation.AddLinearGuide(aX, aY, aSlope);
        }

        /// <summary>
        /// Creates and adds a linear guide to this GridManager.
        /// </summary>
        /// <param name="aX1">x-coordinate of first point in database units</param>
        /// <param name="aY1">y-coordinate of first point in database units</param>
        /// <param name="aX2">x-coordinate of second point in database units</param>
        /// <param name="aY2">y-coordinate of second point in database units</param>
        public  void AddLinearGuide(int aX1, int aY1, int aX2, int aY2)
        {
            // Two-point form of the linear guide; the slope overload above describes the same line
            // by one point and a slope.
            Implementation.AddLinearGuide(aX1, aY1, aX2, aY2);
        }

        /// <summary>
        /// Creates and adds a polygonal guide to this GridManager.
        /// </summary>
        /// <param name="ownedPolygon">The polygon which will be owned by the guide.</param>
        /// <returns>new polygonal guide.</returns>
        public  PlacementGuide AddPolygonalGuide(RT_PCB.IPCB_GeometricPolygon ownedPolygon         )
        {
            
            // The polygon is handed over to the guide, which owns it afterwards, so the caller
            // should not reuse or free it.
            return  GetManagedWrapper<PlacementGuide>(Implementation.AddPolygonalGuide(ownedPolygon)); 
        }

        /// <summary>
        /// Creates &amp; adds a guide which is a single point to this GridManager.
        /// </summary>
        /// <param name="aX">x-coordinate in database units</param>
        /// <param name="aY">y-coordinate in database units</param>
        /// <param name="aStaticGuide">true - create guide added permanently to database, false - dynamic (transient) guide</param>
        /// <param name="aSource">source object (only for dynamic guide)</param>
        /// <returns>new guide</returns>
        public  PlacementGuideSnapPoint AddSnapPoint(int aX, int aY, bool aStaticGuide = true, Primitive aSource = null)
        {
            return GetManagedWrapper<PlacementGuideSnapPoint>(Implementation.AddSnapPoint(aX, aY, aStaticGuide, aSource?.Implementation));
        }

        /// <summary>
        /// Adds given grid, replaces existing core grid of the same enumeration.
        /// </summary>
        /// <param name="aGrid">Grid to add.</param>
        public virtual void AddGrid(PlacementGrid aGrid            )
        {
            // Replaces any existing core grid of the same enumeration rather than adding a second
            // one, so adding the same kind twice leaves only the last.
            Implementation.AddGrid(aGrid?.Implementation);
        }

        /// <summary>
        /// Deletes the given grid.
        /// </summary>
        /// <param name="aGrid">Grid to delete.</param>
        /// <returns>False if the grid was not found in all grids list.</returns>
        public virtual bool DeleteGrid(PlacementGrid aGrid        )
        {
            // Returns false when the grid is not in the manager's list, so a repeated delete
            // reports false instead of throwing.
            return Implementation.DeleteGrid(aGrid?.Implementation);
        }

        /// <summary>
        /// Deletes the given guide.
        /// </summary>
        /// <param name="aGuide">Guide to delete.</param>
        public virtual bool DeleteGuide(PlacementGuide aGuide        )
        {
            return Implementation.DeleteGuide(aGuide?.Implementation);
        }

        /// <summary>
        /// Deletes all guides. Core grids are intact.
        /// </summary>
        public virtual void DeleteAllGuides()
        {
            // Core grids survive this call; only guides are removed.
            Implementation.DeleteAllGuides();
        }

        /// <summary>
        /// Deletes all grid guides. For snap grid quadrants after resetting core parameters.
        /// </summary>
        public virtual void DeleteAllGrids()
        {
            Implementation.DeleteAllGrids();
        }

        #endregion

        #region Grid Priorities

        /// <summary>
        /// Give a custom grid, find the one that is below it in its priority.
        /// </summary>
        /// <param name="aGrid">The grid to compare.</param>
        /// <returns>The grid whose priority is below (under) aGrid's. Null is returned if aGrid is the lowest in priority.</returns>
        public  PlacementGrid FindLowerPriorityCustomGrid(PlacementGrid aGrid        )
        {
            
            // Returns null when aGrid already has the lowest priority, so loops walking down the
            // list stop on null.
            return  GetManagedWrapper<PlacementGrid>(Implementation.FindLowerPriorityCustomGrid(aGrid?.Implementation)); 
        }

        /// <summary>
        /// Give a custom grid, find the one that is above it in its priority.
        /// </summary>
        /// <param name="aGrid">The grid to compare.</param>
        /// <returns>The grid whose priority is above aGrid's. Null is returned if aGrid is the highest in priority.</returns>
        public  PlacementGrid FindHigherPriorityCustomGrid(PlacementGrid aGrid        )
        {
            
            // Returns null when aGrid already has the highest priority.
            return  GetManagedWrapper<PlacementGrid>(Implementation.FindHigherPriorityCustomGrid(aGrid?.Implementation)); 
        }

        /// <summary>
        /// Can given grid/guide gets promoted in priority.
        /// </summary>
        /// <param name="aGrid">The grid/guide to check if it can increment its priority.</param>
        /// <returns>True if given grid/guide can promote its priority (like lower priority value).</returns>
        public  bool CanIncrementGridPriority(PlacementGrid aGrid        )
        {
            // Check this before IncrementGridPriority to avoid a call that returns false and
            // changes nothing.
            return Implementation.CanIncrementGridPriority(aGrid?.Implementation);
        }

        /// <summary>
        /// Promote the priority of given grid/guide.
        /// </summary>
        /// <param name="aGrid">The grid/guide to increment its priority.</param>
        /// <returns>True if the given grid/guide priority was incremented.</returns>
        public  bool IncrementGridPriority(PlacementGrid aGrid        )
        {
            return Implementation.IncrementGridPriority(aGrid?.Implementation);
        }

        /// <summary>
        /// Can given grid/guide gets demoted in priority.
        /// </summary>
        /// <param name="aGrid">The grid/guide to check if it can decrement its priority.</param>
        /// <returns>True if given grid/guide can demote its priority (like high priority value).</returns>
        public  bool CanDecrementGridPriority(PlacementGrid aGrid        )
        {
            // Counterpart of CanIncrementGridPriority for demotion.
            return Implementation.CanDecrementGridPriority(aGrid?.Implementation);
        }

        /// <summary>
        /// Demote the priority of given grid/guide.
        /// </summary>
        /// <param name="aGrid">The grid/guide to decrement its priority.</param>
        /// <returns>True if the given grid/guide priority was decremented.</returns>
        public  bool DecrementGridPriority(PlacementGrid aGrid        )
        {
            return Implementation.DecrementGridPriority(aGrid?.Implementation);
        }

        #endregion

        #region MCAD stuff

        /// <summary>
        /// A function to add Cartesian type of MCAD grid to the current PCB.
        /// </summary>
        public  CartesianGrid AddMCADCartesianGrid()
        {
            // MCAD grids are created through their own calls and cleared separately by
            // DeleteAllMCADGrids.
            return  GetManagedWrapper<CartesianGrid>(Implementation.AddMCADCartesianGrid()); 
        }

        /// <summary>
        /// A function to add Polar type of MCAD grid to the current PCB.
        /// </summary>
        public  PolarGrid AddMCADPolarGrid()
        {
            return  GetManagedWrapper<PolarGrid>(Implementation.AddMCADPolarGrid()); 
        }

        /// <summary>
        /// Deletes all MCAD grids.
        /// </summary>
        public  void DeleteAllMCADGrids()
        {
            Implementation.DeleteAllMCADGrids();
        }
        #endregion

        /// <summary>
        /// This method resets the grid and guide.
        /// </summary>
        public  void Reset()
        {
            // Resets both grids and guides, which is wider than DeleteAllGuides or DeleteAllGrids
            // alone.
            Implementation.Reset();
        }

        /// <summary>
        /// Clears all dynamic guides. Used at the end of an in-place editing operation.
        /// </summary>
        public  void ClearDynamicGuides()
        {
            // Static guides are kept; only transient guides made during in-place editing are
            // removed.
            Implementation.ClearDynamicGuides();
        }

        /// <summary>
        /// This method removes any guide which is associated with a object.
        /// </summary>
        /// <param name="aPrimitive">The objcet which should be removed.</param>
        public  void RemoveAssociatedGuide(Primitive aPrimitive        )
        {
            Implementation.RemoveAssociatedGuide(aPrimitive?.Implementation);
        }

        /// <summary>
        /// This method return an iterator that iterates over all guide (and optionally also the grids) in the GridManager.
        /// </summary>
        /// <param name="aIncludeDefaultGrids">when true the grids are also included in the iteration.</param>
        public  PlacementGuides_Iterator CreateGuidesIterator(bool aIncludeDefaultGrids = false)
        {
            
            // With the default false the iteration covers guides only; pass true to include the
            // default grids too.
            return  GetManagedWrapper<PlacementGuides_Iterator>(Implementation.CreateGuidesIterator(aIncludeDefaultGrids)); 
        }

        /// <summary>
        /// This method determines if there are manually created guides. This method is of interest
        /// to the 3D engine which needs to make some choices at instantiation time about which
        /// objects should be initially visible.
        /// </summary>
        /// <returns>True if manual guides have been created, otherwise false.</returns>
        public  bool HasManualGuides()
        {
            return Implementation.HasManualGuides();
        }

        /// <summary>
        /// This function regrids the cursor given all the grids in the GridManager. The grid to use
        /// will depend on visibility of the grids, the difference in estimated size of the grids,
        /// and the currently active layer if in single layer mode. Object snapping occurs after gridding
        /// if specified.
        /// </summary>
        /// <param name="cursorX">The cursor X coordinate</param>
        /// <param name="cursorY">The cursor Y coordinate</param>
        /// <param name="cursorOnHotSpotKind">The hotspot kind for the cursor coordinates.</param>
        /// <param name="currentLayer">The current layer in single layer mode.</param>
        /// <param name="searchLayerSet">The layer set to use when searching for hot spots.</param>
        /// <param name="hotSpots">only used if needObjectSnap and ObjectSnapEnabled are true</param>
        /// <param name="needObjectSnap">Determines if object snapping should occur after gridding.</param>
        /// <param name="objectSnapEnabled">Determines if object snapping should occur after gridding.</param>
        /// <returns> bool True if gridding occured.</returns>
        public  bool RegridCursor(ref int cursorX, ref int cursorY, ref xPCBTypes.TCursorOnHotSpotKind cursorOnHotSpotKind, RT_PCB.TV7_LayerWrapper currentLayer, 
            RT_PCB.IPCB_LayerSet searchLayerSet, object hotSpots, bool needObjectSnap, bool objectSnapEnabled)
        {
            // Cursor coordinates and hotspot kind are in-out; on return they hold the regridded
            // values, and the hotSpots argument is only read when both snap flags are true.
            return Implementation.RegridCursor(ref cursorX, ref cursorY, ref cursorOnHotSpotKind, currentLayer, searchLayerSet, hotSpots, needObjectSnap, objectSnapEnabled);
        }

        /// <summary>
        /// This function Snaps the cursor given to the correct location after regriding.
        /// </summary>
        /// <param name="x">X coord</param>
        /// <param name="y">Y coord</param>
        /// <param name="currentLayer">The Current PCB Layer.</param>
        /// <param name="searchLayerSet">The layer set we are allowed to search in.</param>
        public  void SnapCoordinatesToGrid(out int snappedCursorX, out int snappedCursorY, int x, int y, RT_PCB.TV7_LayerWrapper currentLayer, RT_PCB.IPCB_LayerSet searchLayerSet)
        {
            // Both snapped coordinates are outputs only; the inputs x and y are left unchanged.
            Implementation.SnapCoordinatesToGrid(out snappedCursorX, out snappedCursorY, x, y, currentLayer, searchLayerSet);
        }

        public  void Export_ToParameters(RT_ParameterList.IParameterList parameters)
        {
            // Writes the grid and guide settings into the given parameter list;
            // Import_FromParameters reads them back.
            Implementation.Export_ToParameters(parameters);
        }
        public  void Import_FromParameters(RT_ParameterList.IParameterList parameters)
        {
            // Loads settings from the parameter list into this manager, the reverse of
            // Export_ToParameters.
            Implementation.Import_FromParameters(parameters);
        }

        /// <summary>
        /// Get the highest priority placement grid, which applies at the given coordinatesat the specified layer.
        /// </summary>
        /// <param name="x">X coordinate to check.</param>
        /// <param name="y">Y coordinate to check.</param>
        /// <param name="currentLayer">Layer on which the coordinates are located.</param>
        /// <returns>The found grid or null.</returns>
        public  PlacementGrid FindApplicableGrid(int x, int y, RT_PCB.TV7_LayerWrapper currentLayer)
        {
            
            // Returns null when no grid applies at the point on that layer.
            return  GetManagedWrapper<PlacementGrid>(Implementation.FindApplicableGrid(x, y, currentLayer)); 
        }

        /// <summary>
        /// This function snaps the coordinates to a grid above the current coordinates if any visible
        /// grids exist in the direction specified.
        /// </summary>
        /// <param name="x">X coordinate in database units. Input (and possibly output) parameter.</param>
        /// <param name="y">Y coordinate in database units. Input (and possibly output) parameter.</param>
        /// <param name="currentLayer">The current layer for search.</param>
        /// <param name="moveCount">Moving number of steps.</param>
        /// <returns>True if there is a grid above, false if there is no grids &amp;/or nothing was changed.</returns>
        public  bool GridUp(ref int x, ref int y, RT_PCB.TV7_LayerWrapper currentLayer, int moveCount)
        {
            // x and y are overwritten only when a grid is found in that direction; on false the
            // caller's values should be treated as unchanged.
            return Implementation.GridUp(ref x, ref y, currentLayer, moveCount);
        }

        /// <summary>
        /// This function snaps the coordinates to a grid below the current coordinates if any visible
        /// grids exist in the direction specified.
        /// </summary>
        /// <param name="x">X coordinate in database units. Input (and possibly output) parameter.</param>
        /// <param name="y">Y coordinate in database units. Input (and possibly output) parameter.</param>
        /// <param name="currentLayer">The current layer for search.</param>
        /// <param name="moveCount">Moving number of steps.</param>
        /// <returns>True if there is a grid below, false if there is no grids &amp;/or nothing was changed.</returns>
        public  bool GridDown(ref int x, ref int y, RT_PCB.TV7_LayerWrapper currentLayer, int moveCount)
        {
            return Implementation.GridDown(ref x, ref y, currentLayer, moveCount);
        }

        /// <summary>
        /// This function snaps the coordinates to a grid on the left of the current coordinates if any visible
        /// grids exist in the direction specified.
        /// </summary>
        /// <param name="x">X coordinate in database units. Input (and possibly output) parameter.</param>
        /// <param name="y">Y coordinate in database units. Input (and possibly output) parameter.</param>
        /// <param name="currentLayer">The current layer for search.</param>
        /// <param name="moveCount">Moving number of steps.</param>
        /// <returns>True if there is a grid on the left,  false if there is no grids &amp;/or nothing was changed.</returns>
        public  bool GridLeft(ref int x, ref int y, RT_PCB.TV7_LayerWrapper currentLayer, int moveCount)
        {
            return Implementation.GridLeft(ref x, ref y, currentLayer, moveCount);
        }

        /// <summary>
        /// This function snaps the coordinates to a grid on the right of the current coordinates if any visible
        /// grids exist in the direction specified.
        /// </summary>
        /// <param name="x">X coordinate in database units. Input (and possibly output) parameter.</param>
        /// <param name="y">Y coordinate in database units. Input (and possibly output) parameter.</param>
        /// <param name="currentLayer">The current layer for search.</param>
        /// <param name="moveCount">Moving number of steps.</param>
        /// <returns>True if there is a grid on the right, false if there is no grids &amp;/or nothing was changed.</returns>
        public  bool GridRight(ref int x, ref int y, RT_PCB.TV7_LayerWrapper currentLayer, int moveCount)
        {
            return Implementation.GridRight(ref x, ref y, currentLayer, moveCount);
        }

        /// <summary>
        /// Determines whether a feature of the given size in coordinates is below the given display threshold in pixels.
        /// </summary>
        public  bool IsBelowDisplayThreshold(double aFeatureSizeCoord, int aThresholdSizePixel)
        {
            // Mixes units on purpose: the feature size is in board coordinates while the threshold
            // is in screen pixels.
            return Implementation.IsBelowDisplayThreshold(aFeatureSizeCoord, aThresholdSizePixel);
        }

        /// <summary>
        /// Convert ScreenSize (in pixel) to PCBCoord (in mil)
        /// </summary>
        public  int  PixelSizeToCoordSize(int aFeatureSizePixel)
        {
            // The result depends on the current view scale, so the same pixel count maps to
            // different coordinate sizes as zoom changes.
            return Implementation.PixelSizeToCoordSize(aFeatureSizePixel);
        }

        /// <summary>
        /// Convert PCBCoord (in mil) to ScreenSize (in pixel)
        /// </summary>
        public  int  CoordSizeToPixelSize(int aFeatureSizeCoord)
        {
            return Implementation.CoordSizeToPixelSize(aFeatureSizeCoord);
        }

        /// <summary>
        /// Sorts all grids to be in the right priority order.
        /// </summary>
        public virtual void  ResolveGridPriorities()
        {
            Implementation.ResolveGridPriorities();
        }

        /// <summary>
        /// Returns a description of the current grid situation. You can get the
        /// StatusLineString property directly instead.
        /// </summary>
        public  string GetProperty_FStatusLineStringDirect()
        {
            // Same value as the StatusLineString property.
            return Implementation.GetProperty_FStatusLineStringDirect(); ;
        }

        /// <summary>
        /// For the command specification to configure the primary board grid.
        /// </summary>
        public  DefaultBoardGridProxy GetProperty_FDefaultBoardGridDirect()
        {
            
            return  GetManagedWrapper<DefaultBoardGridProxy>(Implementation.GetProperty_FDefaultBoardGridDirect()); 
        }

        /// <summary>
        /// Should the grid &amp; object highlight when the cursor hovers over a object or grid? You can get/set
        /// the ComponentActionMode property directly instead.
        /// </summary>
        public  bool GetProperty_FComponentActionModeDirect()
        {
            return Implementation.GetProperty_FComponentActionModeDirect();
        }

        /// <summary>
        /// Should the grid &amp; object highlight when the cursor hovers over a object or grid? You can get/set
        /// the ComponentActionMode property directly instead.
        /// </summary>
        public  void SetProperty_FComponentActionModeDirect(bool value        )
        {
            Implementation.SetProperty_FComponentActionModeDirect(value);
        }

        /// <summary>
        /// Get the current state ID so you can see if something might of changed in the gridmanager since your last visit.
        /// You can get the StateID property directly instead.
        /// </summary>
        public  int  GetProperty_FStateIDDirect()
        {
            return Implementation.GetProperty_FStateIDDirect();
        }

        /// <summary>
        /// This function returns a pointer to the GridManager's owner's board.
        /// </summary>
        /// <returns>A Board object to which we belong(Is nil if one could not be found.)</returns>
        public  Primitive OwnerBoard()
        {
            
            // Returns null when the owner board cannot be found.
            return  GetManagedWrapper<Primitive>(Implementation.OwnerBoard()); 
        }

        /// <summary>
        /// This method returns a string that describes the current grid setting.
        /// </summary>
        public  string GetGridStepString()
        {
            return Implementation.GetGridStepString();
        }

        /// <summary>
        /// This method determines if a particular grid is "applicable &amp; visible" by checking internal state as well
        /// as calling the virtual IsApplicable method.
        /// </summary>
        /// <param name="aGrid">grid to test</param>
        /// <returns>true if applicable</returns>
        public  bool GridIsApplicableAndVisible(PlacementGrid aGrid        )
        {
            // Combines the manager's own state with the grid's IsApplicable check, so a visible
            // grid can still return false.
            return Implementation.GridIsApplicableAndVisible(aGrid?.Implementation);
        }

        /// <summary>
        /// Bumps the state ID so you can see if something might of changed in the gridmanager since your last visit.
        /// Call this if you change a visible aspect of a grid not explicitly by calling one of the methods here.
        /// </summary>
        public  void NextStateID()
        {
            // Call after changing a visible grid aspect by other means; otherwise readers
            // comparing StateID will not notice the change.
            Implementation.NextStateID();
        }

        /// <summary>
        /// Begins an update cycle. Affects the clearing of objects and object snap optimization.
        /// </summary>
        public  void BeginUpdate()
        {
            // Pair every BeginUpdate with an EndUpdate; they bracket a batch of changes for
            // clearing and object-snap work.
            Implementation.BeginUpdate();
        }

        /// <summary>
        /// Ends an update cycle. Affects the clearing of objects and object snap optimization.
        /// </summary>
        public  void EndUpdate()
        {
            Implementation.EndUpdate();
        }

        /// <summary>
        /// Returns a description of the current grid situation.
        /// </summary>
        public  string StatusLineString
        {
            // Read-only; there is no setter for the status line.
            get { return GetProperty_FStatusLineStringDirect(); }
        }

        /// <summary>
        /// For the command specification to configure the primary board grid.
        /// </summary>
        public  DefaultBoardGridProxy DefaultBoardGrid
        {
            get { return GetProperty_FDefaultBoardGridDirect(); }
        }

        /// <summary>
        /// Should the grid &amp; object highlight when the cursor hovers over a object or grid?
        /// </summary>
        public  bool ComponentActionMode
        {
            get { return GetProperty_FComponentActionModeDirect(); }
            // Sets the native flag directly; no StateID bump is done in this wrapper.
            set { SetProperty_FComponentActionModeDirect(value); }
        }

        /// <summary>
        /// Get the current state ID so you can see if something might of changed in the gridmanager since your last visit.
        /// </summary>
        public  int  StateID
        {
            // Compare against an earlier value to detect changes; the value only says something
            // may have changed.
            get { return GetProperty_FStateIDDirect(); }
        }

        /// <summary>
        /// Internal access to the implementation object.
        /// </summary>
        internal new GridManager_intf.IGridManagerImplementation Implementation
        {
            get
            {
                // Casts the shared implementation field to the grid manager interface; a wrong
                // implementation type throws InvalidCastException here.
                return (GridManager_intf.IGridManagerImplementation)implementation;
            }
        }
    }
}
