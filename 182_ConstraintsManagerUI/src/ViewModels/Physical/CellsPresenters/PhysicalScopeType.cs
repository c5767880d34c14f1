namespace ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;

/// <summary>
/// Scope kinds shown in the physical grid, Room included.
/// </summary>
public enum PhysicalScopeType
{
    AllNets,
    AllxNets,
    CustomGroup,
    NetClass,
    DiffPairClass,
    DiffPair,
    Net,
    xNet,
    xNetClass,
    Room,

    // A value its readers use beside these.
    Nets
}
