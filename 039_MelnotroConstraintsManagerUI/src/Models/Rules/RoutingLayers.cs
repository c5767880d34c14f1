/*
 * Presents one or more routing-layer rule data items as a single editable rule, summarising which
 * layers are enabled. Layers builds its summary text by comparing the current rule's enabled layer
 * names with those of every rule in RulesData, and LayersDisplayValue caches a DisplayValue built
 * from that text. CurrentDataEnabledLayers lazily wraps the current rule's layers in
 * RoutingByLayer items and subscribes to their events. When a wrapper's properties change, the
 * cached display value is cleared while the wrapper list is kept. Rule switches, data
 * notifications and display resets rebuild the wrapper list as well.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Core.Utilities;
using Melnotro.ConstraintsManager.Implementation;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Constants;
using Melnotro.ConstraintsManager.UI.Editing;
using Melnotro.ConstraintsManager.UI.Extensions;
using Melnotro.ConstraintsManager.UI.Models.CalculatedRules.BaseClasses;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Singletons;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

[ExportRule("RoutingLayers", "Routing Layers", RuleClassType.Routing, ScopeGroupType.All, ScopeGroupType.Any)]
public class RoutingLayers : BaseRule<RoutingLayersData>
{
    /// <summary>
    /// Lazily built wrapper list, which holds event subscriptions on each item; ResetEnabledLayers
    /// detaches them before dropping it.
    /// </summary>
    private ObservableCollection<RoutingByLayer> currentDataEnabledLayers;
    /// <summary>
    /// Cached display object; null means it is rebuilt from Layers on the next read of
    /// LayersDisplayValue.
    /// </summary>
    private DisplayValue layersDisplayValue;

    [ExportProperty("Layers", null)]
    [OverviewProperty("Layers", 0)]
    public string Layers
    {
        get
        {
            // With no current rule data or no rules there is nothing to summarise, so the summary
            // is empty rather than undefined.
            if (RuleData == null || RulesData.Count == 0)
            {
                return string.Empty;
            }

            // Differing enabled layers across the rules yield UndefinedValue instead of a count.
            if (!AllRulesHaveSameLayers(out int layerCount))
            {
                return UndefinedValue;
            }

            // With one enabled layer its name is shown; the "1 Layers" fallback applies only if no
            // enabled entry is found.
            if (layerCount == 1)
            {
                return RuleData.RoutingLayers.FirstOrDefault(x => x.IsEnabled)?.Name ?? "1 Layers";
            }

            // Partial selection shows a count, e.g. 3 of 5 layers enabled gives "3 Layers"; when
            // every layer of the current rule is enabled the text is "All Layers".
            if (RuleData.RoutingLayers.Count != layerCount)
            {
                return $"{layerCount} Layers";
            }

            return "All Layers";
        }
    }

    public ObservableCollection<RoutingByLayer> CurrentDataEnabledLayers
    {
        get
        {
            if (currentDataEnabledLayers != null)
            {
                return currentDataEnabledLayers;
            }

            // Wrappers follow the layers' Order value, not their list position; missing rule data
            // gives an empty collection rather than null.
            currentDataEnabledLayers = new ObservableCollection<RoutingByLayer>(
                                        RuleData?.RoutingLayers?.OrderBy(x => x.Order)
                                                .Select(x => new RoutingByLayer(x, EditingService)) ?? Enumerable.Empty<RoutingByLayer>());

            foreach (var child in currentDataEnabledLayers)
            {
                // Enabling or disabling a layer refreshes the summary and reports the rule as
                // changed; changing events are forwarded so the edit can be tracked before it
                // applies.
                child.PropertyChanged += OnLayerEnabledChanged;
                child.PropertyChangingEvent += DataEnabledLayerChangingHandler;
            }

            return currentDataEnabledLayers;
        }
    }

    protected override void Initialize()
    {
        // Rules count as compatible when their Layers summary strings are equal.
        RegisterCompatibleProperty("Layers", "Layers",
            x => GetDataValue(x, d => d.Layers),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Layers == data2.Layers));

        RegisterDisplayProperty(nameof(LayersDisplayValue),
            () => LayersDisplayValue);
    }

    public DisplayValue LayersDisplayValue => layersDisplayValue ??= new DisplayValue(this, Layers,
        nameof(LayersDisplayValue));

    public override bool IsChanged
    {
        get
        {
            // Flattens the layer lists of all selected rules; a null result from GetPropertyValues
            // means nothing has changed.
            var lists = GetPropertyValues(data => data.RoutingLayers, "IsChanged");
            return lists != null && lists.SelectMany(x => x).Any(x => x.IsChanged);
        }
    }

    /// <summary>
    /// Passing false keeps the existing wrappers and their subscriptions, so only the cached text
    /// and its notifications are refreshed.
    /// </summary>
    protected void ResetLayersDisplayValue(bool resetEnabledLayers = true)
    {
        layersDisplayValue = null;

        if (resetEnabledLayers)
        {
            ResetEnabledLayers();
        }

        OnPropertyChanged(nameof(LayersDisplayValue));
        OnPropertyChanged(nameof(Layers));
        OnDisplayValueReset();
    }

    /// <summary>
    /// The out value is the number of layers enabled in the current rule, set even when the result
    /// is false.
    /// </summary>
    private bool AllRulesHaveSameLayers(out int ruleCount)
    {
        ruleCount = 0;
        if (RuleData == null || RulesData?.Count == 0)
        {
            return false;
        }

        string[] layers =
            RuleData.RoutingLayers.Where(x => x.IsEnabled).Select(x => x.Name).ToArray();
        ruleCount = layers.Length;

        // For each rule: if current enables A,B, a rule enabling A,B passes, one enabling only A
        // fails the count check, and one enabling A,C fails because C is not in the list.
        foreach (RoutingLayersData ruleData in RulesData ?? new ObservableCollectionEx<RoutingLayersData>())
        {
            if (ruleData.RoutingLayers.Count(x => x.IsEnabled) < layers.Length)
            {
                return false;
            }

            if (ruleData.RoutingLayers.Where(x => x.IsEnabled).Select(x => x.Name).Any(name => !layers.Contains(name)))
            {
                return false;
            }
        }

        return true;
    }

    private void ResetEnabledLayers()
    {
        if (currentDataEnabledLayers != null)
        {
            foreach (RoutingByLayer child in currentDataEnabledLayers)
            {
                // Handlers are removed before the list is dropped, so old wrappers no longer drive
                // this rule.
                child.PropertyChanged -= OnLayerEnabledChanged;
                child.PropertyChangingEvent -= DataEnabledLayerChangingHandler;
            }

            currentDataEnabledLayers = null;
        }

        // Raised even when no list existed, so bindings re-read the property and trigger a fresh
        // lazy build.
        OnPropertyChanged(nameof(CurrentDataEnabledLayers));
    }

    private void OnLayerEnabledChanged(object sender, PropertyChangedEventArgs e)
    {
        // The wrapper list is not rebuilt here because the sender is one of its own items.
        ResetLayersDisplayValue(false);
        OnRuleChanged();
    }

    private void DataEnabledLayerChangingHandler(object sender, Infrastructure.EventArgs.PropertyChangingEventArgsEx args)
    {
        OnRuleValueChanging(args);
    }

    public override bool IsSimple => true;

    public RoutingLayers()
    {
        SupportedScopeGroups.Add(ScopeGroupType.All);
        SupportedScopeGroups.Add(ScopeGroupType.Any);
    }

    public override bool AllowEmpty => false;

    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);
        NotifyPropertiesChangedImpl();
    }

    public override void ResetDisplayValues()
    {
        BeginDisplayValueBatchReset();
        // The batch is closed in finally, so a failing reset cannot leave batching open.
        try
        {
            ResetDisplayValuesImpl();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    protected override void OnCurrentRuleChanged()
    {
        CurrentDataScopeParts?.NotifyCollectionChanged();

        OnPropertyChanged(nameof(CurrentDataScopeParts));

        OnCurrentRuleChangedImpl();
    }

    private void OnCurrentRuleChangedImpl()
    {
        ResetLayersDisplayValue();
    }

    private void NotifyPropertiesChangedImpl()
    {
        ResetLayersDisplayValue();
    }

    private void ResetDisplayValuesImpl()
    {
        ResetLayersDisplayValue();
    }

    public override string Name => "RoutingLayers";
    public override string Title => "Routing Layers";
    public override RuleClassType RuleClassType => RuleClassType.Routing;
}
