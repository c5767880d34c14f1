/*
 * Exposes a rule's two scope expression editors and a call that refreshes their error state.
 */
using ConstraintsManager.UI.ViewModels.Common.ScopeExpressions;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;

public interface IScopeExpressionsViewModel
{
    IRuleScopeExpressionViewModel RuleScopeExpression { get; }

    IRuleScopeExpressionViewModel RuleScopeExpression2 { get; }

    void RefreshErrors();
}
