/*
 * Rule modification info that carries the scope of the affected rules.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.Undo.ModInfo;

public interface IRuleByScopeModificationInfo : IRuleModificationInfoBase
{
    IScopeData Scope { get; }
}
