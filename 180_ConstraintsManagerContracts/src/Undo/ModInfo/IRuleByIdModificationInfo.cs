/*
 * Rule modification info that identifies the affected rules by their rule type.
 */
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Contracts.Undo.ModInfo;

public interface IRuleByIdModificationInfo : IRuleModificationInfoBase
{
    RuleType RuleType { get; }
}
