/*
 * Exposes two scope expression view models built eagerly from plain strings, for use when no rule
 * data is available. Both are non-null after construction, and RefreshErrors is forwarded to each.
 */
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.ScopeExpressions;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;

/// <summary>
///     View model of the grouped scope expressions when no data source (rule data) is available
/// </summary>
public sealed class SimpleScopeExpressionsViewModel : ViewModelBase, IScopeExpressionsViewModel
{
    public SimpleScopeExpressionsViewModel(string scopeExpression1, string scopeExpression2,
        IViewModelBaseServices services)
        : base(services.Messenger, services.UndoManager)
    {
        // Unlike the rule-backed version, the second expression is always created here, with no
        // binary-rule check.
        RuleScopeExpression = new SimpleRuleScopeExpressionViewModel(scopeExpression1, services);
        RuleScopeExpression2 = new SimpleRuleScopeExpressionViewModel(scopeExpression2, services);
    }

    public void RefreshErrors()
    {
        RuleScopeExpression?.RefreshErrors();
        RuleScopeExpression2?.RefreshErrors();
    }

    #region Implementation of IScopeExpressionsViewModel

    public IRuleScopeExpressionViewModel RuleScopeExpression { get; }

    public IRuleScopeExpressionViewModel RuleScopeExpression2 { get; }

    #endregion
}
