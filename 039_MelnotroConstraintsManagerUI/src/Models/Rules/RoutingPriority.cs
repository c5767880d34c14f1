/*
 * Presents the integer routing priority of one or more rule data items as a single editable rule.
 * Priority and CurrentDataPriority read and write the priority through transactions on
 * EditingService, and each defers clearing the cached PriorityDisplayValue until the transaction
 * commits. The display value shows a range from PriorityFrom to PriorityTo, the lowest and highest
 * priority across the selected rules. Data-change notifications and display resets clear that
 * cache, so its next read rebuilds it from the current values.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Core.Utilities;
using Melnotro.ConstraintsManager.Implementation;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Constants;
using Melnotro.ConstraintsManager.UI.Models.CalculatedRules.BaseClasses;
using Melnotro.ConstraintsManager.UI.Models.Presenters;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

[ExportRule("RoutingPriority", "Routing Priority", RuleClassType.Routing, ScopeGroupType.All)]
public class RoutingPriority : BaseRule<RoutingPriorityData>
{
    /// <summary>
    /// Cached range display; null forces a rebuild from PriorityFrom and PriorityTo on next read.
    /// </summary>
    private DisplayValue priorityDisplayValue;

    [ExportProperty("Priority", null)]
    [OverviewProperty("Priority", 0)]
    public int Priority
    {
        get => GetPropertyValue(data => data.Priority);
        // Writes the value to all selected rule data with changing notifications raised; the
        // display reset is queued to run only once the transaction commits.
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValues(data => data.Priority, value, raisePropertyChanging: true);
            EditingService.ExecuteOnCommit(this, obj => obj.ResetPriorityDisplayValue());
        });
    }

    public bool IsPriorityChanged
    {
        get
        {
            var lists = GetPropertyValues(data => data.IsPriorityChanged, "IsPriorityChanged");
            // True if any selected rule reports a priority change; a null list counts as
            // unchanged.
            return lists != null && lists.Any(x => x);
        }
    }

    public string PriorityTitle => "Priority";

    /// <summary>
    /// Built from the range rather than a single value, so mixed priorities show as a span.
    /// </summary>
    public DisplayValue PriorityDisplayValue => priorityDisplayValue ??= new DisplayValue(this, PriorityFrom, PriorityTo,
        nameof(PriorityDisplayValue));

    protected void ResetPriorityDisplayValue()
    {
        priorityDisplayValue = null;

        OnPropertyChanged(nameof(PriorityDisplayValue));
        OnDisplayValueReset();
    }

    public int? PriorityFrom
    {
        get
        {
            var values = GetPropertyValues(data => data.Priority, "PriorityFrom");
            // Lowest selected priority, e.g. priorities 2, 5 and 3 give 2 here and 5 for
            // PriorityTo; null when GetPropertyValues returns null.
            return values?.Min();
        }
    }

    public int? PriorityTo
    {
        get
        {
            var values = GetPropertyValues(data => data.Priority, "PriorityTo");
            return values?.Max();
        }
    }

    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);

        // Priority is re-announced and the cache cleared so bindings and the range display reflect
        // data changed outside these setters.
        OnPropertyChanged(nameof(Priority));
        ResetPriorityDisplayValue();

        OnPropertyChanged(nameof(CurrentDataPriority));
    }

    public override void ResetDisplayValues()
    {
        BeginDisplayValueBatchReset();
        // The batch is closed in finally, so a failing reset cannot leave batching open.
        try
        {
            ResetPriorityDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    public override bool IsChanged => IsPriorityChanged;

    protected override void OnCurrentRuleChanged()
    {
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }

    public int CurrentDataPriority
    {
        get => GetPropertyValue(data => data.Priority);
        // Uses the singular SetPropertyValue without the changing-notification flag, unlike
        // Priority, then defers the same display reset to commit.
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue(data => data.Priority, value);
            EditingService.ExecuteOnCommit(this, x => x.ResetPriorityDisplayValue());
        });
    }

    protected override void Initialize()
    {
        // Rules with matching layer scope are treated as compatible under the "Layers" key, as
        // well as by priority.
        RegisterCompatibleProperty("Layers", "Layers",
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);
        // Rules are also compatible under the "Priority" key when their priority values are equal.
        RegisterCompatibleProperty(
            "Priority",
            PriorityTitle,
            x => GetDataValue(x, d => d.Priority),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Priority == data2.Priority));
    }

    public RoutingPriority()
    {
        SupportedScopeGroups.Add(ScopeGroupType.All);

        // Registers the range display so it can be reached by property name.
        RegisterDisplayProperty(nameof(PriorityDisplayValue), () => PriorityDisplayValue);
    }

    public override bool AllowEmpty => false;

    public override string Name => "RoutingPriority";

    public override string Title => "Routing Priority";

    public override RuleClassType RuleClassType => RuleClassType.Routing;
}
