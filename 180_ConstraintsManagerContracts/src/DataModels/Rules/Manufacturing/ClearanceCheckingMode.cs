namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// What silk-to-solder-mask clearance is checked against.
/// </summary>
public enum ClearanceCheckingMode
{
    ExposedCopper,
    ExposedCooper,
    SolderMask,
    SolderMaskOpenings
}
