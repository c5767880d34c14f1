namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

/// <summary>
/// The kinds of layer a rule scope is filtered by.
/// </summary>
public enum LayerType
{
    All,
    AllConductors,
    AllLayers,
    Any,
    AnyLayer,
    BOTTOM,
    Board,
    BoardTop,
    BotSolder,
    BottomActive,
    Inner,
    InnerLayers,
    InternalPlane,
    Layer,
    Layer_1,
    Mechanical,
    MechanicalLayers,
    Mid,
    MultiLayer,
    Named,
    Outer,
    OuterLayers,
    Outside,
    Paste,
    Signal,
    SignalLayer,
    SolderPasteBottom,
    SolderPasteTop,
    TOP,
    Top,
    TopActive,
    TopSolder,

    // Names 181's plane clearance mapping reads: the internal plane under a second name, and the
    // substrate back layer.
    Plane = InternalPlane,
    Substrate
}
