namespace Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Edp.Interfaces;

/// <summary>
/// <para>
/// <see cref="ReuseBlockManager"/> is a manager that holds the placed Reuse Blocks.
/// </para>
/// </summary>

[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]

public class ReuseBlockManager : BaseWrapper , ReuseBlockManager._ReuseBlocks
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public ReuseBlockManager() : base(false , false)
    {
        // The native manager must be created before it is initialised.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Leaves the implementation unset so CreateDefault can attach one later.
    /// </summary>
    protected ReuseBlockManager(bool dummy1 , bool dummy2) : base(false , false)
    { }

    internal static ReuseBlockManager CreateDefault()
        => new ReuseBlockManager(false , false);
    

    #region ReuseBlocks
    
    public interface _ReuseBlocks 
    {
		/// <summary>
		/// Gets the Reuse Block object by its index.
		/// </summary>
		ReuseBlock this[int aIndex] { get; }
    }

    /// <summary>
    /// Returns this same instance as the indexer interface, so ReuseBlocks[i] reaches
    /// GetReuseBlock.
    /// </summary>
    public _ReuseBlocks ReuseBlocks 
    {
		#nullable disable
        get
        {
            return (this);
        }
		#nullable restore

    }

    /// <inheritdoc cref="_ReuseBlocks"/>
    ReuseBlock _ReuseBlocks. this [int aIndex] 
    {
        get
        {
            return GetReuseBlock(aIndex);
        }
    }
    /// <summary>
    /// Index range is not checked here; Count() gives the number of blocks and the native side
    /// handles indexes outside it.
    /// </summary>
    protected ReuseBlock GetReuseBlock(int aIndex) =>
        GetManagedWrapper<ReuseBlock> (Implementation.GetReuseBlock(aIndex));
    #endregion
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // IntPtr.Zero requests a new native manager.
        implementation = NativeImplementationFactory.Instance.CreateReuseBlockManagerImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

	/// <summary>
	/// Counts the number of Reuse Block objects.
	/// </summary>
	/// <returns>
	/// number of Reuse Block objects.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int Count()
	{
		return Implementation.Count();
	}

	/// <summary>
    /// Adds the Reuse Block object explicitly via the  Reuse Block Manager.
	/// </summary>
    /// <param name="aReuseBlock">Reuse Block object.</param>	
    public void Add(ReuseBlock aReuseBlock)
    {
        // A null block is forwarded as null; duplicate adds are not detected on the managed side.
        Implementation.Add(aReuseBlock?.Implementation);
    }

	/// <summary>
    /// Removes the ReuseBlock object via the ReuseBlock Manager.
	/// </summary>
    /// <param name="aReuseBlock">Reuse Block object.</param>	
    public void Remove(ReuseBlock aReuseBlock)
    {
        // Removes the block from the manager only; it calls the manager's Remove, not
        // ReuseBlock.Remove.
        Implementation.Remove(aReuseBlock?.Implementation);
    }

    internal ReuseBlock_intf.IReuseBlockManagerImplementation Implementation
    {
        get
        {
            // The cast requires the manager interface to be the attached implementation.
            return (ReuseBlock_intf.IReuseBlockManagerImplementation)implementation;
        }
    }


}
