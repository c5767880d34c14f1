namespace Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Edp.Interfaces;
using RT_PCB;

/// <summary>
/// <para>
/// Defines the legacy interactive Rectangle tool.</para>
/// 
/// <para>
/// It's a legacy object and shouldn't be used for application development as it is
/// exposed to arbitrary API changes.
/// </para>
/// </summary>

[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]

public class RectangleTool : SmartUnionObject
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public RectangleTool() : base(false , false)
    {
        // InvokeCreateImplementation must run before InitAfterCreation, which works on the native
        // tool it creates.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public RectangleTool(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false , false)
    {
        InvokeCreateImplementation();
        // Initialises the tool from an existing data-model primitive.
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Creates no native object; only CreateDefault uses it, and the implementation is attached
    /// afterwards.
    /// </summary>
    protected RectangleTool(bool dummy1 , bool dummy2) : base(false , false)
    { }

    internal static RectangleTool CreateDefault()
        => new RectangleTool(false , false);
    
	
	
	/// <summary>
	/// Defines X coordinate of the center of the rectangle.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int XCenter
	{
		// The centre is kept natively; the wrapper does not recompute it from the corner
		// coordinates.
		get
		{
			return GetState_XCenter();
		}
		set
		{
			SetState_XCenter(value);
		}
	}
	
	/// <summary>
	/// Defines Y coordinate of the center of the rectangle.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int YCenter
	{
		get
		{
			return GetState_YCenter();
		}
		set
		{
			SetState_YCenter(value);
		}
	}
	
	/// <summary>
	/// Defines width of the rectangle.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int Width
	{
		get
		{
			return GetState_Width();
		}
		// The width is not checked here, and whether HoldAspectRatio changes Height as well is
		// decided natively.
		set
		{
			SetState_Width(value);
		}
	}
	
	/// <summary>
	/// Defines height of the rectangle.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int Height
	{
		get
		{
			return GetState_Height();
		}
		set
		{
			SetState_Height(value);
		}
	}
	
	/// <summary>
	/// Determines how the corners of the rectangle are drawn, as described in TPlaceRectangleCornerMode.
	/// </summary>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public TPlaceRectangleCornerMode CornerMode
	{
		get
		{
			return GetState_CornerMode();
		}
		set
		{
			SetState_CornerMode(value);
		}
	}
	
	/// <summary>
	/// Defines the width of the liness of the rectangle.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int LineWidth
	{
		get
		{
			return GetState_LineWidth();
		}
		set
		{
			SetState_LineWidth(value);
		}
	}
	
	/// <summary>
	/// Defines the size of the chamfered (fillet or cut) corners.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int ChamferFilletSize
	{
		// No check against Width or Height is made here before the size reaches the native side.
		get
		{
			return GetState_ChamferFilletSize();
		}
		set
		{
			SetState_ChamferFilletSize(value);
		}
	}
	
	/// <summary>
	/// Determines whether ration between sides of the rectngle will be conserved or not.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool HoldAspectRatio
	{
		get
		{
			return GetState_HoldAspectRatio();
		}
		set
		{
			SetState_HoldAspectRatio(value);
		}
	}
	
	/// <summary>
	/// Defines last state buffer, that is a group of primitives.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public object LastStatePrimitives
	{
		get
		{
			// Returned as an untyped object; callers must cast it to whatever the native side
			// returns.
			return GetState_LastStatePrimitives();
		}
	}

	/// <summary>
	/// Each private accessor forwards straight to the native tool and adds no validation or
	/// caching.
	/// </summary>
	private TPlaceRectangleCornerMode GetState_CornerMode() =>
		Implementation.GetState_CornerMode();
	private void SetState_CornerMode(TPlaceRectangleCornerMode aValue) =>
		Implementation.SetState_CornerMode(aValue);
	private int GetState_LineWidth() =>
		Implementation.GetState_LineWidth();
	private void SetState_LineWidth(int aValue) =>
		Implementation.SetState_LineWidth(aValue);
	private int GetState_ChamferFilletSize() =>
		Implementation.GetState_ChamferFilletSize();
	private void SetState_ChamferFilletSize(int aValue) =>
		Implementation.SetState_ChamferFilletSize(aValue);
	private int GetState_Width() =>
		Implementation.GetState_Width();
	private void SetState_Width(int aValue) =>
		Implementation.SetState_Width(aValue);
	private int GetState_Height() =>
		Implementation.GetState_Height();
	private void SetState_Height(int aValue) =>
		Implementation.SetState_Height(aValue);
	private int GetState_XCenter() =>
		Implementation.GetState_XCenter();
	private void SetState_XCenter(int aValue) =>
		Implementation.SetState_XCenter(aValue);
	private int GetState_YCenter() =>
		Implementation.GetState_YCenter();
	private void SetState_YCenter(int aValue) =>
		Implementation.SetState_YCenter(aValue);
	private bool GetState_HoldAspectRatio() =>
		Implementation.GetState_HoldAspectRatio();
	private void SetState_HoldAspectRatio(bool aValue) =>
		Implementation.SetState_HoldAspectRatio(aValue);
	private object GetState_LastStatePrimitives() =>
		Implementation.GetState_LastStatePrimitives();

    /// <inheritdoc cref="Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.CreateImplementation"/>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // IntPtr.Zero requests a new native tool object.
        implementation = NativeImplementationFactory.Instance.CreateRectangleToolImplementation(System.IntPtr.Zero);
        // Registration lets GetNearestPrimitive and other calls map native objects back to this
        // instance.
        implementation.SetManagedWrapper(this);
        return implementation;
    }

	
	
	/// <summary>
	/// Gets X and Y coordinates of the lower-left corder of the rectangle, along with X and Y coordinates of its
	/// upper-right corner.
	/// </summary>	
    /// <param name="aXStart">x-coordinate of lower-left corder of the rectangle</param>	
    /// <param name="aYStart">y-coordinate of lower-left corder of the rectangle</param>	
    /// <param name="aXEnd">x-coordinate of upper-right corder of the rectangle</param>	
    /// <param name="aYEnd">y-coordinate of upper-right corder of the rectangle</param>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public void GetState_RectangleCoords(ref int aXStart, ref int aYStart, ref int aXEnd, ref int aYEnd)
    {
        // The ref parameters are overwritten with the tool's corners; the values passed in are not
        // used by the wrapper.
        Implementation.GetState_RectangleCoords(ref aXStart, ref aYStart, ref aXEnd, ref aYEnd);
    }

	/// <summary>
	/// Sets X and Y coordinates of the lower-left corder of the rectangle, along with X and Y coordinates of its
	/// upper-right corner.
	/// </summary>	
    /// <param name="aXStart">x-coordinate of lower-left corder of the rectangle</param>	
    /// <param name="aYStart">y-coordinate of lower-left corder of the rectangle</param>	
    /// <param name="aXEnd">x-coordinate of upper-right corder of the rectangle</param>	
    /// <param name="aYEnd">y-coordinate of upper-right corder of the rectangle</param>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public void SetState_RectangleCoords(int aXStart, int aYStart, int aXEnd, int aYEnd)
    {
        // The corners are forwarded in the given order; nothing here swaps them when start lies
        // beyond end.
        Implementation.SetState_RectangleCoords(aXStart, aYStart, aXEnd, aYEnd);
    }

	/// <summary>
	/// Calls the specified function for the primitives of the tool.
	/// </summary>
	/// <param name="aProc">The function to call.</param>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public void ProcessPrimitives(ItemFuncMethod aProc)
    {
        // The managed delegate is wrapped for the native side, which calls it for each primitive
        // of the tool.
        Implementation.ProcessPrimitives(ItemFuncMethodWrapper.Create(aProc));
    }

	/// <summary>
    /// Gets the primitive nearest to the specified point.
	/// </summary>
    /// <param name="aPoint">Specified point.</param>	
    public Primitive GetNearestPrimitive(TCoordPointWrapper aPoint)
    {
        // Returns the registered wrapper for the native result; whether no primitive gives null
        // depends on GetManagedWrapper.
        return GetManagedWrapper<Primitive>(Implementation.GetNearestPrimitive(aPoint));
    }


    internal RectangleToolObject_intf.IRectangleToolImplementation Implementation
    {
        get
        {
            return ((RectangleToolObject_intf.IRectangleToolImplementation)(implementation));
        }
    }


}
