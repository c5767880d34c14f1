/*
 * Wraps one layer entry of a routing-layers rule so a view can toggle whether routing is allowed
 * on that layer. Order, identity and name are read straight through from the layer data. Setting
 * IsEnabled writes through the repository inside an undo transaction, raises its own change
 * notification and then runs the action supplied by the owner.
 */
#region Using directives

using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using System;

#endregion

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal sealed class RoutingByLayerItemViewModel : ViewModelBase
{
    private readonly IRoutingByLayerData layerData;
    private readonly IRepository repository;
    private readonly IRuleInfoProvider ruleInfoProvider;
    /// <summary>
    /// Owner-supplied action run after each IsEnabled change. It may be null, in which case nothing
    /// runs.
    /// </summary>
    private readonly Action callback;

    public RoutingByLayerItemViewModel(IRoutingByLayerData routingByLayerData, IRuleInfoProvider ruleInfoProvider, IRepository repository,
        IUndoManager undoManager, Action callback)
        : base(undoManager)
    {
        layerData = routingByLayerData;
        this.repository = repository;
        this.callback = callback;
        this.ruleInfoProvider = ruleInfoProvider;
    }

    public int Order => layerData.Order;

    public uint Identity => layerData.Identity;

    public string Name => layerData.Name;

    public bool IsEnabled
    {
        get => layerData.IsEnabled;
        set
        {
            // The undo description is formatted with the layer name and the new value. When no
            // provider was given, null is passed as the rule info.
            var context = RuleModificationContext.Create(
                string.Format(Properties.Resources.UndoCmdDesc_Routing_RoutingLayersAllowRouting, Name, value),
                ruleInfoProvider?.GetRuleInfo(), layerData.Rule.RuleType, layerData.Rule.AutoId);

            using (UndoManager.StartTransaction(context))
            {
                repository.Rules.RoutingLayersSetRoutingByLayerItem(layerData, value);
                OnPropertyChanged(nameof(IsEnabled));
                // Runs inside the transaction, after the write and the notification, so whatever
                // the owner recomputes sees the new state.
                callback?.Invoke();
            }
        }
    }
}
