namespace ConstraintsManager.Contracts.DataModels;

/// <summary>
/// Questions asked of a constraints document as a whole.
/// </summary>
public static class ConstraintDocumentExtensions
{
    /// <summary>
    /// Whether the document holds a constraint set of any kind.
    /// </summary>
    public static bool HasAnyConstraintSets(this IConstraintDocument document)
    {
        return document.ClearanceConstraintSets.Count > 0
               || document.PhysicalConstraintSets.Count > 0
               || document.ElectricalNetsConstraintSets.Count > 0
               || document.ElectricalDiffPairsConstraintSets.Count > 0;
    }
}
