/*
 * Shows a testpoint-usage rule option in the UI. Kind and AllowMultiple are read and written
 * through base-class accessors, both for the current rule and across the selected rules.
 * Initialize registers the same two values as comparable properties. Four boolean flags are
 * derived from the current rule's Kind; a true assignment switches the kind, and each setter then
 * raises notices for all sibling flags so bound controls refresh together. The display value for
 * Kind is cached and rebuilt after data changes or resets. The static AvailableKinds map is filled
 * on first read and shared by all instances.
 */
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Globalization;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Melnotro.ConstraintsManager.UI.Models.Rules;

[ExportRule("FabricationTestPointUsage", "Fabrication Testpoint Usage", RuleClassType.Options)]
public class FabricationTestPointUsage : BaseRule<FabricationTestPointUsageData>
{
    private static Dictionary<TestpointValidKind, string> availableKinds;
    private DisplayValue kindDisplayValue;

    protected override void Initialize()
    {
        // The getter turns Kind into its display text by looking it up in AvailableKinds. Two
        // items count as equal here only when their Kind matches.
        RegisterCompatibleProperty(nameof(Kind), KindTitle,
            x => GetDataValue(x, d => AvailableKinds[((BaseTestpointUsageData)d).Kind]),
            (d, d1) => CompareValues(d, d1, (data1, data2) => ((BaseTestpointUsageData)data1).Kind == ((BaseTestpointUsageData)data2).Kind));
        // The key registered here is "AllowMultiply", not the property name. Values are shown as
        // "True" or "False" through BoolConverter.
        RegisterCompatibleProperty("AllowMultiply", "Allow More",
            x => GetDataValue(x, d => BoolConverter.Convert(((BaseTestpointUsageData)d).AllowMultiple)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => ((BaseTestpointUsageData)data1).AllowMultiple == ((BaseTestpointUsageData)data2).AllowMultiple));
    }
    #region data
    public bool IsRequired
    {
        // This is true for both Require and RequireAtLeafs, so choosing RequireAtLeafs also keeps
        // IsRequired true.
        get { return CurrentDataKind == TestpointValidKind.Require || CurrentDataKind == TestpointValidKind.RequireAtLeafs; }
        set
        {
            // Assigning false leaves Kind as it is and only raises the notifications below.
            if (value) { CurrentDataKind = TestpointValidKind.Require; }
            OnPropertyChanged(nameof(IsRequired));
            OnPropertyChanged(nameof(CurrentDataKind));
            OnPropertyChanged(nameof(IsRequireAtLeafs));
            OnPropertyChanged(nameof(IsProhibited));
            OnPropertyChanged(nameof(IsDontCare));
        }
    }
    public bool IsRequireAtLeafs
    {
        get { return CurrentDataKind == TestpointValidKind.RequireAtLeafs; }
        set
        {
            if (value) { CurrentDataKind = TestpointValidKind.RequireAtLeafs; }
            OnPropertyChanged(nameof(IsRequired));
            OnPropertyChanged(nameof(CurrentDataKind));
            OnPropertyChanged(nameof(IsRequireAtLeafs));
            OnPropertyChanged(nameof(IsProhibited));
            OnPropertyChanged(nameof(IsDontCare));
        }
    }
    public bool IsProhibited
    {
        get { return CurrentDataKind == TestpointValidKind.Invalid; }
        set
        {
            if (value) { CurrentDataKind = TestpointValidKind.Invalid; }
            OnPropertyChanged(nameof(IsProhibited));
            OnPropertyChanged(nameof(IsRequired));
            OnPropertyChanged(nameof(CurrentDataKind));
            OnPropertyChanged(nameof(IsRequireAtLeafs));
            OnPropertyChanged(nameof(IsDontCare));
        }
    }
    public bool IsDontCare
    {
        get { return CurrentDataKind == TestpointValidKind.Ignore; }
        set
        {
            if (value) { CurrentDataKind = TestpointValidKind.Ignore; }
            OnPropertyChanged(nameof(IsProhibited));
            OnPropertyChanged(nameof(IsRequired));
            OnPropertyChanged(nameof(CurrentDataKind));
            OnPropertyChanged(nameof(IsRequireAtLeafs));
            OnPropertyChanged(nameof(IsDontCare));
        }
    }
    public override bool IsSimple => true;
    public FabricationTestPointUsage()
    {
        RegisterDisplayProperty(nameof(KindDisplayValue), () => KindDisplayValue);
    }

    public override bool AllowEmpty => false;

    [OverviewProperty("Testpoint(s)", 0)]
    [ExportProperty(nameof(Kind), "Testpoint(s)", null, 0)]
    public TestpointValidKind? Kind
    {
        get { return GetPropertyValue<TestpointValidKind?>(data => data.Kind); }
        set { SetPropertyValues(data => data.Kind, GetValueFromNullable<TestpointValidKind>(value)); }
    }

    /// <summary>
    /// This is true if any selected data item reports a changed Kind; a null collection gives
    /// false.
    /// </summary>
    public bool IsKindChanged => GetPropertyValues(data => data.IsKindChanged)?.Any(x => x) ?? false;

    public Dictionary<TestpointValidKind, string> AvailableKinds
    {
        get
        {
            // The map is built once from EnumHelper's values and display names, keyed by enum
            // value, and then reused by every instance.
            if (availableKinds == null)
            {
                availableKinds = new Dictionary<TestpointValidKind, string>();
                foreach (var value in EnumHelper<TestpointValidKind>.GetValues())
                {
                    var displayValue = EnumHelper<TestpointValidKind>.GetDisplayValue(value);
                    availableKinds.Add(value, displayValue);
                }
            }
            return availableKinds;
        }
    }

    /// <summary>
    /// Kinds are cast to int and handed to AllEnumHaveSameValues. For example, two selected rules
    /// with Require and Ignore make this true.
    /// </summary>
    public bool IsKindRange => !AllEnumHaveSameValues(GetPropertyValues(data => data.Kind)?.Select(x => (int)x).ToArray());

    public string KindTitle => "Testpoint(s)";

    /// <summary>
    /// The cached object stays in use until ResetKindDisplayValue clears it. The next read then
    /// builds it from the current Kind and IsKindRange.
    /// </summary>
    public DisplayValue KindDisplayValue => kindDisplayValue ??= new DisplayValue(this, Kind, IsKindRange);

    protected void ResetKindDisplayValue()
    {
        // Clearing the cache before the notification makes bound views re-read and get a freshly
        // built value.
        kindDisplayValue = null;
        OnPropertyChanged(nameof(KindDisplayValue));
        OnDisplayValueReset();
    }

    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);
        // After the base class handles the data change, Kind, its display value and the
        // current-rule properties are re-announced.
        OnPropertyChanged(nameof(Kind));

        ResetKindDisplayValue();

        OnPropertyChanged(nameof(CurrentDataKind));
        OnPropertyChanged(nameof(CurrentDataAllowMultiple));

    }

    public override void ResetDisplayValues()
    {
        // End is called in finally, so the batch is closed even if the reset throws.
        BeginDisplayValueBatchReset();
        try
        {
            ResetKindDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    public override bool IsChanged => IsKindChanged;

    protected override void OnCurrentRuleChanged()
    {
        // CurrentDataScopeParts can be null here; in that case only the property notice is raised.
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }

    #endregion
    #region current rule
    public TestpointValidKind CurrentDataKind
    {
        get { return GetPropertyValue(data => data.Kind); }
        // A new Kind makes the cached display value stale, so the setter resets it right after
        // writing.
        set { SetPropertyValue(data => data.Kind, value); ResetKindDisplayValue(); }
    }

    public bool CurrentDataAllowMultiple
    {
        get { return GetPropertyValue(data => data.AllowMultiple); }
        set { SetPropertyValue(data => data.AllowMultiple, value); }
    }

    public override string Name => "FabricationTestPointUsage";
    public override string Title => "Fabrication Testpoint Usage";
    public override RuleClassType RuleClassType => RuleClassType.Options;
    #endregion
}
