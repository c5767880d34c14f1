/*+++Imports+++*/
using Melnotro.Pcb.DataModel.Wrappers;

/*---Imports---*/
namespace Melnotro.Pcb.DataModel.Wrappers
{


/******************************************************************************/
/// <summary>Class PlacementGrid</summary>
/// <remarks>
/// This is the base class of all grid implementation classes (cartesian,
///  polar, ... grids).
/// </remarks>
public class PlacementGrid
   : PlacementGuide
{
  /// <summary>
  /// Public construction runs in two steps. First the chain runs through the protected (bool, bool)
  /// constructor, which does no setup of its own. Then the native object is created and given the
  /// grid-level initial state.
  /// </summary>
  public PlacementGrid()
     : base(false, false)
  {
    // This must run before the Init call on the next line. The Implementation getter only casts
    // the shared implementation field and creates nothing itself.
    InvokeCreateImplementation();
    // Grid-level initialisation with no arguments. The parameterless constructors of
    // CartesianGrid, PolarGrid, MCADCartesianGrid and MCADPolarGrid call this same method rather
    // than their own typed Init.
    Implementation.InitAfterCreation_IPlacementGridImplementation();
  }



/*==============================================================================*/
protected PlacementGrid(bool dummy1, bool dummy2)
     : base(false, false)
{
   /* Inherted class (e.g. CartesianGrid, PolarGrid) */
}

/*+++Method+++*/
internal static PlacementGrid CreateDefault()
{
   // The protected constructor is used here, so this class's code creates no implementation for
   // the returned grid. The two false arguments select that overload and carry no other meaning.
   return new PlacementGrid(false, false);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
{
   // The factory is passed IntPtr.Zero. The result goes into the inherited implementation field,
   // which every Implementation getter in this file casts to its own interface type.
   implementation = NativeImplementationFactory.Instance
      .CreatePlacementGridImplementation(System.IntPtr.Zero);

   // Registers this wrapper on the native object. This pairs with the
   // BaseWrapper.GetManagedWrapper lookups that RealPlacementGuide uses to turn returned native
   // objects back into managed wrappers.
   implementation.SetManagedWrapper(this);
   // Returns the same object just stored in the field, so the caller and the field refer to one
   // instance.
   return implementation;
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected virtual RT_PCB.TUnit GetProperty_DisplayUnit()
{
      // Virtual, so a subclass can change how the unit is read. No value is cached on the managed
      // side, so every property read here and below is one fresh call into Implementation.
      return Implementation.GetProperty_DisplayUnit();
}/*---Method---*/


/*+++Method+++*/
protected virtual void SetProperty_DisplayUnit(RT_PCB.TUnit value)
{
      // The unit value is passed unchanged. The wrapper does no conversion of stored coordinates
      // when the unit changes.
      Implementation.SetProperty_DisplayUnit(value);
}/*---Method---*/


/*+++Method+++*/
protected virtual void SetProperty_Name(System.String value)
{
      // The setter is virtual but GetProperty_Name is not. A subclass can intercept name writes,
      // while reads always go straight to the native object.
      Implementation.SetProperty_Name(value);
}/*---Method---*/


/*+++Method+++*/
protected System.String GetProperty_Name()
{
      // Returns whatever string the implementation gives, including null if it returns one. The
      // wrapper does not substitute a default.
      return Implementation.GetProperty_Name();
}/*---Method---*/


/*+++Method+++*/
protected uint GetProperty_Priority()
{
      // Priority is a uint, so negative values cannot reach the implementation through this
      // wrapper.
      return Implementation.GetProperty_Priority();
}/*---Method---*/


/*+++Method+++*/
protected virtual void SetProperty_Priority(uint value)
{
      // Virtual setter with no range check. Any uint value is forwarded, and ordering between
      // grids by priority happens outside this class.
      Implementation.SetProperty_Priority(value);
}/*---Method---*/


/*+++Method+++*/
protected uint GetProperty_ColorLarge()
{
      // The colour travels as a raw uint in both directions. The wrapper does not split it into
      // channels.
      return Implementation.GetProperty_ColorLarge();
}/*---Method---*/


/*+++Method+++*/
protected virtual void SetProperty_ColorLarge(uint value)
{
      // Virtual, so a subclass can react to colour changes for the large grid lines. The base
      // version only forwards the value.
      Implementation.SetProperty_ColorLarge(value);
}/*---Method---*/


/*+++Method+++*/
protected bool GetProperty_Enabled()
{
      // Neither Enabled accessor is virtual, so subclasses cannot change how this flag is read or
      // written.
      return Implementation.GetProperty_Enabled();
}/*---Method---*/


/*+++Method+++*/
protected void SetProperty_Enabled(bool value)
{
      // Forwarded unchanged. Whether a disabled grid still snaps or paints is decided by the
      // implementation, not here.
      Implementation.SetProperty_Enabled(value);
}/*---Method---*/


/*+++Method+++*/
protected bool GetProperty_ComponentGrid()
{
      // Reads the flag that marks this grid as a component grid. The wrapper keeps no copy of it.
      return Implementation.GetProperty_ComponentGrid();
}/*---Method---*/


/*+++Method+++*/
protected void SetProperty_ComponentGrid(bool value)
{
      Implementation.SetProperty_ComponentGrid(value);
}/*---Method---*/


/*+++Method+++*/
protected bool GetProperty_IsDefault()
{
   // Only a getter exists for IsDefault. Nothing in this class can mark a grid as default, so that
   // state comes from the implementation.
   return Implementation.GetProperty_IsDefault();
}/*---Method---*/



/*==============================================================================*/
/*+++Method+++*/
protected RT_PCB.TCoordPointWrapper GetProperty_Origin()
{
   // Not virtual, unlike SetProperty_Origin further down. Subclasses can override origin writes
   // but not origin reads.
   return Implementation.GetProperty_Origin();
}/*---Method---*/


/*+++Method+++*/
protected void SetProperty_DrawMultiplier(int value)
{
   // Any int is forwarded, including zero or negative values. The wrapper does not validate
   // multipliers.
   Implementation.SetProperty_DrawMultiplier(value);
}/*---Method---*/


/*+++Method+++*/
protected int GetProperty_DrawMultiplier()
{
   return Implementation.GetProperty_DrawMultiplier();
}/*---Method---*/


/*+++Method+++*/
protected void SetProperty_DrawMultiplierLarge(int value)
{
   // Kept as a separate native value from DrawMultiplier. The normal and large grid lines have
   // independent draw settings.
   Implementation.SetProperty_DrawMultiplierLarge(value);
}/*---Method---*/


/*+++Method+++*/
protected int GetProperty_DrawMultiplierLarge()
{
   return Implementation.GetProperty_DrawMultiplierLarge();
}/*---Method---*/


/*+++Method+++*/
protected void SetProperty_DrawMode(RT_PCB.TDrawGridMode value)
{
   // Draw modes use the RT_PCB.TDrawGridMode enumeration and are forwarded without mapping.
   Implementation.SetProperty_DrawMode(value);
}/*---Method---*/


/*+++Method+++*/
protected RT_PCB.TDrawGridMode GetProperty_DrawMode()
{
   return Implementation.GetProperty_DrawMode();
}/*---Method---*/


/*+++Method+++*/
protected void SetProperty_DrawModeLarge(RT_PCB.TDrawGridMode value)
{
   // Large-line counterpart of SetProperty_DrawMode, stored separately by the implementation.
   Implementation.SetProperty_DrawModeLarge(value);
}/*---Method---*/


/*+++Method+++*/
protected RT_PCB.TDrawGridMode GetProperty_DrawModeLarge()
{
   return Implementation.GetProperty_DrawModeLarge();
}/*---Method---*/


/*+++Method+++*/
protected void SetProperty_ShowOrigin(bool value)
{
   // Called by the ShowOrigin property declared with new further down. Only code that sees this
   // object as a PlacementGrid reaches it.
   Implementation.SetProperty_ShowOrigin(value);
}/*---Method---*/


/*+++Method+++*/
protected bool GetProperty_ShowOrigin()
{
   return Implementation.GetProperty_ShowOrigin();
}/*---Method---*/


/*+++Method+++*/
protected RT_PCB.TCoordRectWrapper GetProperty_ClipWindow()
{
   // The ClipWindow getter reads through this method, while its setter goes through SetClipWindow
   // rather than a SetProperty_ method.
   return Implementation.GetProperty_ClipWindow();
}/*---Method---*/


/*+++Method+++*/
protected void SetClipWindow(RT_PCB.TCoordRectWrapper aClipRect)
{
   // Named without the SetProperty_ prefix but serves as the ClipWindow setter. The rectangle is
   // passed straight to the implementation.
   Implementation.SetClipWindow(aClipRect);
}/*---Method---*/
/*==============================================================================*/
/*+++Method+++*/
protected virtual void SetProperty_Origin(RT_PCB.TCoordPointWrapper value)
{
      // Virtual, and the Origin property setter calls it. Overriding this method also covers
      // assignments made through the property.
      Implementation.SetProperty_Origin(value);
}/*---Method---*/



/*+++Method+++*/
public System.UInt32 GetSecondaryColor()
{
   // Public query that returns the secondary colour as a UInt32 straight from the implementation.
   return Implementation.GetSecondaryColor();
}/*---Method---*/


/*+++Method+++*/
public bool ShouldBePainted()
{
   // Asks the implementation whether the grid should be drawn. This wrapper combines no flags such
   // as Enabled itself.
   return Implementation.ShouldBePainted();
}/*---Method---*/


/*+++Method+++*/
public virtual void Snap(
      out int snappedX
    , out int snappedY
    , int x
    , int y
    , bool checkInsideGrid = true)
{
   // Both out values are assigned by the implementation call before this method returns.
   // checkInsideGrid defaults to true and is forwarded as given, so callers can snap points that
   // lie outside the grid by passing false.
   Implementation.Snap(
      out snappedX,
      out snappedY,
      x,
      y,
      checkInsideGrid);
}/*---Method---*/


/*+++Method+++*/
public virtual bool InsideGrid(int x, int y)
{
   // Virtual, so subclasses can replace the inside test. The base version asks the implementation
   // with the raw integer coordinates.
   return Implementation.InsideGrid(x, y);
}/*---Method---*/


/*+++Method+++*/
public virtual RT_PCB.TCoordRectWrapper Bounds()
{
   // Returns the grid's bounding rectangle as computed by the implementation. TrimBounds may
   // change the result.
   return Implementation.Bounds();
}/*---Method---*/


/*+++Method+++*/
public virtual System.String MinorDetailsAsString()
{
   // Returns a text description from the implementation. Its format is defined there, not in this
   // wrapper.
   return Implementation.MinorDetailsAsString();
}/*---Method---*/


/*+++Method+++*/
public virtual System.String GetStepDetailsAsString()
{
    // Companion to MinorDetailsAsString that returns the step description. It is likewise
    // formatted by the implementation.
    return Implementation.GetStepDetailsAsString();
}/*---Method---*/


/*+++Method+++*/
public virtual bool GridDec(
      out int snappedX  
    , out int snappedY
    , int x
    , int y
    , bool decrX
    , bool decrY)
{
   // decrX and decrY choose which axes move one step down from (x, y). The bool result and both
   // out coordinates are passed back unchanged from the implementation.
   return Implementation.GridDec(
      out snappedX,
      out snappedY,
      x,
      y,
      decrX,
      decrY);
}/*---Method---*/


/*+++Method+++*/
public virtual bool GridInc(
      out int snappedX  
    , out int snappedY
    , int x
    , int y
    , bool incrX
    , bool incrY)
{
    // Mirror of GridDec. incrX and incrY choose the axes that move one step up, and the result
    // comes from the implementation unchanged.
    return Implementation.GridInc(
      out snappedX,
      out snappedY,
      x,
      y,
      incrX,
      incrY);
}/*---Method---*/


/*+++Method+++*/
public virtual void TrimBounds()
{
   // Changes the grid's bounds in the implementation and returns nothing, so callers re-read
   // Bounds afterwards.
   Implementation.TrimBounds();
}/*---Method---*/


/*+++Method+++*/
public virtual void AddCellEdgesAroundPointAsGuides(int x, int y, Container out_GuideList)
{
    // A null container turns into null through the ?. operator, so the wrapper itself does not
    // throw on null. A non-null container hands over its Implementation, so the guides are added
    // to the native list behind it.
    Implementation.AddCellEdgesAroundPointAsGuides(x, y, out_GuideList?.Implementation);
}/*---Method---*/


/*+++Method+++*/
public virtual RT_PCB.TCoordRectWrapper GetGridCellBoundingRectangle(int x, int y)
{
    // Returns the rectangle of the grid cell that contains or surrounds (x, y), as the
    // implementation determines it.
    return Implementation.GetGridCellBoundingRectangle(x, y);
}/*---Method---*/


#region Implementation stuff(Properties)
/*+++Properties+++*/
	public System.String Name
	{
		// Each property in this region only forwards to its GetProperty_ or SetProperty_ pair, so
		// overriding a virtual setter changes the property's behaviour too.
		get
		{
			return GetProperty_Name();
		}
		set
		{
			SetProperty_Name(value);
		}
	}

	/// <summary>
	/// Priority is stored in the implementation, and reads always return the current native value.
	/// </summary>
	public uint Priority
	{
		get
		{
			return GetProperty_Priority();
		}
		set
		{
			SetProperty_Priority(value);
		}
	}


	/// <summary>
	/// DrawMode and DrawModeLarge are independent, so changing one leaves the other unchanged.
	/// </summary>
	public RT_PCB.TDrawGridMode DrawMode
	{
		get
		{
			return GetProperty_DrawMode();
		}
		set
		{
			SetProperty_DrawMode(value);
		}
	}

	public RT_PCB.TDrawGridMode DrawModeLarge
	{
		get
		{
			return GetProperty_DrawModeLarge();
		}
		set
		{
			SetProperty_DrawModeLarge(value);
		}
	}

	/// <summary>
	/// Int property with no validation on the managed side.
	/// </summary>
	public int DrawMultiplier
	{
		get
		{
			return GetProperty_DrawMultiplier();
		}
		set
		{
			SetProperty_DrawMultiplier(value);
		}
	}

	public int DrawMultiplierLarge
	{
		get
		{
			return GetProperty_DrawMultiplierLarge();
		}
		set
		{
			SetProperty_DrawMultiplierLarge(value);
		}
	}

	/// <summary>
	/// Raw uint colour passed through both accessors.
	/// </summary>
	public uint ColorLarge
	{
		get
		{
			return GetProperty_ColorLarge();
		}
		set
		{
			SetProperty_ColorLarge(value);
		}
	}

	/// <summary>
	/// Non-virtual path in both directions, unlike Priority or ColorLarge.
	/// </summary>
	public bool Enabled
	{
		get
		{
			return GetProperty_Enabled();
		}
		set
		{
			SetProperty_Enabled(value);
		}
	}

	public bool ComponentGrid
	{
		get
		{
			return GetProperty_ComponentGrid();
		}
		set
		{
			SetProperty_ComponentGrid(value);
		}
	}

	/// <summary>
	/// Read-only. Assigning IsDefault does not compile, because no setter exists anywhere in this
	/// class.
	/// </summary>
	public bool IsDefault
	{
		get
		{
			return GetProperty_IsDefault();
		}
	}


	public RT_PCB.TUnit DisplayUnit
	{
		get
		{
			return GetProperty_DisplayUnit();
		}
		set
		{
			SetProperty_DisplayUnit(value);
		}
	}

	/// <summary>
	/// The setter routes to SetClipWindow, not to a SetProperty_ method.
	/// </summary>
	public RT_PCB.TCoordRectWrapper ClipWindow
	{
		get
		{
			return GetProperty_ClipWindow();
		}
		set
		{
			SetClipWindow(value);
		}
	}

	/// <summary>
	/// Writes go through the virtual SetProperty_Origin; reads go through the non-virtual getter.
	/// </summary>
	public RT_PCB.TCoordPointWrapper Origin
	{
		get
		{
			return GetProperty_Origin();
		}
		set
		{
			SetProperty_Origin(value);
		}
	}

	/// <summary>
	/// Declared with new, so it hides an inherited ShowOrigin member. A call made through a
	/// PlacementGuide-typed reference reaches the hidden member instead of these accessors.
	/// </summary>
	public new bool ShowOrigin
	{
		get
		{
			return GetProperty_ShowOrigin();
		}
		set
		{
			SetProperty_ShowOrigin(value);
		}
	}
/*
---Properties---*/
	#endregion

#region Interface (Gridsngudes_intf::IPlacementGridsImplementation)
internal new GridsNGuides_intf.IPlacementGridImplementation  Implementation
{ 
   // Casts the shared field to the grid interface. The explicit cast throws InvalidCastException
   // if the field holds an object of another type, and a null field yields null, so any later call
   // then fails.
   get
   {
      return (GridsNGuides_intf.IPlacementGridImplementation)implementation;
   }
}
#endregion
/*---Methods---*/
} /*End class*/
/******************************************************************************/


/******************************************************************************/
/// <summary>Class CartesianGrid</summary>
/// <remarks>
/// This class represents a placement grid that follows a cartesian coordinate
/// system (i.e. square or rectangular grid cells).
/// </remarks>
public class CartesianGrid
   : PlacementGrid
   , CartesianGrid._QuadRects
   , CartesianGrid._ValidQuadrant
{
  /// <summary>
  /// Rotation defaults to 0, and only quadrant 1 is valid by default. For example, new
  /// CartesianGrid(origin, 10, 20, 5, 5) gives rotation 0 with quadrants 2, 3 and 4 all off.
  /// </summary>
  public CartesianGrid(
      RT_PCB.TCoordPointWrapper aOrigin
    , double aStepX
    , double aStepY
    , int aQuadrantSizeX
    , int aQuadrantSizeY
    , double aRotation = 0
    , bool aValidQuadrant1 = true
    , bool aValidQuadrant2 = false
    , bool aValidQuadrant3 = false
    , bool aValidQuadrant4 = false)
     : base(false, false)
  {
    // Same order rule as the base constructor: the native object must exist before the typed Init
    // call below uses Implementation.
    InvokeCreateImplementation();
    // Uses the Cartesian Init variant, which takes the full parameter list, instead of the
    // argument-less grid-level Init.
    Implementation.InitAfterCreation_ICartesianGridImplementation(
      aOrigin,
      aStepX,
      aStepY,
      aQuadrantSizeX,
      aQuadrantSizeY,
      aRotation,
      aValidQuadrant1,
      aValidQuadrant2,
      aValidQuadrant3,
      aValidQuadrant4);
  }


  /// <summary>
  /// With no arguments, only the grid-level Init runs. Steps, quadrant sizes and valid quadrants
  /// are then whatever the implementation starts with.
  /// </summary>
  public CartesianGrid()
     : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IPlacementGridImplementation();
  }



/*==============================================================================*/
protected CartesianGrid(bool dummy1, bool dummy2)
     : base(false, false)
{
   /* Inherted class (e.g. DefaultBoardGridProxy) */
}

/*+++Method+++*/
internal new static CartesianGrid CreateDefault()
{
   // Declared new static, so it hides PlacementGrid.CreateDefault. The class name used at the call
   // site decides which wrapper type is returned.
   return new CartesianGrid(false, false);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
{
   // Same creation pattern as PlacementGrid, but it asks the factory for the Cartesian
   // implementation so the cast in Implementation succeeds.
   implementation = NativeImplementationFactory.Instance
      .CreateCartesianGridImplementation(System.IntPtr.Zero);

   implementation.SetManagedWrapper(this);
   return implementation;
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
private System.Boolean GetProperty_ValidQuadrant(uint quadrantIdx_1Based)
{
      // The quadrant index is forwarded unchanged with no range check. Handling of 0 or values
      // above 4 is up to the implementation.
      return Implementation.GetProperty_ValidQuadrant(quadrantIdx_1Based);
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_ValidQuadrant(uint quadrantIdx_1Based, System.Boolean value)
{
      Implementation.SetProperty_ValidQuadrant(quadrantIdx_1Based, value);
}/*---Method---*/


/*+++Method+++*/
private double GetProperty_GridStepX()
{
      // Steps are doubles while quadrant sizes are ints. These values travel through the wrapper
      // without conversion.
      return Implementation.GetProperty_GridStepX();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_GridStepX(double value)
{
      Implementation.SetProperty_GridStepX(value);
}/*---Method---*/


/*+++Method+++*/
private double GetProperty_GridStepY()
{
      return Implementation.GetProperty_GridStepY();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_GridStepY(double value)
{
      Implementation.SetProperty_GridStepY(value);
}/*---Method---*/


/*+++Method+++*/
private int GetProperty_QuadrantSizeX()
{
   // Quadrant sizes are ints, forwarded as given, including zero or negative values.
   return Implementation.GetProperty_QuadrantSizeX();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_QuadrantSizeX(int value)
{
   Implementation.SetProperty_QuadrantSizeX(value);
}/*---Method---*/


/*+++Method+++*/
private int GetProperty_QuadrantSizeY()
{
   return Implementation.GetProperty_QuadrantSizeY();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_QuadrantSizeY(int value)
{
   Implementation.SetProperty_QuadrantSizeY(value);
}/*---Method---*/


/*+++Method+++*/
private double GetProperty_Rotation()
{
   // Rotation is a double passed unchanged. The wrapper does not normalise the angle.
   return Implementation.GetProperty_Rotation();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_Rotation(double value)
{
   Implementation.SetProperty_Rotation(value);
}/*---Method---*/


/*+++Method+++*/
private RT_PCB.TCoordRectWrapper GetProperty_QuadRect(int aIndex)
{
   // The quad-rectangle index is an int passed as is. It has no 1-based naming, unlike the
   // quadrant flags.
   return Implementation.GetProperty_QuadRect(aIndex);
}/*---Method---*/



/*==============================================================================*/
/*+++Method+++*/
public virtual RT_PCB.TCoordRectWrapper GetDrawableQuadRectangle(
      RT_PCB.TCoordRectWrapper aQuadRect
    , RT_PCB.TCoordRectWrapper anAxisAlignedClipRect
    , int aGridStepMulitplier)
{
   // All three arguments are forwarded together, and the resulting rectangle comes from the
   // implementation.
   return Implementation.GetDrawableQuadRectangle(
      aQuadRect,
      anAxisAlignedClipRect,
      aGridStepMulitplier);
}/*---Method---*/


/*+++Method+++*/
public void SetGrid(
      RT_PCB.TCoordPointWrapper aOrigin
    , double aStepX
    , double aStepY
    , int aQuadrantSizeX
    , int aQuadrantSizeY
    , double aRotation = 0
    , bool aValidQuadrant1 = true
    , bool aValidQuadrant2 = false
    , bool aValidQuadrant3 = false
    , bool aValidQuadrant4 = false)
{
   // Takes the same parameters and defaults as the constructor. Omitted arguments are sent as
   // rotation 0, quadrant 1 true and quadrants 2 to 4 false, rather than keeping the current
   // settings.
   Implementation.SetGrid(
      aOrigin,
      aStepX,
      aStepY,
      aQuadrantSizeX,
      aQuadrantSizeY,
      aRotation,
      aValidQuadrant1,
      aValidQuadrant2,
      aValidQuadrant3,
      aValidQuadrant4);
}/*---Method---*/
/*==============================================================================*/


#region Implementation stuff(Properties)
/*+++Properties+++*/
	public double GridStepX
	{
		// Double step sizes, read and written through the private accessor pair.
		get
		{
			return GetProperty_GridStepX();
		}
		set
		{
			SetProperty_GridStepX(value);
		}
	}

	public double GridStepY
	{
		get
		{
			return GetProperty_GridStepY();
		}
		set
		{
			SetProperty_GridStepY(value);
		}
	}

	/// <summary>
	/// Quadrant size properties are ints, unlike the double step properties.
	/// </summary>
	public int QuadrantSizeX
	{
		get
		{
			return GetProperty_QuadrantSizeX();
		}
		set
		{
			SetProperty_QuadrantSizeX(value);
		}
	}

	public int QuadrantSizeY
	{
		get
		{
			return GetProperty_QuadrantSizeY();
		}
		set
		{
			SetProperty_QuadrantSizeY(value);
		}
	}

	/// <summary>
	/// Rotation is exposed directly, while SetGrid also sends a rotation on every call.
	/// </summary>
	public double Rotation
	{
		get
		{
			return GetProperty_Rotation();
		}
		set
		{
			SetProperty_Rotation(value);
		}
	}

    /// <summary>
    /// This nested interface exists so that QuadRects can offer a read-only indexer. The class
    /// implements the interface itself.
    /// </summary>
    public interface _QuadRects {
	RT_PCB.TCoordRectWrapper this [ System.Int32 aIndex ] { get; }
};

	/// <summary>
	/// Returns this, typed as the interface, and allocates no new object. grid.QuadRects[i] ends up
	/// in GetProperty_QuadRect(i).
	/// </summary>
	public _QuadRects QuadRects
	{
		get
		{
            return this;
		}
	}
        /// <summary>
        /// Explicit interface implementation keeps this indexer off CartesianGrid's own public
        /// surface. It can only be reached through QuadRects or a cast.
        /// </summary>
        RT_PCB.TCoordRectWrapper _QuadRects.this [ System.Int32 aIndex ]
			{
			get
			 {
                 return GetProperty_QuadRect(aIndex);
			 }
			}

    /// <summary>
    /// Read-write counterpart for quadrant flags, with an indexer keyed by a uint index.
    /// </summary>
    public interface _ValidQuadrant {
	System.Boolean this [ uint quadrantIdx_1Based ] { get; set; }
};

	/// <summary>
	/// Also returns this, so ValidQuadrant and QuadRects are the same object viewed through
	/// different interfaces.
	/// </summary>
	public _ValidQuadrant ValidQuadrant
	{
		get
		{
            return this;
		}
	}
        /// <summary>
        /// For example, grid.ValidQuadrant[2] = true becomes SetProperty_ValidQuadrant(2, true),
        /// and the index is not adjusted on the way.
        /// </summary>
        System.Boolean _ValidQuadrant.this [ uint quadrantIdx_1Based ]
			{
			get
			 {
                 return GetProperty_ValidQuadrant(quadrantIdx_1Based);
			 }
			set
			 {
                 SetProperty_ValidQuadrant(quadrantIdx_1Based, value);
			 }
			}

/*
---Properties---*/
	#endregion

#region Interface (Gridsngudes_intf::ICartesianGridImplementation)
internal new GridsNGuides_intf.ICartesianGridImplementation  Implementation
{ 
   get
   {
      // Casts to the Cartesian interface. Methods such as SetGrid and GetDrawableQuadRectangle
      // need this narrower type.
      return (GridsNGuides_intf.ICartesianGridImplementation)implementation;
   }
}
#endregion
/*---Methods---*/
} /*End class*/
/******************************************************************************/


/******************************************************************************/
/// <summary>Class DefaultBoardGridProxy</summary>
/// <remarks>
/// DefaultBoardGridProxy
/// 
/// 
/// Represents the bord's default grid by propagating its functions to the default grid.
/// </remarks>
public class DefaultBoardGridProxy
   : CartesianGrid
{
  /// <summary>
  /// The board primitive is optional. A null argument reaches the Init call as null through the ?.
  /// operator instead of throwing here.
  /// </summary>
  public DefaultBoardGridProxy(
      Melnotro.Pcb.DataModel.Wrappers.Primitive aBoardPrim = null)
     : base(false, false)
  {
    // Creates the proxy's implementation before its typed Init, following the same order rule as
    // the other constructors.
    InvokeCreateImplementation();
    // Passes the primitive's Implementation rather than the managed wrapper, so the native side
    // only ever sees native objects.
    Implementation.InitAfterCreation_IDefaultBoardGridProxyImplementation(
      aBoardPrim?.Implementation);
  }


  /// <summary>
  /// A second constructor that initialises the proxy like a plain Cartesian grid, with the same
  /// defaults of rotation 0 and only quadrant 1 valid.
  /// </summary>
  public DefaultBoardGridProxy(
      RT_PCB.TCoordPointWrapper aOrigin
    , double aStepX
    , double aStepY
    , int aQuadrantSizeX
    , int aQuadrantSizeY
    , double aRotation = 0
    , bool aValidQuadrant1 = true
    , bool aValidQuadrant2 = false
    , bool aValidQuadrant3 = false
    , bool aValidQuadrant4 = false)
     : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_ICartesianGridImplementation(
      aOrigin,
      aStepX,
      aStepY,
      aQuadrantSizeX,
      aQuadrantSizeY,
      aRotation,
      aValidQuadrant1,
      aValidQuadrant2,
      aValidQuadrant3,
      aValidQuadrant4);
  }



/*==============================================================================*/
protected DefaultBoardGridProxy(bool dummy1, bool dummy2)
     : base(false, false)
{
}

/*+++Method+++*/
internal new static DefaultBoardGridProxy CreateDefault()
{
   // Hides CartesianGrid.CreateDefault and returns a proxy built through the protected
   // constructor.
   return new DefaultBoardGridProxy(false, false);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
{
   // Asks the factory for the board-grid proxy implementation and stores it in the shared field.
   implementation = NativeImplementationFactory.Instance
      .CreateDefaultBoardGridProxyImplementation(System.IntPtr.Zero);

   implementation.SetManagedWrapper(this);
   return implementation;
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
public System.Boolean RecognizeParameters(
      RT_ParameterList.IParameterList parameters
    ,System.String prefix = "")
{
   // Both arguments are forwarded unchanged. The returned bool is the implementation's answer on
   // whether the parameters were recognised.
   return Implementation.RecognizeParameters(
            parameters
    ,prefix);
}/*---Method---*/


/*==============================================================================*/



#region Implementation stuff(Properties)
/*+++Properties+++*/
/*
---Properties---*/
	#endregion

#region Interface (Gridsngudes_intf::IDefaultBoardGridProxyImplementation)
internal new GridsNGuides_intf.IDefaultBoardGridProxyImplementation  Implementation
{ 
   get
   {
      // Casts to the proxy interface, which RecognizeParameters and the primitive-taking Init
      // require.
      return (GridsNGuides_intf.IDefaultBoardGridProxyImplementation)implementation;
   }
}
#endregion
/*---Methods---*/
} /*End class*/
/******************************************************************************/


/******************************************************************************/
/// <summary>Class PolarGrid</summary>
/// <remarks>
/// This class implements a grid that hold a polar coordinate system; i.e.
/// trapezoid grid cells.
/// </remarks>
public class PolarGrid
   : PlacementGrid
{
  /// <summary>
  /// Seven values describe the polar grid. The wrapper does no checks such as MinRadius below
  /// MaxRadius or StartAngle before EndAngle.
  /// </summary>
  public PolarGrid(
      RT_PCB.TCoordPointWrapper aOrigin
    , double aAngularStep
    , double aRadialStep
    , double aMinRadius
    , double aMaxRadius
    , double aStartAngle
    , double aEndAngle)
     : base(false, false)
  {
    // The implementation is created before the polar Init call, as in every constructor in this
    // file.
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IPolarGridImplementation(
      aOrigin,
      aAngularStep,
      aRadialStep,
      aMinRadius,
      aMaxRadius,
      aStartAngle,
      aEndAngle);
  }


  public PolarGrid()
     : base(false, false)
  {
    InvokeCreateImplementation();
    // The parameterless form uses only grid-level Init, so the radii, angles and steps keep their
    // implementation defaults.
    Implementation.InitAfterCreation_IPlacementGridImplementation();
  }



/*==============================================================================*/
protected PolarGrid(bool dummy1, bool dummy2)
     : base(false, false)
{
   /* Inherted class (e.g. MCADPolarGrid) */
}

/*+++Method+++*/
internal new static PolarGrid CreateDefault()
{
   // Hides PlacementGrid.CreateDefault and returns a PolarGrid built through the protected
   // constructor.
   return new PolarGrid(false, false);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
{
   // Requests the polar implementation so that the IPolarGridImplementation cast in Implementation
   // holds.
   implementation = NativeImplementationFactory.Instance
      .CreatePolarGridImplementation(System.IntPtr.Zero);

   implementation.SetManagedWrapper(this);
   return implementation;
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
private void SetProperty_MaxRadius(double value)
{
      // Radius and angle accessors are private and only reachable through the properties below.
      Implementation.SetProperty_MaxRadius(value);
}/*---Method---*/


/*+++Method+++*/
private double GetProperty_MaxRadius()
{
      return Implementation.GetProperty_MaxRadius();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_RadialStep(double value)
{
      Implementation.SetProperty_RadialStep(value);
}/*---Method---*/


/*+++Method+++*/
private double GetProperty_RadialStep()
{
      return Implementation.GetProperty_RadialStep();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_EndAngle(double value)
{
      Implementation.SetProperty_EndAngle(value);
}/*---Method---*/


/*+++Method+++*/
private double GetProperty_EndAngle()
{
      return Implementation.GetProperty_EndAngle();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_StartAngle(double value)
{
      Implementation.SetProperty_StartAngle(value);
}/*---Method---*/


/*+++Method+++*/
private double GetProperty_StartAngle()
{
      return Implementation.GetProperty_StartAngle();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_AngularStep(double value)
{
      Implementation.SetProperty_AngularStep(value);
}/*---Method---*/


/*+++Method+++*/
private double GetProperty_AngularStep()
{
      return Implementation.GetProperty_AngularStep();
}/*---Method---*/


/*+++Method+++*/
private double GetProperty_MinRadius()
{
      return Implementation.GetProperty_MinRadius();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_MinRadius(double value)
{
      Implementation.SetProperty_MinRadius(value);
}/*---Method---*/


/*+++Method+++*/
public double CoordToAngle(int x, int y)
{
   // The angle comes back as a double, computed by the implementation from integer coordinates.
   return Implementation.CoordToAngle(x, y);
}/*---Method---*/


/*+++Method+++*/
public int CoordToRadius(int x, int y)
{
   // The radius comes back as an int, unlike the double MinRadius and MaxRadius properties.
   return Implementation.CoordToRadius(x, y);
}/*---Method---*/


/*+++Method+++*/
public void AngleRadiusToCoord(
   double angle
 , int radius 
 , out int outX
 , out int outY)
{
   // The reverse of CoordToAngle and CoordToRadius. Both out coordinates are ints assigned by the
   // implementation.
   Implementation.AngleRadiusToCoord(angle, radius, out outX, out outY);
}/*---Method---*/


/*---Methods---*//*==============================================================================*/


#region Implementation stuff(Properties)
/*+++Properties+++*/
	public double AngularStep
	{
		// Each polar property forwards to its private accessor pair, with no cross-checks between
		// related values.
		get
		{
			return GetProperty_AngularStep();
		}
		set
		{
			SetProperty_AngularStep(value);
		}
	}

	public double RadialStep
	{
		get
		{
			return GetProperty_RadialStep();
		}
		set
		{
			SetProperty_RadialStep(value);
		}
	}

	public double MaxRadius
	{
		get
		{
			return GetProperty_MaxRadius();
		}
		set
		{
			SetProperty_MaxRadius(value);
		}
	}

	/// <summary>
	/// Setting MinRadius alone does not compare it with MaxRadius in this wrapper.
	/// </summary>
	public double MinRadius
	{
		get
		{
			return GetProperty_MinRadius();
		}
		set
		{
			SetProperty_MinRadius(value);
		}
	}

	public double StartAngle
	{
		get
		{
			return GetProperty_StartAngle();
		}
		set
		{
			SetProperty_StartAngle(value);
		}
	}

	public double EndAngle
	{
		get
		{
			return GetProperty_EndAngle();
		}
		set
		{
			SetProperty_EndAngle(value);
		}
	}

/*
---Properties---*/
	#endregion

#region Interface (Gridsngudes_intf::IPolarGridImplementation)
internal new GridsNGuides_intf.IPolarGridImplementation  Implementation
{ 
   get
   {
      // Casts to the polar interface, which the coordinate conversion methods need.
      return (GridsNGuides_intf.IPolarGridImplementation)implementation;
   }
}
#endregion
/*---Methods---*/
} /*End class*/
/******************************************************************************/


/******************************************************************************/
/// <summary>Class MCADCartesianGrid</summary>
/// <remarks>
/// MCADCartesian Grid
/// 
/// 
/// Represents the placement grid in MCAD.
/// </remarks>
public class MCADCartesianGrid
   : CartesianGrid
{
  /// <summary>
  /// Takes the same parameters and defaults as CartesianGrid, but the object is created through the
  /// MCADCartesianGrid factory call.
  /// </summary>
  public MCADCartesianGrid(
      RT_PCB.TCoordPointWrapper aOrigin
    , double aStepX
    , double aStepY
    , int aQuadrantSizeX
    , int aQuadrantSizeY
    , double aRotation = 0
    , bool aValidQuadrant1 = true
    , bool aValidQuadrant2 = false
    , bool aValidQuadrant3 = false
    , bool aValidQuadrant4 = false)
     : base(false, false)
  {
    // The implementation must exist before the Cartesian Init call uses Implementation.
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_ICartesianGridImplementation(
      aOrigin,
      aStepX,
      aStepY,
      aQuadrantSizeX,
      aQuadrantSizeY,
      aRotation,
      aValidQuadrant1,
      aValidQuadrant2,
      aValidQuadrant3,
      aValidQuadrant4);
  }


  public MCADCartesianGrid()
     : base(false, false)
  {
    InvokeCreateImplementation();
    // Grid-level Init only, as in the other parameterless grid constructors.
    Implementation.InitAfterCreation_IPlacementGridImplementation();
  }



/*==============================================================================*/
protected MCADCartesianGrid(bool dummy1, bool dummy2)
     : base(false, false)
{
   /* Inherted class */
}

/*+++Method+++*/
internal new static MCADCartesianGrid CreateDefault()
{
   // Hides CartesianGrid.CreateDefault for this type.
   return new MCADCartesianGrid(false, false);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
{
   // Requests the MCADCartesianGrid implementation. The object still has to satisfy the Cartesian
   // interface for the inherited members to work.
   implementation = NativeImplementationFactory.Instance
      .CreateMCADCartesianGridImplementation(System.IntPtr.Zero);

   implementation.SetManagedWrapper(this);
   return implementation;
}/*---Method---*/


/*==============================================================================*/



#region Implementation stuff(Properties)
/*+++Properties+++*/
/*
---Properties---*/
	#endregion

#region Interface (Gridsngudes_intf::IMCADCartesianGridImplementation)
internal new GridsNGuides_intf.IMCADCartesianGridImplementation  Implementation
{ 
   get
   {
      // Casts to the MCADCartesianGrid interface. Inherited members that still call through
      // Implementation then get this narrower-typed instance.
      return (GridsNGuides_intf.IMCADCartesianGridImplementation)implementation;
   }
}
#endregion
/*---Methods---*/
} /*End class*/
/******************************************************************************/


/******************************************************************************/
/// <summary>Class MCADPolarGrid</summary>
/// <remarks>
/// MCADPolarGrid
/// 
/// 
/// A polar placement grid used in MCAD.
/// </remarks>
public class MCADPolarGrid
   : PolarGrid
{
  /// <summary>
  /// Mirrors the PolarGrid constructor with the MCADPolarGrid implementation.
  /// </summary>
  public MCADPolarGrid(
      RT_PCB.TCoordPointWrapper aOrigin
    , double aAngularStep
    , double aRadialStep
    , double aMinRadius
    , double aMaxRadius
    , double aStartAngle
    , double aEndAngle)
     : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IPolarGridImplementation(
      aOrigin,
      aAngularStep,
      aRadialStep,
      aMinRadius,
      aMaxRadius,
      aStartAngle,
      aEndAngle);
  }


  public MCADPolarGrid()
     : base(false, false)
  {
    InvokeCreateImplementation();
    // Grid-level Init only, with no polar values supplied.
    Implementation.InitAfterCreation_IPlacementGridImplementation();
  }



/*==============================================================================*/
protected MCADPolarGrid(bool dummy1, bool dummy2)
     : base(false, false)
{
   /* Inherted class */
}

/*+++Method+++*/
internal new static MCADPolarGrid CreateDefault()
{
   // Hides PolarGrid.CreateDefault for this type.
   return new MCADPolarGrid(false, false);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
{
   // Requests the MCADPolarGrid implementation from the factory and stores it in the shared field.
   implementation = NativeImplementationFactory.Instance
      .CreateMCADPolarGridImplementation(System.IntPtr.Zero);

   implementation.SetManagedWrapper(this);
   return implementation;
}/*---Method---*/


/*==============================================================================*/



#region Implementation stuff(Properties)
/*+++Properties+++*/
/*
---Properties---*/
	#endregion

#region Interface (Gridsngudes_intf::IMCADPolarGridImplementation)
internal new GridsNGuides_intf.IMCADPolarGridImplementation  Implementation
{ 
   get
   {
      return (GridsNGuides_intf.IMCADPolarGridImplementation)implementation;
   }
}
#endregion
/*---Methods---*/
} /*End class*/
/******************************************************************************/


/******************************************************************************/
/// <summary>Class RealPlacementGuide</summary>
/// <remarks>
/// This is the base class of all guide implementation classes (cartesian,
/// polar, ... guides).
/// </remarks>
public class RealPlacementGuide
   : PlacementGuide
{
  /// <summary>
  /// Creates the native guide, then runs the guide-level Init. PlacementGuideLine and
  /// PlacementGuideGPCPoly reuse this Init in their parameterless constructors.
  /// </summary>
  public RealPlacementGuide()
     : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IRealPlacementGuideImplementation();
  }



/*==============================================================================*/
protected RealPlacementGuide(bool dummy1, bool dummy2)
     : base(false, false)
{
   /* Inherted class (e.g. PlacementGuideLine, PlacementGuideGPCPoly) */
}

/*+++Method+++*/
internal new static RealPlacementGuide CreateDefault()
{
   // Hides the inherited CreateDefault and builds the guide through the protected constructor.
   return new RealPlacementGuide(false, false);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
{
   // Asks the factory for the base guide implementation and registers the wrapper on it, as the
   // grid classes do.
   implementation = NativeImplementationFactory.Instance
      .CreateRealPlacementGuideImplementation(System.IntPtr.Zero);

   implementation.SetManagedWrapper(this);
   return implementation;
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
private Melnotro.Pcb.DataModel.Wrappers.Primitive Internal_GetState_SourceObject()
{
   // The implementation returns a native object, and BaseWrapper.GetManagedWrapper turns it into
   // its Primitive wrapper. This asymmetry means SourceObject reads and writes take different
   // paths.
   return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.Primitive>
      (Implementation.Internal_GetState_SourceObject());
}/*---Method---*/


/*+++Method+++*/
private System.Boolean GetProperty_Enabled()
{
      return Implementation.GetProperty_Enabled();
}/*---Method---*/


/*+++Method+++*/
private GridsNGuidesDefs.TGuideType GetState_GuideType()
{
      // GuideType is kept in the implementation and typed GridsNGuidesDefs.TGuideType.
      return Implementation.GetState_GuideType();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_Enabled(System.Boolean aValue)
{
      Implementation.SetProperty_Enabled(aValue);
}/*---Method---*/


/*+++Method+++*/
private void SetState_SourceObject(Melnotro.Pcb.DataModel.Wrappers.Primitive aValue)
{
      // A null primitive becomes null through the ?. operator. Otherwise the primitive's
      // Implementation is stored, not the managed wrapper.
      Implementation.SetState_SourceObject(aValue?.Implementation);
}/*---Method---*/


/*+++Method+++*/
private void SetState_GuideType(GridsNGuidesDefs.TGuideType aValue)
{
      Implementation.SetState_GuideType(aValue);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
public PointArray_intf.IPointArray Intersects(Melnotro.Pcb.DataModel.Wrappers.RealPlacementGuide otherGuide)
{
   // A null otherGuide is passed on as null. The result is a native point array, not a managed
   // wrapper.
   return Implementation.Intersects(otherGuide?.Implementation);
}/*---Method---*/


/*+++Method+++*/
public virtual Melnotro.Pcb.DataModel.Wrappers.RealPlacementGuide Replicate()
{
    // Virtual, so subclasses can replace copying. The base version wraps the copy returned by the
    // implementation, and the result is typed as RealPlacementGuide whatever the concrete guide
    // is.
    return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.RealPlacementGuide>
        (Implementation.Replicate_IRealPlacementGuideImplementation());
}/*---Method---*/


/*---Methods---*//*==============================================================================*/


#region Implementation stuff(Properties)
/*+++Properties+++*/
	public System.Boolean Enabled
	{
		get
		{
			return GetProperty_Enabled();
		}
		set
		{
			SetProperty_Enabled(value);
		}
	}

	/// <summary>
	/// Reads return a managed wrapper found from the native object, while writes send the wrapper's
	/// Implementation down.
	/// </summary>
	public Melnotro.Pcb.DataModel.Wrappers.Primitive SourceObject
	{
		get
		{
			return Internal_GetState_SourceObject();
		}
		set
		{
			SetState_SourceObject(value);
		}
	}

	/// <summary>
	/// Settable, so a guide's type can change after construction through this property.
	/// </summary>
	public GridsNGuidesDefs.TGuideType GuideType
	{
		get
		{
			return GetState_GuideType();
		}
		set
		{
			SetState_GuideType(value);
		}
	}

/*
---Properties---*/
	#endregion

#region Interface (Gridsngudes_intf::IRealPlacementGuideImplementation)
internal new GridsNGuides_intf.IRealPlacementGuideImplementation  Implementation
{ 
   get
   {
      // Casts to the guide interface. Intersects, Replicate and the SourceObject and GuideType
      // accessors need it.
      return (GridsNGuides_intf.IRealPlacementGuideImplementation)implementation;
   }
}
#endregion
} /*End class*/
/******************************************************************************/


/******************************************************************************/
/// <summary>Class PlacementGuideLine</summary>
/// <remarks>
/// The placement guide line class represents a 'line' guide in the placement
/// guide library.
/// </remarks>
public class PlacementGuideLine
   : RealPlacementGuide
{
  /// <summary>
  /// Builds a line guide from one coordinate and a line type. How the coordinate is applied depends
  /// on lineType in the implementation.
  /// </summary>
  public PlacementGuideLine(
      int coord
    , GridsNGuidesDefs.TPlacementGuideLineType lineType)
     : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IPlacementGuideLineImplementation(
      coord,
      lineType);
  }


  /// <summary>
  /// Builds a line guide from two explicit endpoints, (ax1, ay1) to (ax2, ay2), all forwarded
  /// unchanged.
  /// </summary>
  public PlacementGuideLine(
      int ax1
    , int ay1
    , int ax2
    , int ay2)
     : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IPlacementGuideLineImplementation(
      ax1,
      ay1,
      ax2,
      ay2);
  }


  /// <summary>
  /// With no arguments, only the guide-level Init runs, so the line has no geometry from the
  /// wrapper.
  /// </summary>
  public PlacementGuideLine()
     : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IRealPlacementGuideImplementation();
  }



/*==============================================================================*/
protected PlacementGuideLine(bool dummy1, bool dummy2)
     : base(false, false)
{
}

/*+++Method+++*/
internal new static PlacementGuideLine CreateDefault()
{
   // Hides RealPlacementGuide.CreateDefault for line guides.
   return new PlacementGuideLine(false, false);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
{
   // Requests the line-guide implementation so the IPlacementGuideLineImplementation cast
   // succeeds.
   implementation = NativeImplementationFactory.Instance
      .CreatePlacementGuideLineImplementation(System.IntPtr.Zero);

   implementation.SetManagedWrapper(this);
   return implementation;
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
private void SetProperty_WidthPixels(System.Int32 value)
{
      // Width is in an int the name calls pixels. It is forwarded without a range check.
      Implementation.SetProperty_WidthPixels(value);
}/*---Method---*/


/*+++Method+++*/
private System.Int32 GetProperty_X()
{
      return Implementation.GetProperty_X();
}/*---Method---*/


/*+++Method+++*/
private System.Int32 GetProperty_Y()
{
      return Implementation.GetProperty_Y();
}/*---Method---*/


/*+++Method+++*/
private RT_PCB.TCoordPointWrapper GetProperty_Origin()
{
      // This private Origin getter belongs to the line guide and is unrelated to
      // PlacementGrid.Origin.
      return Implementation.GetProperty_Origin();
}/*---Method---*/


/*+++Method+++*/
private System.Boolean GetProperty_Visible()
{
      return Implementation.GetProperty_Visible();
}/*---Method---*/


/*+++Method+++*/
private RT_PCB.TCoordLine GetProperty_Line()
{
      // Returns the line as an RT_PCB.TCoordLine value from the implementation.
      return Implementation.GetProperty_Line();
}/*---Method---*/


/*+++Method+++*/
private System.Int32 GetProperty_WidthPixels()
{
      return Implementation.GetProperty_WidthPixels();
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_X(System.Int32 aValue)
{
      Implementation.SetProperty_X(aValue);
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_Y(System.Int32 aValue)
{
      Implementation.SetProperty_Y(aValue);
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_Origin(RT_PCB.TCoordPointWrapper aValue)
{
      Implementation.SetProperty_Origin(aValue);
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_Visible(System.Boolean aValue)
{
      Implementation.SetProperty_Visible(aValue);
}/*---Method---*/


/*+++Method+++*/
private void SetProperty_Line(RT_PCB.TCoordLine aValue)
{
      Implementation.SetProperty_Line(aValue);
}/*---Method---*/



/*==============================================================================*/
/*+++Method+++*/
public System.Boolean IsVertical()
{
   // The four orientation tests are separate implementation calls. The wrapper does not derive
   // them from Line or X and Y.
   return Implementation.IsVertical();
}/*---Method---*/


/*+++Method+++*/
public System.Boolean IsHorizontal()
{
   return Implementation.IsHorizontal();
}/*---Method---*/


/*+++Method+++*/
public System.Boolean IsPlus45Degrees()
{
   return Implementation.IsPlus45Degrees();
}/*---Method---*/


/*+++Method+++*/
public System.Boolean IsMinus45Degrees()
{
   return Implementation.IsMinus45Degrees();
}/*---Method---*/


/*+++Method+++*/
public void SetOrigin(int aX, int aY)
{
   // SetOrigin, SetClipRectToPoint and MoveOriginTo are distinct implementation calls that take
   // plain ints, separate from the Origin property setter.
   Implementation.SetOrigin(aX, aY);
}/*---Method---*/


/*+++Method+++*/
public void SetClipRectToPoint(int aX, int aY)
{
   Implementation.SetClipRectToPoint(aX, aY);
}/*---Method---*/


/*+++Method+++*/
public void MoveOriginTo(int aX, int aY)
{
   // MoveOriginTo is its own operation and does not route through SetOrigin or the Origin
   // property.
   Implementation.MoveOriginTo(aX, aY);
}/*---Method---*/
/*==============================================================================*/


#region Implementation stuff(Properties)
/*+++Properties+++*/
	public System.Int32 X
	{
		// X and Y are separate int properties, each read and written independently in the
		// implementation.
		get
		{
			return GetProperty_X();
		}
		set
		{
			SetProperty_X(value);
		}
	}

	public System.Int32 Y
	{
		get
		{
			return GetProperty_Y();
		}
		set
		{
			SetProperty_Y(value);
		}
	}

	/// <summary>
	/// Takes and returns an RT_PCB.TCoordPointWrapper, while SetOrigin and MoveOriginTo take two
	/// ints.
	/// </summary>
	public RT_PCB.TCoordPointWrapper Origin
	{
		get
		{
			return GetProperty_Origin();
		}
		set
		{
			SetProperty_Origin(value);
		}
	}

	/// <summary>
	/// Visibility is kept by the line guide itself, separate from the Enabled flag inherited from
	/// RealPlacementGuide.
	/// </summary>
	public System.Boolean Visible
	{
		get
		{
			return GetProperty_Visible();
		}
		set
		{
			SetProperty_Visible(value);
		}
	}

	public RT_PCB.TCoordLine Line
	{
		get
		{
			return GetProperty_Line();
		}
		set
		{
			SetProperty_Line(value);
		}
	}

	/// <summary>
	/// Int width forwarded in both directions without conversion.
	/// </summary>
	public System.Int32 WidthPixels
	{
		get
		{
			return GetProperty_WidthPixels();
		}
		set
		{
			SetProperty_WidthPixels(value);
		}
	}

/*
---Properties---*/
	#endregion

#region Interface (Gridsngudes_intf::IPlacementGuideLineImplementation)
internal new GridsNGuides_intf.IPlacementGuideLineImplementation  Implementation
{ 
   get
   {
      // Casts to the line-guide interface, which every line-specific accessor and method relies
      // on.
      return (GridsNGuides_intf.IPlacementGuideLineImplementation)implementation;
   }
}
#endregion
/*---Methods---*/
} /*End class*/
/******************************************************************************/


/******************************************************************************/
/// <summary>Class PlacementGuideGPCPoly</summary>
/// <remarks>
/// This guide describes a poly, or a polygonal region with more/less points and
/// more/less holes, whatever.
/// </remarks>
public class PlacementGuideGPCPoly
   : RealPlacementGuide
{
  /// <summary>
  /// The polygon is passed to the implementation's Init as given. The wrapper keeps no reference of
  /// its own.
  /// </summary>
  public PlacementGuideGPCPoly(
      RT_PCB.IPCB_GeometricPolygon aOwnedPoly)
     : base(false, false)
  {
    InvokeCreateImplementation();
    Implementation.InitAfterCreation_IPlacementGuideGPCPolyImplementation(
      aOwnedPoly);
  }


  public PlacementGuideGPCPoly()
     : base(false, false)
  {
    InvokeCreateImplementation();
    // Guide-level Init only, so no polygon is supplied.
    Implementation.InitAfterCreation_IRealPlacementGuideImplementation();
  }



/*==============================================================================*/
protected PlacementGuideGPCPoly(bool dummy1, bool dummy2)
     : base(false, false)
{
}

/*+++Method+++*/
internal new static PlacementGuideGPCPoly CreateDefault()
{
   // Hides RealPlacementGuide.CreateDefault for polygon guides.
   return new PlacementGuideGPCPoly(false, false);
}/*---Method---*/


/*==============================================================================*/
/*+++Method+++*/
protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
{
   // Requests the polygon-guide implementation and registers this wrapper on it.
   implementation = NativeImplementationFactory.Instance
      .CreatePlacementGuideGPCPolyImplementation(System.IntPtr.Zero);

   implementation.SetManagedWrapper(this);
   return implementation;
}/*---Method---*/


/*==============================================================================*/



#region Implementation stuff(Properties)
/*+++Properties+++*/
/*
---Properties---*/
	#endregion

#region Interface (Gridsngudes_intf::IPlacementGuideGPCPolyImplementation)
internal new GridsNGuides_intf.IPlacementGuideGPCPolyImplementation  Implementation
{ 
   get
   {
      // Casts to the polygon-guide interface. This class adds no members of its own beyond its
      // constructors.
      return (GridsNGuides_intf.IPlacementGuideGPCPolyImplementation)implementation;
   }
}
#endregion
/*---Methods---*/
} /*End class*/
/******************************************************************************/
} /*End namespace*/
