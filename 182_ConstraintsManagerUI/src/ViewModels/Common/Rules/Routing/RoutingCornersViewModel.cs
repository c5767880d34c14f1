/*
 * Exposes a routing-corners rule to the view: the minimum and maximum setback lengths and the
 * corner type. Each is read directly from the rule data on every access, with no setters or
 * caching here. The constructor only passes its dependencies on to the base rule view model.
 */
#region Using directives

using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using ConstraintsManager.Contracts.Undo;

#endregion

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal sealed class RoutingCornersViewModel : BaseRuleViewModel<IRoutingCornersData>
{
    public RoutingCornersViewModel(IRoutingCornersData ruleData, IRepository repository, IMessenger messenger,
        IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
        : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
    }

    #region Properties

    public LengthValue MinSetBack => RuleData.MinSetBack;

    public LengthValue MaxSetBack => RuleData.MaxSetBack;

    public RoutingCornerType CornerType => RuleData.CornerType;

    #endregion // Properties
}
