/*
 * Presents the back-drilling rule's BackDrillingData fields as bindable properties: stub length,
 * oversize, plus/minus tolerance and top/bottom layer flags. The "Common Data" properties read and
 * write through the plural GetPropertyValues/SetPropertyValues helpers and report min/max ranges,
 * while the "CurrentData" properties go through the singular GetPropertyValue/SetPropertyValue.
 * Stub length and oversize each keep a lazily built DisplayValue cache. Their setters run inside
 * an editing transaction and clear that cache only on commit. NotifyPropertiesChanged and
 * ResetDisplayValues raise change events and rebuild the caches when the underlying data changes.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Utils;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.ConstraintsManager.UI.Views.Common.Rules;
using Melnotro.Data.Dimensional;
using DevExpress.Data.Filtering;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

/// <summary>
/// The name, title, class type and Net scope given here are the same values as the Name, Title and
/// RuleClassType overrides and the scope added in the constructor.
/// </summary>
[ExportRule(
    "BackDrilling",
    "Back Drilling",
    RuleClassType.HighSpeed,
    new[] { ScopeGroupType.Net }
)]
public class BackDrilling : BaseRule<BackDrillingData>
{
    // Registers six compatible properties. Each registration pairs a reader that pulls one field
    // through GetDataValue with an equality test that CompareValues applies to two data items.
    protected override void Initialize()
    {
        RegisterCompatibleProperty(nameof(StubLength), StubLengthTitle,
            x => GetDataValue(x, d => d.StubLength),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.StubLength == data2.StubLength), 
            false);
        RegisterCompatibleProperty(nameof(OverSize), OverSizeTitle,
            x => GetDataValue(x, d => d.OverSize),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.OverSize == data2.OverSize),
            false);
        RegisterCompatibleProperty(nameof(TolerancePlus), "Tolerance +",
            x => GetDataValue(x, d => d.TolerancePlus),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.TolerancePlus == data2.TolerancePlus),
            false);
        RegisterCompatibleProperty(nameof(ToleranceMinus), "Tolerance -",
            x => GetDataValue(x, d => d.ToleranceMinus),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.ToleranceMinus == data2.ToleranceMinus),
            false);
        // The reader shows the flag after BoolConverter converts it, but the comparer tests the
        // raw bool values.
        RegisterCompatibleProperty(nameof(UseTopLayer), "Top Layer",
            x => GetDataValue(x,d =>BoolConverter.Convert(d.UseTopLayer)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseTopLayer== data2.UseTopLayer),
            false);
        RegisterCompatibleProperty(nameof(UseBottomLayer), "Bottom Layer",
            x => GetDataValue(x,  d =>BoolConverter.Convert(d.UseBottomLayer)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseBottomLayer == data2.UseBottomLayer),
            false);
    }
    
    #region Common Data Property
    public bool? UseTopLayer
    {
        get
        {
            // Returns null when the collected flags disagree. For example, items holding true and
            // false give a null, mixed state, and only agreeing values fall through to the single
            // value.
            if (!AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.UseTopLayer)))return null;
            return GetPropertyValue<bool>(data => data.UseTopLayer);
        }
        set
        {
            // Assigning null, the mixed state, writes nothing, so the existing per-item flags stay
            // as they are.
            if (value.HasValue)
            {
                SetPropertyValues<bool>(data => data.UseTopLayer, value.Value);
            }
        }
    }
    public bool? UseBottomLayer
    {
        get
        {
            if (!AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.UseBottomLayer)))return null;
            return GetPropertyValue<bool>(data => data.UseBottomLayer);
        }
        set
        {
            if (value.HasValue)
            {
                SetPropertyValues<bool>(data => data.UseBottomLayer, value.Value);
            }
        }
    }
    
    public LengthValue TolerancePlus
    {
        get => GetPropertyValue<LengthValue>(data => data.TolerancePlus);
        set => SetPropertyValues<LengthValue>(data => data.TolerancePlus, value);
    }
    // Gives the range over all collected values. Tolerances of 0.1 and 0.3 give From 0.1 and To
    // 0.3. The null-conditional returns null when there is no collection.
    public LengthValue? TolerancePlusFrom => GetPropertyValues<LengthValue>(data => data.TolerancePlus)?.Min();
    public LengthValue? TolerancePlusTo => GetPropertyValues<LengthValue>(data => data.TolerancePlus)?.Max();
    
    public LengthValue ToleranceMinus
    {
        get => GetPropertyValue<LengthValue>(data => data.ToleranceMinus);
        set => SetPropertyValues<LengthValue>(data => data.ToleranceMinus, value);
    }
    public LengthValue? ToleranceMinusFrom => GetPropertyValues<LengthValue>(data => data.ToleranceMinus)?.Min();
    public LengthValue? ToleranceMinusTo => GetPropertyValues<LengthValue>(data => data.ToleranceMinus)?.Max();
    
    public override bool IsSimple => true;
    #endregion

    public BackDrilling()
    {
        // Adds the Net scope group, the same group the ExportRule attribute lists.
        SupportedScopeGroups.Add(ScopeGroupType.Net);

        // The lambdas are called on each read, so a display consumer always gets the current
        // cached DisplayValue, including one rebuilt after a reset.
        RegisterDisplayProperty("StubLengthDisplayValue", () => StubLengthDisplayValue);
        RegisterDisplayProperty("OverSizeDisplayValue", () => OverSizeDisplayValue);
    }
    
    #region Stub Length Data Property
    [OverviewProperty("Stub Length", 0)]
    [ExportProperty("StubLength", "Stub Length", null, 0, true)]
    public LengthValue StubLength
    {
        get => GetPropertyValue<LengthValue>(data => data.StubLength);
        // The cache reset is deferred with ExecuteOnCommit, so the display value is rebuilt only
        // from committed data. The static lambda receives this instance as obj instead of
        // capturing it.
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValues<LengthValue>(data=>data.StubLength, value);
            EditingService.ExecuteOnCommit(this, static obj => obj.ResetStubLengthDisplayValue());
        });
    }

    // True when any item's change flag is set. A null collection gives false.
    public bool IsStubLengthChanged => GetPropertyValues(data => data.IsStubLengthChanged)?.Any(x => x) ?? false;

    public string StubLengthTitle => "Stub Length";

    // Built once from the current From/To range and reused until ResetStubLengthDisplayValue
    // clears the field.
    public DisplayValue StubLengthDisplayValue => stubLengthDisplayValue ?? (stubLengthDisplayValue = new DisplayValue(this, StubLengthFrom, StubLengthTo));

    protected void ResetStubLengthDisplayValue()
    {
        // The field is cleared before the change event, so a listener that reads
        // StubLengthDisplayValue gets a fresh instance built from current data.
        stubLengthDisplayValue = null;
        OnPropertyChanged(nameof(StubLengthDisplayValue));
        OnDisplayValueReset();
    }

    public LengthValue? StubLengthFrom => GetPropertyValues(data => data.StubLength)?.Min();

    public LengthValue? StubLengthTo => GetPropertyValues(data => data.StubLength)?.Max();
    
    #endregion
    
    #region OverSize Data Property
    [OverviewProperty("OverSize", 1)]
    [ExportProperty("OverSize", "OverSize", null, 1, true)]
    public LengthValue OverSize
    {
        get => GetPropertyValue<LengthValue>(data => data.OverSize);
        // Follows the same transaction and on-commit reset steps as StubLength.
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValues<LengthValue>(data=>data.OverSize, value);
            EditingService.ExecuteOnCommit(this, static obj => obj.ResetOverSizeDisplayValue());
        });
    }

    // True when any item's oversize change flag is set. A null collection gives false.
    public bool IsOverSizeChanged => GetPropertyValues(data => data.IsOverSizeChanged)?.Any(x => x) ?? false;

    public string OverSizeTitle => "OverSize";

    // Cached the same way as the stub length display value, from the OverSizeFrom/OverSizeTo
    // range.
    public DisplayValue OverSizeDisplayValue => overSizeDisplayValue ?? (overSizeDisplayValue = new DisplayValue(this, OverSizeFrom, OverSizeTo));

    protected void ResetOverSizeDisplayValue()
    {
        overSizeDisplayValue = null;
        OnPropertyChanged(nameof(OverSizeDisplayValue));
        OnDisplayValueReset();
    }

    public LengthValue? OverSizeFrom => GetPropertyValues(data => data.OverSize)?.Min();

    public LengthValue? OverSizeTo => GetPropertyValues(data => data.OverSize)?.Max();
    
    #endregion

    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        // After the base notification, raises change events for stub length and oversize and
        // rebuilds both display caches. It also notifies every CurrentData property.
        base.NotifyPropertiesChanged(sender, e);
        
        OnPropertyChanged(nameof(StubLength));
        ResetStubLengthDisplayValue();
        OnPropertyChanged(nameof(OverSize));
        ResetOverSizeDisplayValue();

        OnPropertyChanged(nameof(CurrentDataStubLength));
        OnPropertyChanged(nameof(CurrentDataOverSize));
        OnPropertyChanged(nameof(CurrentDataTolerancePlus));
        OnPropertyChanged(nameof(CurrentDataToleranceMinus));
        OnPropertyChanged(nameof(CurrentDataUseTopLayer));
        OnPropertyChanged(nameof(CurrentDataUseBottomLayer));
    }

    public override void ResetDisplayValues()
    {
        // Both resets run inside a batch. The finally block ensures EndDisplayValueBatchReset is
        // called even if a reset throws.
        BeginDisplayValueBatchReset();
        try
        {
            ResetStubLengthDisplayValue();
            ResetOverSizeDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    // Only the stub length and oversize change flags count toward IsChanged.
    public override bool IsChanged => IsStubLengthChanged || IsOverSizeChanged;

    protected override void OnCurrentRuleChanged()
    {
        // When the current rule switches, the scope-parts collection, if present, is told to
        // refresh before its property change is raised.
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }
    
    #region Current Data Property
    
         // Writes through the singular SetPropertyValue. Like the common setter, it clears the
         // stub length cache only when the transaction commits.
         public LengthValue CurrentDataStubLength
    {
        get => GetPropertyValue<LengthValue>(data => data.StubLength);
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue<LengthValue>(data => data.StubLength, value);
            EditingService.ExecuteOnCommit(this, static x => x.ResetStubLengthDisplayValue());
        });
    }
    public LengthValue CurrentDataOverSize
    {
        get => GetPropertyValue<LengthValue>(data => data.OverSize);
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue<LengthValue>(data => data.OverSize, value);
            EditingService.ExecuteOnCommit(this, static x => x.ResetOverSizeDisplayValue());
        });
    }
    // Unlike stub length and oversize, the tolerance and layer CurrentData setters write directly,
    // without a transaction or cache reset.
    public LengthValue CurrentDataTolerancePlus
    {
        get => GetPropertyValue<LengthValue>(data => data.TolerancePlus);
        set => SetPropertyValue<LengthValue>(data => data.TolerancePlus, value);
    }

    public LengthValue CurrentDataToleranceMinus
    {
        get => GetPropertyValue<LengthValue>(data => data.ToleranceMinus);
        set => SetPropertyValue<LengthValue>(data => data.ToleranceMinus, value);
    }
    // A plain bool with no null mixed state, unlike UseTopLayer.
    public bool CurrentDataUseTopLayer
    {
        get => GetPropertyValue<bool>(data => data.UseTopLayer);
        set => SetPropertyValue<bool>(data => data.UseTopLayer, value);
    }

    public bool CurrentDataUseBottomLayer
    {
        get => GetPropertyValue<bool>(data => data.UseBottomLayer);
        set => SetPropertyValue<bool>(data => data.UseBottomLayer, value);
    }
    
    #endregion
    
    #region Rule Header Property

    public override string Name => "BackDrilling";
    public override string Title => "Back Drilling";
    public override RuleClassType RuleClassType => RuleClassType.HighSpeed;

    #endregion

    #region caches

    // Null means not yet built or just reset. The matching display property getter rebuilds it on
    // the next read.
    private DisplayValue? stubLengthDisplayValue;
    private DisplayValue? overSizeDisplayValue;

    #endregion
}
