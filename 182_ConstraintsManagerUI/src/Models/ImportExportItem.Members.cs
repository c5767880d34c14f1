using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.UI.Models;

/// <summary>
/// What an import or export entry holds, as its constructors fill it in.
/// </summary>
public partial class ImportExportItem
{
    public IConstraintSetData ConstraintSet { get; }

    public string SourceType { get; }

    public string AssignedConstraintSetId { get; }

    public string WarningMessage { get; }

    public bool IsEnabled { get; }

    public bool Checked { get; set; }

    public IImportExportItemInfo FromItem { get; }

    public IImportExportItemInfo ToItem { get; }

    /// <summary>
    /// The source type the export gives a constraint set's own entry ("Constraint Set"); the
    /// import takes those entries first, so the sets exist before the constraints that name them.
    /// </summary>
    public const string ConstraintSetSourceType = "Constraint Set";

    public bool IsConstraintSetSourceType =>
        string.Equals(SourceType, ConstraintSetSourceType, System.StringComparison.Ordinal);
}
