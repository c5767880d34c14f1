/*
 * Reports whether a schematic rule counts as imported from a read-only document. This holds only
 * when the directive owner is placed on a read-only document, one of its directives is imported,
 * and the preference doesn't allow device sheet editing. The checks run in that order and stop at
 * the first one that fails.
 */
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.Helpers;

internal class SchematicRuleAdditionalInfo : ISchematicRuleAdditionalInfo
{
    /// <summary>
    /// Fixed at construction.
    /// </summary>
    public string Description { get; }

    public bool IsImportedFromReadOnlyDocument => 
        directiveOwner.IsPlacedOnReadOnlyDocument() && IsDirectiveImported() && !AllowEditDeviceSheets();

    #region Constructor

    public SchematicRuleAdditionalInfo(
        IApplicationPreferences applicationPreferences,
        ConstraintsManager.Contracts.DataModels.IConstraintDocument document,
        ISchConstraintDirectiveOwner directiveOwner,
        string description)
    {
        this.applicationPreferences = applicationPreferences;
        this.document = document;
        this.directiveOwner = directiveOwner;

        Description = description;
    }

    #endregion

    #region Private

    /// <summary>
    /// Scans each directive index of the owner and returns true on the first unique id found in the
    /// document's imported set. An owner with no directives, or a document that isn't a
    /// ConstraintsDocument, gives false.
    /// </summary>
    private bool IsDirectiveImported()
    {
        if (document is not ConstraintsDocument constraintDoc)
            return false;

        int count = directiveOwner.GetDirectivesCount();

        for (int i = 0; i < count; i++)
        {
            if (constraintDoc.SchConstraintDirectivesData.ImportedDirectiveUniqueId.Contains(directiveOwner.GetDirectiveUniqueId(i)))
                return true;
        }

        return false;
    }

    private bool AllowEditDeviceSheets()
    {
        return applicationPreferences.AllowDeviceSheetEditing;
    }

    #endregion

    #region Private

    private readonly IApplicationPreferences applicationPreferences;
    private readonly ConstraintsManager.Contracts.DataModels.IConstraintDocument document;
    private readonly ISchConstraintDirectiveOwner directiveOwner;

    #endregion
}
