/*
 * Exports and imports constraint sets of an IConstraintDocument through the main IRepository.
 * Export is given a ConstraintSetType and the selected scopes, while Import additionally receives
 * an IMessenger.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IConstraintSetImportExportProvider
{
    /// <summary>
    /// Each selected item is a positive/negative scope pair. selectedRules is optional and defaults
    /// to null.
    /// </summary>
    void Export(
        IConstraintDocument document,
        IRepository mainRepository,
        ConstraintSetType constraintSetType,
        IReadOnlyList<(IScopeData positive, IScopeData negative)> selectedItems,
        IReadOnlyList<IRuleData>? selectedRules = null);

    void Import(
        IConstraintDocument document,
        IRepository mainRepository,
        IMessenger messenger);
}
