/*
 * Exposes a routing-priority rule's single integer priority to the view. The value is read from
 * the rule data held by the base rule view model on every access. There is no setter here, and the
 * constructor only passes its dependencies on to the base class.
 */
#region Using directives

using ConstraintsManager.Contracts.DataModels.Rules.Physical;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

#endregion

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal sealed class RoutingPriorityViewModel: BaseRuleViewModel<IRoutingPriorityData>
{
    #region Constructors

    public RoutingPriorityViewModel(IRoutingPriorityData ruleData, IRepository repository, IMessenger messenger,
        IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
        : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
    }

    #endregion // Constructors

    #region Properties

    public int RoutingPriority => RuleData.RoutingPriority;

    #endregion // Properties
}
