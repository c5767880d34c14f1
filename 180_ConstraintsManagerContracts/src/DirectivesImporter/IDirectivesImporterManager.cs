/*
 * Drives importing directives into a constraint document; every method takes the document, and the
 * source data is passed as a plain object. Collected import actions are handed back to the apply
 * method as a read-only collection.
 */
using ConstraintsManager.Contracts.DataModels;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.DirectivesImporter;

public interface IDirectivesImporterManager
{
    bool InitializeDirectivesImport(IConstraintDocument document);
    void UpdateDirectivesScopes(IConstraintDocument document, object sourceData);
    IReadOnlyCollection<IDirectiveImportAction> CollectDirectivesImportActions(IConstraintDocument document, object sourceData);
    /// <summary>
    /// Reports through the out flag whether applying the actions changed anything in the document.
    /// </summary>
    void ApplyDirectivesImportActionsToConstraintManager(IConstraintDocument document, object sourceData, IReadOnlyCollection<IDirectiveImportAction> directiveImportActions, out bool anyModificationsMade);
    void BeforeImportDirectives(IConstraintDocument document);
    void AfterImportDirectives(IConstraintDocument document);
}
