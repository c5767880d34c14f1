/*
 * Edits the minimum, maximum and measurement method of a hole size rule across the rule's
 * HoleSizeData items. Each property reads from those items through the base class: either a single
 * value, or a From/To pair taken as the lowest and highest value over all items. The Minimum and
 * Maximum setters write inside an editing transaction and schedule a reset of the cached display
 * value for when it commits. The next read then rebuilds that value from fresh From/To bounds.
 * Initialize registers comparers whose minimum and maximum values are lengths for the Absolute
 * method and percentages for any other method.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Counts;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;
using DevExpress.Mvvm;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

/// <summary>
/// The name, title and rule class given here are the same three values returned by the Name, Title
/// and RuleClassType overrides at the end of the class.
/// </summary>
[ExportRule("HoleSize", "Hole Size", RuleClassType.Manufacturing)]
public class HoleSize : BaseRule<HoleSizeData>
{
    #region Members

    /// <summary>
    /// Display values are built on first read and cached here; a null field means the next read of
    /// the display property rebuilds it from the current bounds.
    /// </summary>
    private DisplayValue? minimumDisplayValue;
    private DisplayValue? maximumDisplayValue;
    /// <summary>
    /// Static, so a single map is shared by every HoleSize instance; it is filled on the first read
    /// of AvailableMeasurementMethods and kept afterwards.
    /// </summary>
    private static Dictionary<HoleSizeMeasurementMethod, string>? availableMeasurementMethods;

    #endregion

    public HoleSizeMeasurementMethod? Method
    {
        get
        {
            return GetPropertyValue(data => data.MeasurementMethod, "Method");
        }
        set
        {
            SetPropertyValues<HoleSizeMeasurementMethod?>(data => data.MeasurementMethod, value, "Method", true);
            // Both flags derive from MeasurementMethod, so they are raised here to keep bindings
            // in step after the method changes.
            OnPropertyChanged("IsMethodRange");
            OnPropertyChanged("IsAbsoluteMethod");
        }
    }

    public override bool IsSimple
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Gets whether the method values differ.
    /// </summary>
    /// <value><c>true</c> if they differ; otherwise, <c>false</c>.</value>
    public bool IsMethodRange
    {
        get
        {
            var values = GetPropertyValues(data => data.MeasurementMethod, "IsMethodRange");
            // The enum values are cast to int so AllEnumHaveSameValues can compare them; the
            // result is true when the items disagree on their method.
            return !AllEnumHaveSameValues(values?.Select(x => (int) x));
        }
    }

    public bool IsAbsoluteMethod
    {
        get
        {
            // With two items, one Absolute and one not, IsMethodRange is true, so this returns
            // false even though one item is Absolute.
            return !IsMethodRange && Method == HoleSizeMeasurementMethod.Absolute;
        }
    }

    public RelativePercentValue MinimumPercents
    {
        get
        {
            return GetPropertyValue(data => data.MinimumPercents, "MinimumPercents");
        }
        set
        {
            SetPropertyValues(data => data.MinimumPercents, value, "MinimumPercents", true);
        }
    }

    public RelativePercentValue? MinimumPercentsFrom
    {
        get
        {
            var values = GetPropertyValues(data => data.MinimumPercents, "MinimumPercentsFrom");
            // For items holding 10% and 25%, MinimumPercentsFrom is 10% and MinimumPercentsTo is
            // 25%.
            return values?.Min();
        }
    }

    public RelativePercentValue? MinimumPercentsTo
    {
        get
        {
            var values = GetPropertyValues(data => data.MinimumPercents, "MinimumPercentsTo");
            return values?.Max();
        }
    }

    public RelativePercentValue MaximumPercents
    {
        get
        {
            return GetPropertyValue(data => data.MaximumPercents, "MaximumPercents");
        }
        set
        {
            SetPropertyValues(data => data.MaximumPercents, value, "MaximumPercents", true);
        }
    }

    public RelativePercentValue? MaximumPercentsFrom
    {
        get
        {
            var values = GetPropertyValues(data => data.MaximumPercents, "MaximumPercentsFrom");
            return values?.Min();
        }
    }

    public RelativePercentValue? MaximumPercentsTo
    {
        get
        {
            var values = GetPropertyValues(data => data.MaximumPercents, "MaximumPercentsTo");
            return values?.Max();
        }
    }

    #region Overrides of BaseRule

    protected override void Initialize()
    {
        // The same Minimum entry shows a percentage or a length depending on each item's method,
        // as chosen by GetMinimumValue and GetMaximumValue below.
        RegisterCompatibleProperty("Minimum", MinimumTitle,
            x => GetMinimumValue(x),
            (d1, d2) => CompareValues(d1, d2, false));
        RegisterCompatibleProperty("Maximum", MaximumTitle,
            x => GetMaximumValue(x), 
            (d1, d2) => CompareValues(d1, d2, true));
        // The method is shown as its display string, looked up in the map of all enum values built
        // by AvailableMeasurementMethods.
        RegisterCompatibleProperty("MeasurementMethod", "Measurement Method", 
            x => GetDataValue(x, (HoleSizeData d) => AvailableMeasurementMethods[d.MeasurementMethod]),
            (d, d1) => CompareValues(d, d1, (data1, data2) => data1.MeasurementMethod == data2.MeasurementMethod));
    }
    
    /// <summary>
    /// Items count as compatible only if both pass IsPassedDataCorrect and share a method; only
    /// then is the field for that method compared. For example, with both items Absolute and
    /// maximum true, only the Maximum lengths are compared and the percentages are ignored.
    /// </summary>
    private bool CompareValues(IRuleData ruleData1, IRuleData ruleData2, bool maximum)
    {
        if (!IsPassedDataCorrect(ruleData1, ruleData2, out var data1, out var data2))
            return false;

        if (data1.MeasurementMethod != data2.MeasurementMethod)
            return false;

        if (maximum)
        {
            return data1.MeasurementMethod == HoleSizeMeasurementMethod.Absolute ? 
                data1.Maximum == data2.Maximum : 
                data1.MaximumPercents == data2.MaximumPercents;
        }

        return data1.MeasurementMethod == HoleSizeMeasurementMethod.Absolute ? 
            data1.Minimum == data2.Minimum : 
            data1.MinimumPercents == data2.MinimumPercents;
    }

    private object? GetMaximumValue(IRuleData ruleData)
    {
        var data = ruleData as HoleSizeData;
        // The cast to object? gives both branches a common type; when data is null,
        // data?.MaximumPercents yields null.
        return data == null || data.MeasurementMethod != HoleSizeMeasurementMethod.Absolute
            ? (object?) data?.MaximumPercents
            : data.Maximum;
    }

    private object? GetMinimumValue(IRuleData ruleData)
    {
        var data = ruleData as HoleSizeData;
        return data == null || data.MeasurementMethod != HoleSizeMeasurementMethod.Absolute
            ? (object?) data?.MinimumPercents
            : data.Minimum;
    }

    public override bool AllowEmpty
    {
        get { return false; }
    }

    /// <summary>
    /// Registers getters rather than values, so each display value is built only when it is first
    /// requested.
    /// </summary>
    public HoleSize()
    {
        RegisterDisplayProperty("MinimumDisplayValue", () => MinimumDisplayValue);
        RegisterDisplayProperty("MaximumDisplayValue", () => MaximumDisplayValue);
    }
    #region Minimum

    [OverviewProperty("Minimum", 0)]
    [ExportProperty("Minimum", "Minimum", order:0)]
    public LengthValue Minimum
    {
        get
        {
            return GetPropertyValue(x => x.Minimum, "Minimum");
        }
        set
        {
            // The write and the reset run in one transaction; deferring the reset to commit
            // rebuilds the display value only after all of the transaction's writes are in place.
            EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(x => x.Minimum, value, "Minimum", true);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumDisplayValue());
            });
        }
    }

    public bool IsMinimumChanged
    {
        get
        {
            var values = GetPropertyValues(data => data.IsMinimumChanged, "IsMinimumChanged");
            // True when any item reports a changed minimum; a null result from GetPropertyValues
            // counts as unchanged.
            return values != null && values.Any(x => x);
        }
    }

    public string MinimumTitle => "Minimum";

    public DisplayValue MinimumDisplayValue
    {
        // The bounds are captured at the first read and kept until ResetMinimumDisplayValue clears
        // the field; a data change that skips that reset leaves the old range showing.
        get { return minimumDisplayValue ?? (minimumDisplayValue = new DisplayValue(this, MinimumFrom, MinimumTo, "MinimumDisplayValue")); }
    }
        
    protected void ResetMinimumDisplayValue()
    {
        // Clearing the cache before raising the change makes any binding that re-reads the
        // property get a fresh value built from current bounds.
        minimumDisplayValue = default;
        OnPropertyChanged(nameof(MinimumDisplayValue));
        OnDisplayValueReset();
    }

    public LengthValue? MinimumFrom
    {
        get
        {
            var values = GetPropertyValues(data => data.Minimum, "MinimumFrom");
            return values?.Min();
        }
    }

    public LengthValue? MinimumTo
    {
        get
        {
            var values = GetPropertyValues(data => data.Minimum, "MinimumTo");
            return values?.Max();
        }
    }

    #endregion

    #region Maximum

    [OverviewProperty("Maximum", 1)]
    [ExportProperty("Maximum", "Maximum", order: 1)]
    public LengthValue Maximum
    {
        get
        {
            return GetPropertyValue(x => x.Maximum, "Maximum");
        }
        set
        {
            EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(x => x.Maximum, value, "Maximum", true);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetMaximumDisplayValue());
            });
        }
    }

    public bool IsMaximumChanged
    {
        get
        {
            var values = GetPropertyValues(data => data.IsMaximumChanged, "IsMaximumChanged");
            return values != null && values.Any(x => x);
        }
    }

    public string MaximumTitle => "Maximum";

    public DisplayValue MaximumDisplayValue
    {
        // Built and cached the same way as MinimumDisplayValue, from MaximumFrom and MaximumTo at
        // the time of the first read.
        get { return maximumDisplayValue ?? (maximumDisplayValue = new DisplayValue(this, MaximumFrom, MaximumTo, "MaximumDisplayValue")); }
    }

    protected void ResetMaximumDisplayValue()
    {
        maximumDisplayValue = default;
        OnPropertyChanged(nameof(MaximumDisplayValue));
        OnDisplayValueReset();
    }

    public LengthValue? MaximumFrom
    {
        get
        {
            var values = GetPropertyValues(data => data.Maximum, "MaximumFrom");
            return values?.Min();
        }
    }

    public LengthValue? MaximumTo
    {
        get
        {
            var values = GetPropertyValues(data => data.Maximum, "MaximumTo");
            return values?.Max();
        }
    }

    #endregion

    /// <summary>
    /// After the base notification, every wrapper property is raised again and both display caches
    /// are cleared, because the underlying item values may have changed.
    /// </summary>
    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);
        OnPropertyChanged("Minimum");
        ResetMinimumDisplayValue();
        OnPropertyChanged("Maximum");
        ResetMaximumDisplayValue();
        OnPropertyChanged("CurrentDataMinimum");
        OnPropertyChanged("CurrentDataMaximum");
        OnPropertyChanged("CurrentDataMinimumPercents");
        OnPropertyChanged("CurrentDataMaximumPercents");
        OnPropertyChanged("CurrentDataMethod");
    }

    public override void ResetDisplayValues()
    {
        // The end call sits in finally so the batch is always closed, even if a reset throws.
        BeginDisplayValueBatchReset();
        try
        {
            ResetMinimumDisplayValue();
            ResetMaximumDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    public override bool IsChanged
    {
        // Only minimum and maximum changes count; changes to the method or the percentages do not
        // make the rule report as changed.
        get { return IsMinimumChanged || IsMaximumChanged; }
    }


    protected override void OnCurrentRuleChanged()
    {
        // The null-conditional call skips the collection notice when there is no scope part
        // collection, but the property change is still raised.
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged("CurrentDataScopeParts");
    }

    #region CurrentDataMinimum

    /// <summary>
    /// Reads the same field as Minimum but writes through SetPropertyValue instead of
    /// SetPropertyValues; the minimum display value is still reset on commit.
    /// </summary>
    public LengthValue CurrentDataMinimum
    {
        get
        {
            return GetPropertyValue(data => data.Minimum, "CurrentDataMinimum");
        }
        set
        {
            EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.Minimum, value, "CurrentDataMinimum");
                EditingService.ExecuteOnCommit(this, x => x.ResetMinimumDisplayValue());
            });
        }
    }

    #endregion

    #region CurrentDataMaximum

    public LengthValue CurrentDataMaximum
    {
        get
        {
            return GetPropertyValue(data => data.Maximum, "CurrentDataMaximum");
        }
        set
        {
            EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.Maximum, value, "CurrentDataMaximum");
                EditingService.ExecuteOnCommit(this, x => x.ResetMaximumDisplayValue());
            });
        }
    }

    #endregion

    #region CurrentDataMinimumPercents

    /// <summary>
    /// Unlike the length setters, the percentage setters use no transaction and reset no display
    /// value; display values are built only from the length bounds.
    /// </summary>
    public RelativePercentValue CurrentDataMinimumPercents
    {
        get
        {
            return GetPropertyValue(data => data.MinimumPercents, "CurrentDataMinimumPercents");
        }
        set
        {
            SetPropertyValue(data => data.MinimumPercents, value, "CurrentDataMinimumPercents");
        }
    }

    #endregion

    #region CurrentDataMaximumPercents

    public RelativePercentValue CurrentDataMaximumPercents
    {
        get
        {
            return GetPropertyValue(data => data.MaximumPercents, "CurrentDataMaximumPercents");
        }
        set
        {
            SetPropertyValue(data => data.MaximumPercents, value, "CurrentDataMaximumPercents");
        }
    }

    #endregion

    #region CurrentDataMethod

    /// <summary>
    /// Unlike Method, this setter raises no change for IsMethodRange or IsAbsoluteMethod.
    /// </summary>
    public HoleSizeMeasurementMethod CurrentDataMethod
    {
        get { return GetPropertyValue(data => data.MeasurementMethod, "CurrentDataMethod"); }
        set { SetPropertyValue(data => data.MeasurementMethod, value, "CurrentDataMethod"); }
    }

    public Dictionary<HoleSizeMeasurementMethod, string> AvailableMeasurementMethods
    {
        get
        {
            if (availableMeasurementMethods == null)
            {
                availableMeasurementMethods = new Dictionary<HoleSizeMeasurementMethod, string>();
                // Each enum value is paired with its display string; Add would throw on a
                // duplicate key, so the map holds one entry per distinct value.
                foreach (var value in EnumHelper<HoleSizeMeasurementMethod>.GetValues())
                {
                    var displayString = EnumHelper<HoleSizeMeasurementMethod>.GetDisplayValue(value);
                    availableMeasurementMethods.Add(value, displayString);
                }
            }
            return availableMeasurementMethods;
        }
    }

    #endregion

    public override string Name => "HoleSize";
    public override string Title => "Hole Size";

    public override RuleClassType RuleClassType => RuleClassType.Manufacturing;

    #endregion
}
