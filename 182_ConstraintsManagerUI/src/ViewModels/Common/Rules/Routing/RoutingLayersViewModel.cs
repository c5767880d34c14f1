/*
 * Shows which layers allow routing for a routing-layers rule. One item view model is built per
 * layer, sorted by layer order. Each item calls back after a toggle so the Layers summary text is
 * re-announced. Only Layers and Items are reported as trackable, compared without regard to case.
 * After an undo, the items are rebuilt from the rule data before the base refresh runs.
 */
#region Using directives

using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Messages.Rules;
using Infrastructure.Messaging.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

#endregion

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal sealed class RoutingLayersViewModel: BaseRuleViewModel<IRoutingLayersData>, ITrackableViewModel
{
    #region Constructors

    public RoutingLayersViewModel(IRoutingLayersData ruleData, IRepository repository, IMessenger messenger,
        IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
        : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        // The collection must exist before RefreshItems, which clears and refills it.
        Items = new ObservableCollection<RoutingByLayerItemViewModel>();
        RefreshItems();
    }

    private readonly HashSet<string> trackableProperties = new(System.StringComparer.OrdinalIgnoreCase)
    {
            nameof(Layers), nameof(Items)
    };

    #endregion // Constructors

    #region Methods

    public void RefreshItems()
    {
        Items.Clear();

        // Sorting by Order keeps the list in layer order whatever order the data enumerates in.
        foreach (var routingByLayerData in RuleData.RoutingLayers.OrderBy(layer => layer.Order))
        {
            // Each item's callback re-raises Layers, so the summary updates after a single toggle.
            Items.Add(
                new RoutingByLayerItemViewModel(routingByLayerData, RuleInfoProvider, Repository, UndoManager,
                    () => OnPropertyChanged(nameof(RoutingLayersViewModel.Layers))));
        }
    }

    #endregion // Methods

    #region Properties

    public string Layers
    {
        get
        {
            // All returns true for an empty list, so a rule with no layers shows the all-layers
            // text.
            if (Items.All(item => item.IsEnabled))
                return Properties.Resources.ViewModel_Rule_AllLayers;

            // With 3 of 5 layers enabled the text is "3" followed by the plural word. A count of 1
            // uses the singular, and 0 uses the plural.
            var count = Items.Count(item => item.IsEnabled);

            return $@"{count} {(count == 1 ? Properties.Resources.ViewModel_Layer : Properties.Resources.ViewModel_Layers)}";
        }
    }

    public ObservableCollection<RoutingByLayerItemViewModel> Items { get; }

    public bool IsSupportTracking(string propertyName)
    {
        return trackableProperties.Contains(propertyName);
    }

    public override void RefreshViewForUndo()
    {
        // Items are rebuilt first so the base refresh works with wrappers over the restored data.
        RefreshItems();
        base.RefreshViewForUndo();
    }

    #endregion // Properties
}
