/*
 * Presents the acute-angle manufacturing rule for editing, reading and writing the minimum angle
 * and the tracks-only flag through the BaseRule property helpers over AcuteAngleData. Edits made
 * through the setters update the data and then drop the cached DisplayValue objects, so the next
 * read rebuilds them from current values. When the underlying values differ, the bool property
 * reads as null and the angle is shown as a From–To range. NotifyPropertiesChanged and
 * ResetDisplayValues keep the bound properties and cached display values in step whenever the data
 * changes outside these setters.
 */
using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

[ExportRule("AcuteAngle", "Acute Angle", RuleClassType.Manufacturing)]
public class AcuteAngle : BaseRule<AcuteAngleData>
{
    /// <summary>
    /// Lazily built display caches; null means the next read of the matching DisplayValue property
    /// creates a fresh one from the current values.
    /// </summary>
    private DisplayValue? minimumAngleDisplayValue;
    private DisplayValue? checkTracksOnlyDisplayValue;

    protected override void Initialize()
    {
        // Each registration pairs a key and title with a formatter over a data item and an
        // equality check between two items; layers are compared by their layer scopes.
        RegisterCompatibleProperty("Layers", "Layers",
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Layer));

        RegisterCompatibleProperty("CheckTracksOnly", CheckTracksOnlyTitle,
            x => GetDataValue(x, d => BoolConverter.Convert(d.CheckTracksOnly)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.CheckTracksOnly == data2.CheckTracksOnly),
            false);

        RegisterCompatibleProperty("MinimumAngle", MinimumAngleTitle,
            x => GetDataValue(x, d => d.MinimumAngle),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MinimumAngle == data2.MinimumAngle),
            false);
    }

    public override bool IsSimple => true;

    /// <summary>
    /// Registers getters by property name, so the base class can fetch the current display objects
    /// through these lambdas.
    /// </summary>
    public AcuteAngle()
    {
        RegisterDisplayProperty(nameof(MinimumAngleDisplayValue), () => MinimumAngleDisplayValue);
        RegisterDisplayProperty(nameof(CheckTracksOnlyDisplayValue), () => CheckTracksOnlyDisplayValue);
    }

    [OverviewProperty("Min. Angle")]
    [ExportProperty("MinimumAngle", "Min. Angle")]
    public AngleDegreeValue MinimumAngle
    {
        get => GetPropertyValue<AngleDegreeValue>(data => data.MinimumAngle, nameof(MinimumAngle));
        // The reset is queued with ExecuteOnCommit, so the cached display value is rebuilt only
        // once the transaction commits, not partway through it.
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValues<AngleDegreeValue>(data => data.MinimumAngle, value, nameof(MinimumAngle), true);
            EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumAngleDisplayValue());
        });
    }

    public bool IsMinimumAngleChanged
    {
        get
        {
            var propertyValues =
                GetPropertyValues<bool>(data => data.IsMinimumAngleChanged, nameof(IsMinimumAngleChanged));
            // A null result counts as unchanged; otherwise a single flagged value is enough to
            // report a change.
            return propertyValues is not null && propertyValues.Any(x => x);
        }
    }

    public string MinimumAngleTitle => "Min. Angle";

    /// <summary>
    /// The cached object captures From and To at creation, so it stays stale until
    /// ResetMinimumAngleDisplayValue clears it.
    /// </summary>
    public DisplayValue MinimumAngleDisplayValue => minimumAngleDisplayValue ??= new DisplayValue(this,
        MinimumAngleFrom, MinimumAngleTo, nameof(MinimumAngleDisplayValue));

    protected void ResetMinimumAngleDisplayValue()
    {
        minimumAngleDisplayValue = null;
        OnPropertyChanged(nameof(MinimumAngleDisplayValue));
        // Raises the property change first and then signals the base class, which can coalesce
        // these signals inside a batch reset.
        OnDisplayValueReset();
    }

    public AngleDegreeValue? MinimumAngleFrom
    {
        get
        {
            var propertyValues =
                GetPropertyValues<AngleDegreeValue>(data => data.MinimumAngle, nameof(MinimumAngleFrom));
            if (propertyValues is null)
                return null;
            // The lowest angle becomes the lower end of the displayed range; for values 30 and 45,
            // From is 30 and To is 45.
            return propertyValues.Min();
        }
    }

    public AngleDegreeValue? MinimumAngleTo
    {
        get
        {
            var propertyValues =
                GetPropertyValues<AngleDegreeValue>(data => data.MinimumAngle, nameof(MinimumAngleTo));
            if (propertyValues is null)
                return null;
            return propertyValues.Max();
        }
    }

    [OverviewProperty("Tracks Only", 1)]
    [ExportProperty("CheckTracksOnly", "Tracks Only", null, 1)]
    public bool? CheckTracksOnly
    {
        get
        {
            // Reports null when the values disagree, for example true and false, so the view can
            // show a mixed state.
            if (!AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.CheckTracksOnly, nameof(CheckTracksOnly))))
                return null;
            return GetPropertyValue<bool>(data => data.CheckTracksOnly, nameof(CheckTracksOnly));
        }
        set
        {
            // A null assignment, such as one coming back from a mixed-state control, is ignored
            // and leaves the data untouched.
            if (value.HasValue)
            {
                SetPropertyValues<bool>(data => data.CheckTracksOnly, value.Value, nameof(CheckTracksOnly), true);
            }
        }
    }

    public bool IsCheckTracksOnlyChanged
    {
        get
        {
            var propertyValues =
                GetPropertyValues<bool>(data => data.IsCheckTracksOnlyChanged, nameof(IsCheckTracksOnlyChanged));
            return propertyValues is not null && propertyValues.Any(x => x);
        }
    }

    public string CheckTracksOnlyTitle => "Tracks Only";

    public DisplayValue CheckTracksOnlyDisplayValue =>
        checkTracksOnlyDisplayValue ??= new DisplayValue(this, CheckTracksOnly, nameof(CheckTracksOnlyDisplayValue));

    protected void ResetCheckTracksOnlyDisplayValue()
    {
        checkTracksOnlyDisplayValue = null;
        OnPropertyChanged(nameof(CheckTracksOnlyDisplayValue));
        OnDisplayValueReset();
    }

    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);

        // Each value property is raised before its display value is reset, and the CurrentData
        // variants are raised as well because they read the same fields.
        OnPropertyChanged(nameof(MinimumAngle));
        ResetMinimumAngleDisplayValue();
        OnPropertyChanged(nameof(CheckTracksOnly));
        ResetCheckTracksOnlyDisplayValue();
        OnPropertyChanged(nameof(CurrentDataMinimumAngle));
        OnPropertyChanged(nameof(CurrentDataCheckTracksOnly));
    }

    public override void ResetDisplayValues()
    {
        // The finally block ensures EndDisplayValueBatchReset runs even if a reset throws, so the
        // batch is never left open.
        BeginDisplayValueBatchReset();
        try
        {
            ResetMinimumAngleDisplayValue();
            ResetCheckTracksOnlyDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    /// <summary>
    /// The rule counts as changed if either field reports a change on any of its values.
    /// </summary>
    public override bool IsChanged => IsMinimumAngleChanged || IsCheckTracksOnlyChanged;

    protected override void OnCurrentRuleChanged()
    {
        // The null-conditional call skips the collection notification when there are no scope
        // parts, but the property change is still raised.
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }

    public AngleDegreeValue CurrentDataMinimumAngle
    {
        get => GetPropertyValue<AngleDegreeValue>(data => data.MinimumAngle, nameof(CurrentDataMinimumAngle));
        // Writes through the single-value SetPropertyValue rather than SetPropertyValues, and
        // defers the display reset to commit like MinimumAngle does.
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue<AngleDegreeValue>(data => data.MinimumAngle, value, nameof(CurrentDataMinimumAngle));
            EditingService.ExecuteOnCommit(this, x => x.ResetMinimumAngleDisplayValue());
        });
    }

    public bool CurrentDataCheckTracksOnly
    {
        get => GetPropertyValue<bool>(data => data.CheckTracksOnly, nameof(CurrentDataCheckTracksOnly));
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue(data => data.CheckTracksOnly, value, nameof(CurrentDataCheckTracksOnly));
            EditingService.ExecuteOnCommit(this, x => x.ResetCheckTracksOnlyDisplayValue());
        });
    }

    public override string Name => "AcuteAngle";
    public override string Title => "Acute Angle";
    public override RuleClassType RuleClassType => RuleClassType.Manufacturing;
}
