namespace Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Edp.Interfaces;
using PCBDataModel.Interfaces;
using Melnotro.Edp.Classes;

/// <summary>
/// <para>
/// The <see cref="ReuseBlock"/> is the meta-data wrapper for an object instantiated from
/// a Reuse-Block PcbLib.
/// </para>
/// </summary>

[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]

public class ReuseBlock : MoveableSmartUnionObject
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public ReuseBlock() : base(false , false)
    {
        // The native block is created before it is initialised; reversing the calls would
        // initialise nothing.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public ReuseBlock(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false , false)
    {
        InvokeCreateImplementation();
        // Initialises from an existing data-model primitive instead of from defaults.
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Leaves the implementation unset so CreateDefault can attach one later.
    /// </summary>
    protected ReuseBlock(bool dummy1 , bool dummy2) : base(false , false)
    { }

    internal static ReuseBlock CreateDefault()
        => new ReuseBlock(false , false);
    
	
	
	/// <summary>
	/// Provides a name that can be assigned for the reuse block.
	/// </summary>
    [SupportedByRuntime(BoardType.PCBLibrary, BoardType.PCB)]
    public string Designator
    {
        get
        {
            // The property and the public GetProperty_/SetProperty_ methods reach the same native
            // value.
            return GetProperty_Designator();
        }
        set
        {
            SetProperty_Designator(value);
        }
    }

	
	/// <summary>
	/// Determines if the reuse block has been dissolved.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool Dissolved
	{
		get
		{
			return GetProperty_Dissolved();
		}
		// Setting this only changes the stored flag through SetProperty_Dissolved; Dissolve() is
		// the separate native operation.
		set
		{
			SetProperty_Dissolved(value);
		}
	}
	
	/// <summary>
	/// Additional information attached to the reuse block.
	/// </summary>
    [SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public object Info
    {
        get
        {
            // Info is untyped and passed through as is; callers must know the native type they
            // expect back.
            return GetProperty_Info();
        }
        set
        {
            SetProperty_Info(value);
        }
    }
	
	/// <summary>
	/// Provides the name of the PCB layout of the reuse block.
	/// </summary>
    [SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public string PCBLayout
    {
        get
        {
            return GetProperty_PCBLayout();
        }
        set
        {
            SetProperty_PCBLayout(value);
        }
    }

	
	/// <summary>
	/// Provides Unique ID of the board the source files of which were used to populate this ReuseBlock object.
	/// </summary>
    [SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public string SourceUniqueID
    {
        get
        {
            return GetProperty_SourceUniqueID();
        }
        set
        {
            SetProperty_SourceUniqueID(value);
        }
    }

    /// <inheritdoc cref="Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.CreateImplementation"/>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // IntPtr.Zero requests a new native reuse block.
        implementation = NativeImplementationFactory.Instance.CreateReuseBlockImplementation(System.IntPtr.Zero);
        // Registers this wrapper so native references to the block resolve to it.
        implementation.SetManagedWrapper(this);
        return implementation;
    }

	/// <summary>
    /// Creates a group of reuse block source primitives.
	/// </summary>
    /// <param name="aAddSmartUnions">To migrate smartunions fromn group set TRUE</param>	
    [SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]	
    public Group CreateGroup(bool aAddSmartUnions = true)
    {
        // aAddSmartUnions defaults to true, so a call with no argument also brings the smart
        // unions into the group.
        return GetManagedWrapper<Group>(Implementation.CreateGroup(aAddSmartUnions));
    }

	/// <summary>
    /// Dissolves the reuse block.
	/// </summary>	
    public void Dissolve()
    {
        // Runs the native dissolve operation; unlike setting Dissolved, it goes through the
        // dedicated method.
        Implementation.Dissolve();
    }

	/// <summary>
	/// Gets the collection of union IDs related to Reuse Block.
	/// </summary>
	/// <returns>
	/// collection of union IDs.
	/// </returns>
    public StdTypesArray_intf.IDynIntegerArray GetRelatedUnionIDs()
    {
        // The native integer array is returned as it is, not copied into a managed collection.
        return Implementation.GetRelatedUnionIDs();
    }

	/// <summary>
    /// Method calls for correct removal of object from document and DB.
	/// </summary>	
    public void Remove()
    {
        // Takes no mode argument, unlike RemoveFromBoard, which reverts the block's changes
        // according to aMode.
        Implementation.Remove();
    }

	/// <summary>
	/// Method removes Reuse Block from board and reverts all corresponding changes.
	/// </summary>
	/// <param name="aMode">Specified mode (<see cref="ReuseBlockDefs.TRemoveMode"/>).</param>	
    public void RemoveFromBoard(ReuseBlockDefs.TRemoveMode aMode)
    {
        // aMode controls how the block's changes are reverted; it is forwarded without a check.
        Implementation.RemoveFromBoard(aMode);
    }

	/// <summary>
    /// Updates all relevant data.
	/// </summary>	
    public void UpdateToLatest()
    {
        Implementation.UpdateToLatest();
    }



    /// <summary>
    /// Gets the designator.
    /// </summary>
    /// <returns>
    /// designator.
    /// </returns>
    [SupportedByRuntime(BoardType.PCBLibrary, BoardType.PCB)]
    public string GetProperty_Designator() =>
        Implementation.GetProperty_Designator();

    /// <summary>
    /// Sets the designator.
    /// </summary>
    /// <param name="aValue">
    /// designator.
    /// </param>
    [SupportedByRuntime(BoardType.PCBLibrary, BoardType.PCB)]
    public void SetProperty_Designator(string aValue) =>
        Implementation.SetProperty_Designator(aValue);

    /// <summary>
    /// Gets whether the Reuse Block is Dissolved.
    /// </summary>
    /// <returns>
    /// true if the Reuse Block is Dissolved else false.
    /// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool GetProperty_Dissolved() =>
		Implementation.GetProperty_Dissolved();
	
	/// <summary>
	/// Sets the Reuse Block to be dissolved.
	/// </summary>
	/// <param name="aValue">
	/// true to dissolve.
	/// </param>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetProperty_Dissolved(bool aValue) =>
		Implementation.SetProperty_Dissolved(aValue);


	/// <summary>
	/// Gets the additional information attached to the reuse block.
	/// </summary>
	/// <returns>
	/// the information.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public object GetProperty_Info() =>
		Implementation.GetProperty_Info();
	
	/// <summary>
	/// Sets the additional information attached to the reuse block.
	/// </summary>
	/// <param name="aValue">
	/// the information.
	/// </param>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public void SetProperty_Info(object aValue) =>
		Implementation.SetProperty_Info(aValue);


    /// <summary>
    /// Gets the name of the layout.
    /// </summary>
    /// <returns>
    /// PCB Layout.
    /// </returns>
    [SupportedByRuntime(BoardType.PCBLibrary, BoardType.PCB)]
    public string GetProperty_PCBLayout() =>
        Implementation.GetProperty_PCBLayout();

    /// <summary>
    /// Sets the name of the layout.
    /// </summary>
    /// <param name="aValue">
    /// PCB Layout.
    /// </param>
    [SupportedByRuntime(BoardType.PCBLibrary, BoardType.PCB)]
    public void SetProperty_PCBLayout(string aValue) =>
        Implementation.SetProperty_PCBLayout(aValue);

	/// <summary>
	/// Gets the value of the property that provides Unique ID of the board the ReuseBlock object
	/// is sourced from.
	/// </summary>
	/// <returns>
	/// Source Unique ID.
	/// </returns>
    [SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public string GetProperty_SourceUniqueID() =>
		Implementation.GetProperty_SourceUniqueID();
	
	/// <summary>
	/// Sets the value of the property that provides Unique ID of the board the ReuseBlock object
	/// is sourced from.
	/// </summary>
	/// <param name="aValue">
	/// Source Unique ID.
	/// </param>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public void SetProperty_SourceUniqueID(string aValue) =>
		Implementation.SetProperty_SourceUniqueID(aValue);



    internal ReuseBlock_intf.IReuseBlockImplementation Implementation
    {
        get
        {
            // The cast requires the attached implementation to be the reuse block interface.
            return (ReuseBlock_intf.IReuseBlockImplementation)implementation;
        }
    }


}
