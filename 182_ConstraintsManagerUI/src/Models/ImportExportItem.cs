/*
 * Builds one entry for an import/export list: a constraint set, its source type, checked and
 * enabled flags, an optional warning and descriptions of its from and to sides. The full
 * constructor fills both sides from separate from and to arguments. The shorter constructors
 * describe only the from side, take its name from the constraint set and leave ToItem null, so
 * code that reads ToItem must handle null.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.UI.Models;

public partial class ImportExportItem : IImportExportItem
{
    public ImportExportItem(IConstraintSetData constraintSet, string sourceType,
       string typeFrom, string typeTo, string nameFrom, string nameTo,
       bool isClassFrom, bool isClassTo, bool isPredefinedFrom, bool isPredefinedTo, bool @checked,
       string assignedConstraintSetId, string warningMessage = null, bool isEnabled = true)
    {
        IsEnabled = true;
        ConstraintSet = constraintSet;
        SourceType = sourceType;
        WarningMessage = warningMessage;
        Checked = @checked;
        // This replaces the true set at the start, so callers that omit isEnabled still get an
        // enabled item.
        IsEnabled = isEnabled;
        AssignedConstraintSetId = assignedConstraintSetId;

        FromItem = new ImportExportItemInfo
        {
            IsClass = isClassFrom,
            IsPredefined = isPredefinedFrom,
            Name = nameFrom,
            Type = typeFrom
        };

        ToItem = new ImportExportItemInfo
        {
            IsClass = isClassTo,
            IsPredefined = isPredefinedTo,
            Name = nameTo,
            Type = typeTo
        };
    }

    /// <summary>
    /// Chains to the one-sided constructor, using the source type as the from type, with no class
    /// or predefined flag and a null assigned constraint set id.
    /// </summary>
    public ImportExportItem(IConstraintSetData constraintSet, string sourceType, bool @checked = true, string warningMessage = null)
        : this(constraintSet, sourceType, sourceType, false, false, null, @checked, warningMessage)
    { }

    public ImportExportItem(IConstraintSetData constraintSet, string sourceType, string typeFrom,
        bool isClass, bool isPredefined, string assignedConstraintSetId, bool @checked = true, string warningMessage = null)
    {
        IsEnabled = true;
        ConstraintSet = constraintSet;
        SourceType = sourceType;
        WarningMessage = warningMessage;
        Checked = @checked;
        AssignedConstraintSetId = assignedConstraintSetId;
        // The from name is read from constraintSet.Name, so a null constraint set fails here.
        FromItem = new ImportExportItemInfo()
        {
            IsClass = isClass,
            IsPredefined = isPredefined,
            Name = constraintSet.Name,
            Type = typeFrom
        };
        ToItem = null;
    }
}
