/*
 * Presents the vias-under-SMD rule, which has a single Allow flag and is limited to the
 * design-only scope group. Its Allow property reads as null when the values disagree, ignores null
 * writes, and keeps a lazily built DisplayValue that is dropped whenever the data changes.
 * Compatibility checks cover layer and footprint scopes as well as the flag itself.
 */
using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

/// <summary>
/// The design-only scope group is declared here and is also added to SupportedScopeGroups in the
/// constructor.
/// </summary>
[ExportRule("ViasUnderSMD", "Vias under SMD", RuleClassType.PlanePadConnections,
    new[] { ScopeGroupType.DesignOnly })]
public class ViasUnderSMD : BaseRule<ViasUnderSMDData>
{
    private DisplayValue? allowDisplayValue;

    protected override void Initialize()
    {
        RegisterCompatibleProperty("Layers", "Layers",
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Layer));

        // Footprint scopes take part in compatibility alongside layers, so two rule items that
        // differ only in footprints are not treated as equal.
        RegisterCompatibleProperty("Footprints", "Footprints",
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Footprint)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Footprint));

        RegisterCompatibleProperty("Allow", AllowTitle,
            x => GetDataValue(x, d => BoolConverter.Convert(d.Allow)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Allow == data2.Allow),
            false);
    }

    public ViasUnderSMD()
    {
        SupportedScopeGroups.Add(ScopeGroupType.DesignOnly);

        RegisterDisplayProperty(nameof(AllowDisplayValue), () => AllowDisplayValue);
    }

    [OverviewProperty("Allow")]
    [ExportProperty("Allow", "Allow")]
    public bool? Allow
    {
        get
        {
            // With mixed true and false values the getter yields null; otherwise it returns the
            // shared value.
            if (!AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.Allow, nameof(Allow))))
                return null;
            return GetPropertyValue<bool>(data => data.Allow, nameof(Allow));
        }
        set
        {
            // Null leaves the data unchanged, so a mixed-state control does not overwrite the
            // differing values.
            if (value.HasValue)
            {
                SetPropertyValues<bool>(data => data.Allow, value.Value, nameof(Allow), true);
            }
        }
    }

    public bool IsAllowChanged
    {
        get
        {
            var propertyValues = GetPropertyValues<bool>(data => data.IsAllowChanged, nameof(IsAllowChanged));
            // Null values read as false; otherwise any single true value marks the rule as
            // changed.
            return propertyValues is not null && propertyValues.Any(x => x);
        }
    }

    public string AllowTitle => "Allow";

    // The flag is captured when the DisplayValue is built and is refreshed only after
    // ResetAllowDisplayValue clears the cache.
    public DisplayValue AllowDisplayValue =>
        allowDisplayValue ??= new DisplayValue(this, Allow, nameof(AllowDisplayValue));

    protected void ResetAllowDisplayValue()
    {
        allowDisplayValue = null;
        OnPropertyChanged(nameof(AllowDisplayValue));
        OnDisplayValueReset();
    }

    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);

        OnPropertyChanged(nameof(Allow));
        // Resetting after the property change makes the next read of AllowDisplayValue reflect the
        // new data.
        ResetAllowDisplayValue();
        OnPropertyChanged(nameof(CurrentDataAllow));
    }

    public override void ResetDisplayValues()
    {
        // Begin and End are paired through finally even though only one value is reset here.
        BeginDisplayValueBatchReset();
        try
        {
            ResetAllowDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    public override bool IsChanged => IsAllowChanged;

    protected override void OnCurrentRuleChanged()
    {
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }

    public bool CurrentDataAllow
    {
        get => GetPropertyValue<bool>(data => data.Allow, nameof(CurrentDataAllow));
        // The cache reset is queued until the transaction commits, so bindings see the committed
        // value.
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue<bool>(data => data.Allow, value, nameof(CurrentDataAllow));
            EditingService.ExecuteOnCommit(this, x => x.ResetAllowDisplayValue());
        });
    }

    public override string Name => "ViasUnderSMD";
    public override string Title => "Vias under SMD";
    public override RuleClassType RuleClassType => RuleClassType.PlanePadConnections;
}
