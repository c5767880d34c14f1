namespace ConstraintsManager.UI.ViewModels.Electrical;

/// <summary>
/// Scope kinds shown in the electrical grids.
/// </summary>
public enum ElectricalScopeType
{
    AllNets,
    AllDiffPairs,
    NetClass,
    Net,
    xNet,
    DiffPair,
    DiffPairClass,
    AllxNets,
    xNetClass,
    xSignal,
    xSignalClass,

    // A value its readers use beside these.
    PredefinedxNetClass
}
