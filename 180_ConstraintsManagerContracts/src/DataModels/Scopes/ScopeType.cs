namespace ConstraintsManager.Contracts.DataModels.Scopes;

/// <summary>
/// Kinds of object a scope can cover.
/// </summary>
public enum ScopeType
{
    Unknown,
    All,
    Net,
    DiffPair,
    xNet,
    PinPair,
    Room,
    NetGroup,

    // Values 181's and 182's files read under the names of another version.
    AllNets,
    BusSignalMembership,
    Clearance,
    ComponentType3DBody,
    ConstraintsSettings,
    Custom,
    DiffPairClass,
    DifferentialPair,
    DifferentialPairsClass,
    Diffpair,
    Global,
    Layer,
    NetClass,
    NetClassNet,
    Original,
    PinPairScope,
    SpecctraBoardDefaultScope,
    Unassigned,
    XNet,
    xSignal
}
