using ConstraintsManager.Contracts.DataModels;

namespace ConstraintsManager.Contracts.DataModels.ConstraintSets;

/// <summary>
/// A constraint set offered for import or export: the item it comes from and the one it goes to,
/// and whether it is chosen.
/// </summary>
public interface IImportExportItem
{
    IConstraintSetData ConstraintSet { get; }
    string SourceType { get; }
    string AssignedConstraintSetId { get; }
    string WarningMessage { get; }
    bool IsEnabled { get; }
    bool Checked { get; set; }
    IImportExportItemInfo FromItem { get; }
    IImportExportItemInfo ToItem { get; }

    /// <summary>Whether the item is a constraint set itself, not a scope's constraint.</summary>
    bool IsConstraintSetSourceType { get; }
}
