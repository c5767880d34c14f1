namespace ConstraintsManager.Contracts.DataModels;

/// <summary>
/// Names the schematic's directives carry.
/// </summary>
public static class DirectivesConstants
{
}
