/*
 * Presents the annular ring rule to the UI by wrapping its MinimumAnnularRingData records and
 * exposing their thickness. Thickness setters write inside an editing transaction and defer
 * clearing the cached display value until commit. The display value is built lazily from the
 * smallest and largest thickness among the records. Data-change notifications from the base class
 * re-raise thickness properties and rebuild that cache.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.ViewObjects.Queries;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

[ExportRule("AnnularRing", "Annular Ring", Rules.RuleClassType.Manufacturing)]
public class AnnularRing : BaseRule<MinimumAnnularRingData>
{
    private DisplayValue thicknessDisplayValue;

    protected override void Initialize()
    {
        // Layers are formatted and compared by the first reference scope only.
        RegisterCompatibleProperty(
            "Layers",
            "Layers",
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.FirstReferenceScope)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.FirstReferenceScope));

        RegisterCompatibleProperty(
            "Thickness",
            ThicknessTitle,
            x => GetDataValue(x, d => d.Thickness),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Thickness == data2.Thickness),
            false);
    }

    public override bool IsSimple => true;

    public AnnularRing()
    {
        RegisterDisplayProperty(nameof(ThicknessDisplayValue), () => ThicknessDisplayValue);
    }

    [OverviewProperty(nameof(Thickness), 0)]
    [ExportProperty(nameof(Thickness), nameof(Thickness), order: 0)]
    public LengthValue Thickness
    {
        get => GetPropertyValue(d => d.Thickness, nameof(Thickness));
        set
        {
            EditingService.DoInTransaction(() =>
            {
                // Unlike CurrentDataThickness, this setter goes through SetPropertyValues rather
                // than SetPropertyValue.
                SetPropertyValues(d => d.Thickness, value, nameof(Thickness));
                // The cache reset is queued for commit so the range is rebuilt from the committed
                // values, not mid-transaction.
                EditingService.ExecuteOnCommit(this, obj => obj.ResetThicknessDisplayValue());
            });
        }
    }

    public bool IsThicknessChanged
    {
        get
        {
            var values = GetPropertyValues(d => d.IsThicknessChanged, nameof(IsThicknessChanged));
            // A null result counts as unchanged, and one changed record is enough to report a
            // change.
            return values != null && values.Any(x => x);
        }
    }

    public string ThicknessTitle => "Thickness";

    public DisplayValue ThicknessDisplayValue
    {
        get
        {
            // Created on first read and reused until reset; thicknesses 0.1 and 0.2 give a range
            // from 0.1 to 0.2.
            return thicknessDisplayValue ?? (thicknessDisplayValue = new DisplayValue(this, ThicknessFrom,
                                                ThicknessTo, nameof(ThicknessDisplayValue)));
        }
    }

    protected void ResetThicknessDisplayValue()
    {
        // Clearing the field makes the next read rebuild the range from the current ThicknessFrom
        // and ThicknessTo.
        thicknessDisplayValue = null;
        OnPropertyChanged(nameof(ThicknessDisplayValue));
        OnDisplayValueReset();
    }

    public LengthValue? ThicknessFrom
    {
        get
        {
            var values = GetPropertyValues(d => d.Thickness, nameof(ThicknessFrom));
            // Yields null when GetPropertyValues returns null.
            return values?.Min();
        }
    }

    public LengthValue? ThicknessTo
    {
        get
        {
            var values = GetPropertyValues(d => d.Thickness, nameof(ThicknessTo));
            return values?.Max();
        }
    }

    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);

        OnPropertyChanged(nameof(Thickness));
        // Data may have changed underneath, so the cached range is dropped as well as the property
        // being renotified.
        ResetThicknessDisplayValue();
        OnPropertyChanged(nameof(CurrentDataThickness));
    }

    public override void ResetDisplayValues()
    {
        // Ending the batch in finally keeps begin and end paired even if the reset throws.
        BeginDisplayValueBatchReset();
        try
        {
            ResetThicknessDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    public override bool IsChanged => IsThicknessChanged;

    protected override void OnCurrentRuleChanged()
    {
        // The null-conditional call skips the collection notification when there are no scope
        // parts, but the property change is still raised.
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }

    public LengthValue CurrentDataThickness
    {
        get => GetPropertyValue(d => d.Thickness, nameof(CurrentDataThickness));
        set
        {
            EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(d => d.Thickness, value, nameof(CurrentDataThickness));
                EditingService.ExecuteOnCommit(this, x => x.ResetThicknessDisplayValue());
            });
        }
    }

    public override string Name => "AnnularRing";

    public override string Title => "Annular Ring";

    public override RuleClassType RuleClassType => RuleClassType.Manufacturing;
}
