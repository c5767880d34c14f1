namespace Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes;
using RT_PCB;

/// <summary>
/// Provides conversion of Reuse Blocks source unique IDs to unique IDs that can be used on the board.
/// </summary>

[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
public class ReuseBlockUnionMapper : BaseWrapper
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public ReuseBlockUnionMapper(IPCB_UnionList aSourceUnions, Primitive aTargetBoard, int aParentUnionID = 0) : base(false , false)
    {
        InvokeCreateImplementation();
        // aParentUnionID defaults to 0 when omitted, and a null target board is forwarded as null.
        Implementation.InitAfterCreation(aSourceUnions, aTargetBoard?.Implementation, aParentUnionID);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public ReuseBlockUnionMapper() : base(false , false)
    {
        // This constructor creates the native object but never initialises it, unlike the other
        // one, so no source unions or target board are set.
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Leaves the implementation unset so CreateDefault can attach one later.
    /// </summary>
    protected ReuseBlockUnionMapper(bool dummy1 , bool dummy2) : base(false , false)
    { }

    internal static ReuseBlockUnionMapper CreateDefault()
        => new ReuseBlockUnionMapper(false , false);
    
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // IntPtr.Zero requests a new native mapper.
        implementation = NativeImplementationFactory.Instance.CreateReuseBlockUnionMapperImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// Returns target union ID by specified source ID.
    /// </summary>
    /// <param name="aSourceID">ID of specified source.</param>	
    [SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public int GetTargetUnionID(int aSourceID)
    {
        // A source ID is mapped to a board union ID by the native side; what comes back for an
        // unknown ID is decided there.
        return Implementation.GetTargetUnionID(aSourceID);
    }

    internal ReuseBlock_intf.IReuseBlockUnionMapperImplementation Implementation
    {
        get
        {
            // The cast requires the mapper interface to be the attached implementation.
            return (ReuseBlock_intf.IReuseBlockUnionMapperImplementation)implementation;
        }
    }


}
