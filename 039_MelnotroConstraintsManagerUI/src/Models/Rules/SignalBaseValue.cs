/*
 * Holds one voltage setting, Maximum, for a simple signal-integrity rule on SignalBaseValueData.
 * Maximum works through the plural value helpers and CurrentDataMaximum through the singular ones,
 * each setter wrapped in an EditingService transaction with the display reset handed to
 * ExecuteOnCommit. The cached MaximumDisplayValue covers the minimum to maximum of the gathered
 * Maximum values. Data-change notifications and ResetDisplayValues clear that cache so it is
 * rebuilt on the next read.
 */
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;
using Implementation.Attributes;
using Implementation.Rules;
using Infrastructure.Attributes;
using Abstractions;

[ExportRule(
    "SignalBaseValue", "Signal Base Value",
    RuleClassType.SignalIntegrity, null
)]
public class SignalBaseValue : BaseRule<SignalBaseValueData>
{
    /// <summary>
    /// Cached display range; stays null until MaximumDisplayValue is first read after a reset.
    /// </summary>
    private DisplayValue _maximumDisplayValue;

    protected override void Initialize()
    {
        // Compatibility of two data items is decided by plain equality of their Maximum values.
        RegisterCompatibleProperty(nameof(Maximum), nameof(Maximum),
            data => GetDataValue(data, d => d.Maximum),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) =>
                data1.Maximum == data2.Maximum), false);
    }

    public override bool IsSimple => true;

    public SignalBaseValue()
    {
        RegisterDisplayProperty(nameof(MaximumDisplayValue),
            () => MaximumDisplayValue);
    }

    [OverviewProperty(nameof(Maximum))]
    [ExportProperty(nameof(Maximum), nameof(Maximum), null, 0, true)]
    public ElectricVoltageValue Maximum
    {
        get => GetPropertyValue<ElectricVoltageValue>(data => data.Maximum, nameof(Maximum));
        set
        {
            EditingService.DoInTransaction(() =>
            {
                // Passes true as the last argument, which the single-item CurrentDataMaximum
                // setter does not.
                SetPropertyValues(data => data.Maximum, value, nameof(Maximum), true);
                // Queues the display reset on the editing service instead of running it directly
                // in the transaction.
                EditingService.ExecuteOnCommit<SignalBaseValue>(this, obj =>
                {
                    obj.ResetMaximumDisplayValue();
                });
            });
        }
    }

    public bool IsMaximumChanged
    {
        get
        {
            var isChanged = GetPropertyValues<bool>(data => data.IsMaximumChanged, nameof(IsMaximumChanged));
            // Missing values are reported as unchanged; otherwise any single true flag makes the
            // result true.
            if (isChanged == null)
            {
                return false;
            }
            return isChanged.Any(x => x);
        }
    }

    public string MaximumTitle => "Maximum";

    public DisplayValue MaximumDisplayValue =>
        _maximumDisplayValue ??=
            new DisplayValue(this, MaximumFrom, MaximumTo,
                nameof(MaximumDisplayValue));

    protected void ResetMaximumDisplayValue()
    {
        // The cache is nulled before the event so handlers that read the property see a fresh
        // range.
        _maximumDisplayValue = null;
        OnPropertyChanged(nameof(MaximumDisplayValue));
        OnDisplayValueReset();
    }

    public ElectricVoltageValue? MaximumFrom
    {
        get
        {
            var pair = GetPropertyValues<ElectricVoltageValue>(data => data.Maximum, nameof(MaximumFrom));
            if (pair == null)
            {
                return null;
            }

            return pair.Min();
        }
    }

    public ElectricVoltageValue? MaximumTo
    {
        get
        {
            var pair = GetPropertyValues<ElectricVoltageValue>(data => data.Maximum, nameof(MaximumTo));
            if (pair == null)
            {
                return null;
            }

            // Upper end of the display range: the largest Maximum among the gathered values.
            return pair.Max();
        }
    }

    protected override void NotifyPropertiesChanged(object sender,
        DataChangingSource e)
    {
        // The base class notifies first; then Maximum, the display cache and CurrentDataMaximum
        // are refreshed.
        base.NotifyPropertiesChanged(sender, e);
        OnPropertyChanged(nameof(Maximum));
        ResetMaximumDisplayValue();
        OnPropertyChanged(nameof(CurrentDataMaximum));
    }

    public override void ResetDisplayValues()
    {
        BeginDisplayValueBatchReset();
        // The finally block ends the batch even when the reset fails.
        try
        {
            ResetMaximumDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    public override bool IsChanged => IsMaximumChanged;

    /// <summary>
    /// The scope parts are notified only when they exist, then the property itself is raised.
    /// </summary>
    protected override void OnCurrentRuleChanged()
    {
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }

    public ElectricVoltageValue CurrentDataMaximum
    {
        get => GetPropertyValue<ElectricVoltageValue>(data => data.Maximum, nameof(CurrentDataMaximum));
        set
        {
            EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.Maximum, value, nameof(CurrentDataMaximum));
                EditingService.ExecuteOnCommit<SignalBaseValue>(this, x =>
                {
                    x.ResetMaximumDisplayValue();
                });
            });
        }
    }

    public override string Name => "SignalBaseValue";

    public override string Title => "Signal Base Value";

    public override RuleClassType RuleClassType => RuleClassType.SignalIntegrity;
}
