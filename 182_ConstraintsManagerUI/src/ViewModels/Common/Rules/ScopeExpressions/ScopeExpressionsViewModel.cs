/*
 * Holds the view models for a rule's primary and secondary scope expressions, creating each one on
 * first access from the stored rule data, document, services and rule info provider. The secondary
 * view model exists only for binary rules and is null otherwise. RefreshErrors reads through the
 * properties, so calling it also creates any view model that is not built yet.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.ScopeExpressions;
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;

/// <summary>
///     Tab to edit primary and secondary scope expressions
/// </summary>
public sealed class ScopeExpressionsViewModel : ViewModelBase, IScopeExpressionsViewModel
{
    private readonly IRuleData ruleData;
    private readonly IConstraintDocument document;
    private readonly IViewModelBaseServices services;
    private readonly IRuleInfoProvider ruleInfoProvider;

    /// <summary>
    /// Null until first read through the matching property, then kept for the life of this object.
    /// </summary>
    private RuleScopeExpressionViewModel ruleScopeExpression;
    private RuleScopeExpressionViewModel ruleScopeExpression2;

    public ScopeExpressionsViewModel(IRuleData ruleData, IConstraintDocument document,
        IViewModelBaseServices services, IRuleInfoProvider ruleInfoProvider)
        : base(services.Messenger, services.UndoManager)
    {
        this.ruleData = ruleData;
        this.document = document;
        this.services = services;
        this.ruleInfoProvider = ruleInfoProvider;
    }

    public void RefreshErrors()
    {
        RuleScopeExpression?.RefreshErrors();
        RuleScopeExpression2?.RefreshErrors();
    }

    #region Implementation of IScopeExpressionsViewModel

    public IRuleScopeExpressionViewModel RuleScopeExpression => ruleScopeExpression ??
        (ruleScopeExpression = new RuleScopeExpressionViewModel(
            RuleScopeExpressionViewModel.ScopeExpressionKey, ruleData, services, document, ruleInfoProvider));

    public IRuleScopeExpressionViewModel? RuleScopeExpression2
    {
        get
        {
            // Once created, it is returned even if IsBinaryRule later reads false. While it is
            // null, IsBinaryRule is checked again on each access.
            if (ruleScopeExpression2 != null)
            {
                return ruleScopeExpression2;
            }

            // Secondary scope expression only available in the UI for Binary rules.
            if (ruleData.IsBinaryRule)
            {
                ruleScopeExpression2 = new RuleScopeExpressionViewModel(
                    RuleScopeExpressionViewModel.ScopeExpression2Key, ruleData, services, document, ruleInfoProvider);
                return ruleScopeExpression2;
            }

            return null;
        }
    }

    #endregion
}
