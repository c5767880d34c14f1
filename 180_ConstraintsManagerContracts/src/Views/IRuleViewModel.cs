/*
 * Read-only view of one rule: unique id, type, name, comment, two scope expression values, a
 * 16-bit priority and a binary-rule flag.
 */
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Contracts.Views;

public interface IRuleViewModel
{
    uint ObjectUniqueId { get; }
    RuleType RuleType { get; }
    string Name { get; }
    string Comment { get; }
    string ScopeExpressionValue { get; }
    string ScopeExpression2Value { get; }
    ushort Priority { get; }
    bool IsBinaryRule { get; }
}
