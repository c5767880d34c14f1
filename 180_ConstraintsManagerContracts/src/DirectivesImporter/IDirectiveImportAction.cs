/*
 * One pending change from a directive import: the target scope's description, type and class flag,
 * the sub-scopes to add and to remove, and the schematic constraints to apply.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.DirectivesImporter;

public interface IDirectiveImportAction
{
    string ScopeDescription { get; }
    ScopeType ScopeType { get; }
    bool IsClass { get; }

    IReadOnlyCollection<IScopeData> SubScopesToAdd { get; }
    IReadOnlyCollection<IScopeData> SubScopesToRemove { get; }
    IReadOnlyCollection<RT_SchConstraintsManager.ISchConstraint> Constraints { get; }
}
