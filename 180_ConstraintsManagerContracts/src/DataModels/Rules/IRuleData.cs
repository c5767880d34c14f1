using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.DataModels.Rules;

/// <summary>
/// A design rule: its kind, name, priority and the scope expressions it applies to. AutoId tells
/// rules apart within a session, UniqueId is the rule's id on the board.
/// </summary>
public interface IRuleData
{
    RuleType RuleType { get; }
    string Name { get; }
    string Comment { get; }
    ushort Priority { get; }
    bool IsEnabled { get; }
    bool IsAdvanced { get; }
    bool IsBinaryRule { get; }
    uint AutoId { get; }
    string UniqueId { get; }
    uint InstanceUniqueId { get; }
    string SrcBoardName { get; set; }
    string ImportedDirective { get; set; }

    /// <summary>
    /// A rule read back from the board keeps the id it already has; one without an id takes this.
    /// </summary>
    void SetUniqueIdIfEmpty(string uniqueId);
    string ScopeExpressionValue { get; }
    string ScopeExpression2Value { get; }
    IExpressionScopeData ExpressionScopeData { get; }
    IExpressionScopeData ExpressionScopeData2 { get; }
    event EventHandler ScopeExpressionChanged;
}
