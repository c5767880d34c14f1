/*
 * Exposes a paste mask expansion rule to the UI as one editable view over one or more
 * PasteMaskExpansionData items. Each item holds both an absolute Expansion and a Percents value,
 * and its UsePercents flag picks which one is active. Getters combine the selected items into a
 * common value, a min/max range or an undefined marker. Setters write inside an editing
 * transaction and defer display-value resets until commit. The change-notification methods raise
 * every dependent property and clear the cached display values so bound views recompute them.
 */
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.ConstraintsManager.UI.Properties;
using Melnotro.ConstraintsManager.UI.Utils;
using Melnotro.Data.Dimensional;
using System.Collections.Generic;
using System.Linq;
using System;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Data;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

[ExportRule("PasteMaskExpansion", "Paste Mask Expansion", RuleClassType.Manufacturing, ScopeGroupType.Manufacturing)]
public class PasteMaskExpansion : BaseRule<PasteMaskExpansionData>
{
    /// <summary>
    /// Registers the columns used to compare and format rules; the Expansion column shows whichever
    /// value UsePercents makes active.
    /// </summary>
    protected override void Initialize()
    {
        RegisterCompatibleProperty("Footprints", "Footprints",
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Components)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Components), true);
        RegisterCompatibleProperty("Layers", "Layers", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);
        RegisterCompatibleProperty("Expansion", "Expansion", GetExpansionValue,
            (d1, d2) => CompareValues(d1, d2));
        RegisterCompatibleProperty("UsePaste", UsePasteTitle, x => GetDataValue(x, d => BoolConverter.Convert(d.UsePaste)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UsePaste == data2.UsePaste));
        RegisterCompatibleProperty("MeasurementMethod", "Measurement Method", x => GetDataValue(x, d => AvailableMeasurementMethods[d.UsePercents ? MaskMeasurementMethod.Percent : MaskMeasurementMethod.Absolute]),
            (d, d1) => CompareValues(d, d1, (data1, data2) => data1.UsePercents == data2.UsePercents));
    }

    /// <summary>
    /// True when the selected items disagree on UsePercents, such as one absolute item and one
    /// percent item.
    /// </summary>
    public bool IsMethodRange => !AllBoolHaveSameValues(GetPropertyValues(d => d.UsePercents, nameof(IsMethodRange)));

    /// <summary>
    /// Only meaningful when the method is uniform: returns the shared UsePercents value and is
    /// false whenever methods are mixed.
    /// </summary>
    public bool IsAllPercentValues => !IsMethodRange && GetPropertyValue(d => d.UsePercents, nameof(IsAllPercentValues));

    public bool IsCurrentDataAbsoluteMethod => CurrentDataMeasurementMethod == MaskMeasurementMethod.Absolute;

    /// <summary>
    /// Lowest and highest percent among the selected items, giving the lower and upper bounds of
    /// the range display; null when no values are returned.
    /// </summary>
    public RelativePercentValue? PercentsFrom
    {
        get
        {
            RelativePercentValue[] d = GetPropertyValues(d => d.Percents, nameof(PercentsFrom));
            return d == null ? null : d.Min();
        }
    }

    public RelativePercentValue? PercentsTo
    {
        get
        {
            RelativePercentValue[] d = GetPropertyValues(d => d.Percents, nameof(PercentsTo));
            return d == null ? null : d.Max();
        }
    }

    /// <summary>
    /// A real value also switches every item to the percent method, so a set value is never ignored
    /// as inactive.
    /// </summary>
    public RelativePercentValue Percents
    {
        get => GetPropertyValue(d => d.Percents, nameof(Percents));
        set => EditingService.DoInTransaction(() =>
        {
            // If set undefined, it is not needed to change measurement method
            if(!IsEmpty)
                SetPropertyValues(d => d.UsePercents, true, nameof(Percents));

            SetPropertyValues(d => d.Percents, value, nameof(Percents));
            // Deferred to commit so the cached display is rebuilt after both UsePercents and
            // Percents have been written, not between the two writes.
            EditingService.ExecuteOnCommit(
                this,
                obj => obj.ResetExpansionDisplayValue());
        });
    }

    /// <summary>
    /// True if any selected item reports a changed percent; a null array counts as unchanged.
    /// </summary>
    public bool IsPercentsChanged
    {
        get
        {
            bool[] v = GetPropertyValues(d => d.IsPercentsChanged, nameof(IsPercentsChanged));
            return v?.Any(x => x) == true;
        }
    }

    /// <summary>
    /// Maps the boolean UsePercents to the enum and back; writing Percent stores true and Absolute
    /// stores false.
    /// </summary>
    public MaskMeasurementMethod CurrentDataMeasurementMethod
    {
        get => GetPropertyValue(d => d.UsePercents, nameof(CurrentDataMeasurementMethod))
            ? MaskMeasurementMethod.Percent
            : MaskMeasurementMethod.Absolute;
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue(
                d => d.UsePercents,
                value == MaskMeasurementMethod.Percent,
                nameof(CurrentDataMeasurementMethod));
            EditingService.ExecuteOnCommit(
                this,
                x => x.ResetExpansionDisplayValue());
        });
    }

    /// <summary>
    /// Two items match only when they use the same method and their active values are equal. For
    /// example, two absolute items with equal Expansion match even when their Percents differ.
    /// Invalid input never matches.
    /// </summary>
    private bool CompareValues(IRuleData ruleData1, IRuleData ruleData2)
    {
        if (!IsPassedDataCorrect(ruleData1, ruleData2, out PasteMaskExpansionData data1, out PasteMaskExpansionData data2))
        {
            return false;
        }

        if (data1.UsePercents != data2.UsePercents)
        {
            return false;
        }

        return data1.UsePercents
            ? data1.Percents == data2.Percents
            : data1.Expansion == data2.Expansion;
    }

    /// <summary>
    /// Mirrors the Percents setter: a real value switches items to the absolute method before the
    /// value is stored.
    /// </summary>
    [OverviewProperty("Expansion", 0)]
    [ExportProperty("Expansion", "Expansion")]
    public LengthValue Expansion
    {
        get => GetPropertyValue(d => d.Expansion, nameof(Expansion));
        set => EditingService.DoInTransaction(() =>
        {
            // If set undefined, it is not needed to change measurement method
            if (!IsEmpty)
                SetPropertyValues(d => d.UsePercents, false, nameof(Expansion));

            SetPropertyValues(d => d.Expansion, value, nameof(Expansion));
            EditingService.ExecuteOnCommit(
                this,
                obj =>
                {
                    obj.ResetExpansionDisplayValue();
                });
        });
    }

    public bool IsExpansionChanged
    {
        get
        {
            bool[] v = GetPropertyValues(d => d.IsExpansionChanged, nameof(IsExpansionChanged));
            return v?.Any(x => x) == true;
        }
    }

    /// <summary>
    /// Lazily built cache for ExpansionDisplayValue; null means it must be rebuilt on the next
    /// read.
    /// </summary>
    private DisplayValue expansionDisplayValue = null;

    /// <summary>
    /// Clears the cache and raises change notifications so bindings read a freshly built value.
    /// </summary>
    protected void ResetExpansionDisplayValue()
    {
        expansionDisplayValue = null;
        OnPropertyChanged(nameof(ExpansionDisplayValue));
        OnDisplayValueReset();
    }

    public DisplayValue ExpansionDisplayValue => expansionDisplayValue ??= GetRuleDisplayValue();

    /// <summary>
    /// Mixed methods show an undefined value. If every item uses percents, the range runs from
    /// PercentsFrom to PercentsTo. Otherwise, it runs from ExpansionFrom to ExpansionTo.
    /// </summary>
    private DisplayValue GetRuleDisplayValue() => IsMethodRange
        ? new DisplayValue(this, UndefinedValue, nameof(ExpansionDisplayValue))
        : IsAllPercentValues
        ? new DisplayValue(this, PercentsFrom, PercentsTo, nameof(ExpansionDisplayValue))
        : new DisplayValue(this, ExpansionFrom, ExpansionTo, nameof(ExpansionDisplayValue));

    /// <summary>
    /// Lowest and highest absolute expansion among the selected items, used for the range display;
    /// null when no values are returned.
    /// </summary>
    public LengthValue? ExpansionFrom
    {
        get
        {
            var d = GetPropertyValues(d => d.Expansion, nameof(ExpansionFrom));
            return d == null ? null : d.Min();
        }
    }

    public LengthValue? ExpansionTo
    {
        get
        {
            var d = GetPropertyValues(d => d.Expansion, nameof(ExpansionTo));
            return d == null ? null : d.Max();
        }
    }

    /// <summary>
    /// Returns Percents when UsePercents is true. Otherwise it returns Expansion, which is null
    /// when the data is not PasteMaskExpansionData.
    /// </summary>
    private object GetExpansionValue(IRuleData ruleData) =>
        (ruleData as PasteMaskExpansionData)?.UsePercents == true
        ? (IDimValue)(ruleData as PasteMaskExpansionData)?.Percents
        : (IDimValue)(ruleData as PasteMaskExpansionData)?.Expansion;

    /// <summary>
    /// Maps each method to its label; the MeasurementMethod column formatter looks up its text
    /// here.
    /// </summary>
    public static Dictionary<MaskMeasurementMethod, string> AvailableMeasurementMethods { get; } =
        new()
        {
            { MaskMeasurementMethod.Absolute, Resources.PasteMask_MeasurementMethod_Absolute },
            { MaskMeasurementMethod.Percent, Resources.PasteMask_MeasurementMethod_Percent },
        };
    public bool IsPadPasteMaskPercentage => DXPHelper.IsPad_PasteMask_Percentage();

    /// <summary>
    /// Also registers UsePasteDisplayValue so the base rule can read it by name.
    /// </summary>
    public PasteMaskExpansion()
    {
        SupportedScopeGroups.Add(ScopeGroupType.Manufacturing);
        RegisterDisplayProperty(nameof(UsePasteDisplayValue), () => UsePasteDisplayValue);
    }

    public override bool AllowEmpty => false;

    /// <summary>
    /// Returns the shared flag when all items agree, and null when they differ, which gives the UI
    /// an indeterminate state.
    /// </summary>
    [OverviewProperty("Use Paste", 0)]
    [ExportProperty("UsePaste", "Use Paste")]
    public bool? UsePaste
    {
        get => AllBoolHaveSameValues(GetPropertyValues(d => d.UsePaste, nameof(UsePaste)))
            ? GetPropertyValue(d => d.UsePaste, nameof(UsePaste))
            : null;
        set
        {
            // A null value leaves the data unchanged, so writing the indeterminate state back has
            // no effect.
            if (value.HasValue)
                SetPropertyValues(
                    d => d.UsePaste,
                    value.Value,
                    nameof(UsePaste));
        }
    }

    public bool IsUsePasteChanged
    {
        get
        {
            bool[] v = GetPropertyValues(d => d.IsUsePasteChanged, nameof(IsUsePasteChanged));
            return v?.Any(x => x) == true;
        }
    }

    /// <summary>
    /// Used as the column title when UsePaste is registered in Initialize.
    /// </summary>
    public string UsePasteTitle => "Use Paste";

    /// <summary>
    /// Cache for UsePasteDisplayValue, cleared by ResetUsePasteDisplayValue.
    /// </summary>
    private DisplayValue usePasteDisplayValue = null;
    public DisplayValue UsePasteDisplayValue =>
        usePasteDisplayValue ??= new DisplayValue(this, UsePaste, nameof(UsePasteDisplayValue));

    protected void ResetUsePasteDisplayValue()
    {
        usePasteDisplayValue = null;
        OnPropertyChanged(nameof(UsePasteDisplayValue));
        OnDisplayValueReset();
    }

    /// <summary>
    /// After the base handling, raises UsePaste and the current-item values, then every
    /// expansion-related property, so views bound to any of them refresh.
    /// </summary>
    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);
        OnPropertyChanged(nameof(UsePaste));
        ResetUsePasteDisplayValue();

        OnPropertyChanged(nameof(CurrentDataExpansion));
        OnPropertyChanged(nameof(CurrentDataPercents));
        NotifyPropertiesChangedImpl();
    }

    /// <summary>
    /// The finally block makes sure the batch is ended even if a reset throws.
    /// </summary>
    public override void ResetDisplayValues()
    {
        BeginDisplayValueBatchReset();
        try
        {
            ResetUsePasteDisplayValue();
            ResetDisplayValuesImpl();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    /// <summary>
    /// The rule counts as changed when any item reports a changed paste flag, expansion or percent.
    /// </summary>
    public override bool IsChanged => IsUsePasteChanged || IsExpansionChanged || IsPercentsChanged;

    /// <summary>
    /// Tells views that the scope parts of the newly current item have changed.
    /// </summary>
    protected override void OnCurrentRuleChanged()
    {
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }

    /// <summary>
    /// Unlike Expansion, these setters write only the value and leave UsePercents unchanged.
    /// </summary>
    public LengthValue CurrentDataExpansion
    {
        get => GetPropertyValue(d => d.Expansion, nameof(CurrentDataExpansion));
        set => SetPropertyValue(d => d.Expansion, value, nameof(CurrentDataExpansion));
    }

    public RelativePercentValue CurrentDataPercents
    {
        get => GetPropertyValue(d => d.Percents, nameof(CurrentDataPercents));
        set => SetPropertyValue(d => d.Percents, value, nameof(CurrentDataPercents));
    }

    #region NotifyPropertyChanged

    /// <summary>
    /// Raises every property derived from Expansion, Percents or UsePercents, since a single data
    /// change can affect the range, the method and the display.
    /// </summary>
    private void NotifyPropertiesChangedImpl()
    {
        OnPropertyChanged(nameof(Expansion));
        ResetExpansionDisplayValue();

        OnPropertyChanged(nameof(PercentsFrom));
        OnPropertyChanged(nameof(PercentsTo));
        OnPropertyChanged(nameof(Percents));

        OnPropertyChanged(nameof(IsMethodRange));
        OnPropertyChanged(nameof(IsAllPercentValues));
        OnPropertyChanged(nameof(IsCurrentDataAbsoluteMethod));
        OnPropertyChanged(nameof(CurrentDataMeasurementMethod));
        OnPropertyChanged(nameof(IsPadPasteMaskPercentage));
    }
    #endregion

    #region ResetDisplayValues

    private void ResetDisplayValuesImpl()
    {
        ResetExpansionDisplayValue();
    }

    #endregion

    /// <summary>
    /// Matches the identifier given in the ExportRule attribute.
    /// </summary>
    public override string Name => nameof(PasteMaskExpansion);

    public override string Title => "Paste Mask Expansion";

    public override RuleClassType RuleClassType => RuleClassType.Manufacturing;
}
