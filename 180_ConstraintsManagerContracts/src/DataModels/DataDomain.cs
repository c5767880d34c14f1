namespace ConstraintsManager.Contracts.DataModels;

/// <summary>
/// The parts of a constraints document a view or an edit belongs to.
/// </summary>
public enum DataDomain
{
    AllRules,
    Board,
    BoardOutlineClearance,
    Clearance,
    DiffPairsCouplingElectrical,
    DiffPairsElectrical,
    DifferentialPair,
    Electrical,
    ElectricalDiffPairs,
    Layer,
    Net,
    NetsElectrical,
    Pcb,
    Physical,
    PinPairNetClasses,
    PinPairsElectrical,
    Routing,
    Rules,
    Schematic
}
