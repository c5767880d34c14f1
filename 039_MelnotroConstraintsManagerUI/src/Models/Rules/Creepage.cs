/*
 * Exposes the Creepage rule's distance and its two boolean flags to the UI by reading and writing
 * CreepageData records through the base rule's property helpers. Aggregated properties combine the
 * values from GetPropertyValues: Distance becomes a min–max range, and a flag becomes null when
 * the records disagree. Each aggregate has a lazily cached DisplayValue, which a reset method
 * discards and announces. Edits made inside an EditingService transaction defer that reset until
 * commit. MeasureTo, MeasureToStr and CurrentMeasureToType track the second scope of the binary
 * rule and the scope type currently chosen for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.ConstraintsManager.Validation;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

[ExportRule(nameof(Creepage), "Creepage", RuleClassType.Clearance, ScopeGroupType.NetClass)]
public class Creepage : BaseRule<CreepageData>, IBinaryRule
{
    /// <summary>
    /// Cached display values; null means the next read of the matching property builds a fresh
    /// instance.
    /// </summary>
    private DisplayValue distanceDisplayValue;
    private DisplayValue ignoreInternalLayersDisplayValue;
    private DisplayValue applyToPolygonPourDisplayValue;
    /// <summary>
    /// Backing field for MeasureToStr, refreshed from MeasureTo's name in OnCurrentRuleChanged.
    /// </summary>
    private string intMeasureToStr;
    /// <summary>
    /// Null until assigned; the CurrentMeasureToType getter then falls back to the rule data's
    /// scope type or the first available scope.
    /// </summary>
    private ScopeType? currentMeasureToType;
    /// <summary>
    /// Filled on first read of AvailableScopes and kept for the life of the instance.
    /// </summary>
    private List<ScopeType> availableScopes;

    protected override void Initialize()
    {
        // The getter casts the data to BinaryRuleData to format its MeasureTo, and the comparer
        // checks both MeasureTo values with CompareScopeData.
        RegisterCompatibleProperty(nameof(MeasureTo), "Creepage Distance To", 
            x => GetDataValue(x, d => FormatScopeData(((BinaryRuleData)d).MeasureTo)),
            (d, d1) => CompareValues(d, d1, (data1, data2) => CompareScopeData(((BinaryRuleData)data1).MeasureTo, ((BinaryRuleData)data2).MeasureTo)),
            true);
        RegisterCompatibleProperty(nameof(Distance), DistanceTitle, 
            x => GetDataValue(x, d => d.Distance),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Distance == data2.Distance),
            false);
        // The display getter passes the raw bool through BoolConverter, while the comparer
        // compares the raw bools.
        RegisterCompatibleProperty(nameof(IgnoreInternalLayers), IgnoreInternalLayersTitle, 
            x => GetDataValue(x, d => BoolConverter.Convert(d.IgnoreInternalLayers)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.IgnoreInternalLayers == data2.IgnoreInternalLayers),
            false);
        RegisterCompatibleProperty(nameof(ApplyToPolygonPour), ApplyToPolygonPourTitle, 
            x => GetDataValue(x, d => BoolConverter.Convert(d.ApplyToPolygonPour)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.ApplyToPolygonPour == data2.ApplyToPolygonPour),
            false);
    }

    protected override void OnGroupTypeChanged()
    {
        // Board and SiProbe groups leave CurrentMeasureToType untouched; other groups map to a
        // scope type, and a group with no mapping also changes nothing.
        if (GroupType != ScopeGroupType.Board && GroupType != ScopeGroupType.SiProbe)
        {
            var type = GroupType.ToScopeType();
            if (!type.HasValue) return;
            CurrentMeasureToType = type.Value;
        }
    }

    public override bool IsSimple => true;

    /// <summary>
    /// Adding NetClass here makes net-class scope types pass IsScopeTypeSupported and so appear in
    /// AvailableScopes.
    /// </summary>
    public Creepage()
    {
        // Creepage also works for Net Classes
        SupportedScopeGroups.Add(ScopeGroupType.NetClass);

        // Add DisplayProperty for each semi-compatible property
        RegisterDisplayProperty(nameof(DistanceDisplayValue), () => DistanceDisplayValue);
        RegisterDisplayProperty(nameof(IgnoreInternalLayersDisplayValue), () => IgnoreInternalLayersDisplayValue);
        RegisterDisplayProperty(nameof(ApplyToPolygonPourDisplayValue), () => ApplyToPolygonPourDisplayValue);
    }

    #region Distance

    [OverviewProperty(nameof(Distance), 0)]
    [ExportProperty(nameof(Distance), nameof(Distance))]
    public LengthValue Distance
    {
        get => GetPropertyValue(data => data.Distance);
        // Writes the value to every record from the property helper inside one transaction; the
        // display-value reset is queued with ExecuteOnCommit so it runs only after the commit.
        set => EditingService.DoInTransaction(()=> //undo operation defined
        {
            SetPropertyValues(data => data.Distance, value);
            EditingService.ExecuteOnCommit(this, x => x.ResetDistanceDisplayValue());
        });
    }

    /// <summary>
    /// True if any record reports a change; a null collection counts as unchanged.
    /// </summary>
    public bool IsDistanceChanged => GetPropertyValues(data => data.IsDistanceChanged)?.Any(x => x) ?? false;

    public string DistanceTitle => "Distance";

    /// <summary>
    /// Built from DistanceFrom and DistanceTo, so records holding 0.5 and 1.2 give a display range
    /// from 0.5 to 1.2.
    /// </summary>
    public DisplayValue DistanceDisplayValue => distanceDisplayValue ??= new DisplayValue(this, DistanceFrom, DistanceTo, nameof(DistanceDisplayValue));

    /// <summary>
    /// Dropping the cache forces a rebuild from current data on the next read; OnDisplayValueReset
    /// lets the base class react.
    /// </summary>
    protected void ResetDistanceDisplayValue()
    {
        distanceDisplayValue = null;
        OnPropertyChanged(nameof(DistanceDisplayValue));
        OnDisplayValueReset();
    }

    /// <summary>
    /// Null when GetPropertyValues returns null.
    /// </summary>
    public LengthValue? DistanceFrom => GetPropertyValues(data => data.Distance)?.Min();

    public LengthValue? DistanceTo => GetPropertyValues(data => data.Distance)?.Max();

    #endregion

    #region IgnoreInternalLayers

    [OverviewProperty("Ignore Internal Layers", 1)]
    [ExportProperty(nameof(IgnoreInternalLayers), "Ignore Internal Layers", null, 1)]
    public bool? IgnoreInternalLayers
    {
        // Mixed values such as true and false yield null; only when all values agree is the common
        // value returned.
        get => AllBoolHaveSameValues(GetPropertyValues(data => data.IgnoreInternalLayers))
            ? GetPropertyValue(data => data.IgnoreInternalLayers)
            : (bool?)null;
        set
        {
            // Assigning null, the mixed state, is ignored, so each record keeps its own value.
            if (value.HasValue)
            {
                SetPropertyValues(data => data.IgnoreInternalLayers, value.Value);
            }
        }
    }

    public bool IsIgnoreInternalLayersChanged => GetPropertyValues(data => data.IsIgnoreInternalLayersChanged)?.Any(x => x) ?? false;

    public string IgnoreInternalLayersTitle => "Ignore Internal Layers";

    /// <summary>
    /// Captures IgnoreInternalLayers as it stands at first read; it stays cached until
    /// ResetIgnoreInternalLayersDisplayValue clears it.
    /// </summary>
    public DisplayValue IgnoreInternalLayersDisplayValue => ignoreInternalLayersDisplayValue ??= new DisplayValue(this, IgnoreInternalLayers, nameof(IgnoreInternalLayersDisplayValue));

    protected void ResetIgnoreInternalLayersDisplayValue()
    {
        ignoreInternalLayersDisplayValue = null;
        OnPropertyChanged(nameof(IgnoreInternalLayersDisplayValue));
        OnDisplayValueReset();
    }

    #endregion

    #region ApplyToPolygonPour

    [OverviewProperty("Apply to Polygon Pour", 2)]
    [ExportProperty(nameof(ApplyToPolygonPour), "Apply to Polygon Pour", null, 2)]
    public bool? ApplyToPolygonPour
    {
        get => AllBoolHaveSameValues(GetPropertyValues(data => data.ApplyToPolygonPour))
            ? GetPropertyValue(data => data.ApplyToPolygonPour)
            : (bool?)null;
        set
        {
            if (value.HasValue)
            {
                SetPropertyValues(data => data.ApplyToPolygonPour, value.Value);
            }
        }
    }

    public bool IsApplyToPolygonPourChanged => GetPropertyValues(data => data.IsApplyToPolygonPourChanged)?.Any(x => x) ?? false;

    public string ApplyToPolygonPourTitle => "Apply to Polygon Pour";

    /// <summary>
    /// Captures ApplyToPolygonPour at first read, the same way as the ignore-internal-layers
    /// display value.
    /// </summary>
    public DisplayValue ApplyToPolygonPourDisplayValue => applyToPolygonPourDisplayValue ??= new DisplayValue(this, ApplyToPolygonPour, nameof(ApplyToPolygonPourDisplayValue));

    protected void ResetApplyToPolygonPourDisplayValue()
    {
        applyToPolygonPourDisplayValue = null;
        OnPropertyChanged(nameof(ApplyToPolygonPourDisplayValue));
        OnDisplayValueReset();
    }

    #endregion

    #region Common

    /// <summary>
    /// After the base notification, every aggregated property is re-announced and its display value
    /// rebuilt, followed by the single-record CurrentData properties.
    /// </summary>
    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);

        OnPropertyChanged(nameof(Distance));
        ResetDistanceDisplayValue();
        OnPropertyChanged(nameof(IgnoreInternalLayers));
        ResetIgnoreInternalLayersDisplayValue();
        OnPropertyChanged(nameof(ApplyToPolygonPour));
        ResetApplyToPolygonPourDisplayValue();

        OnPropertyChanged(nameof(CurrentDataDistance));
        OnPropertyChanged(nameof(CurrentDataIgnoreInternalLayers));
        OnPropertyChanged(nameof(CurrentDataApplyToPolygonPour));
    }

    public override void ResetDisplayValues()
    {
        // Brackets the three resets as one batch; the finally block ends the batch even if a reset
        // throws.
        BeginDisplayValueBatchReset();
        try
        {
            ResetDistanceDisplayValue();
            ResetIgnoreInternalLayersDisplayValue();
            ResetApplyToPolygonPourDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    /// <summary>
    /// True if any of the three properties has changed in any record.
    /// </summary>
    public override bool IsChanged => IsDistanceChanged || IsIgnoreInternalLayersChanged || IsApplyToPolygonPourChanged;

    public IScopeData MeasureTo
    {
        get => RuleData?.MeasureTo;
        set
        {
            // An equal scope returns early, so SetProperty is not called.
            if (Equals(MeasureTo, value))
                return;
            SetProperty(RuleData, value, o => o.MeasureTo);
        }
    }

    public string MeasureToStr
    {
        get => intMeasureToStr;
        set => Set(ref intMeasureToStr, value);
    }

    /// <summary>
    /// Get scope description text for current user selection path
    /// </summary>
    public string CurrentMeasureToTypeDescription => MeasureTo is { IsPredefined: false }
        ? EnumHelper<ScopeType>.GetDisplayShortValue(CurrentMeasureToType)
        : string.Empty;

    /// <summary>
    /// Get ScopeType from selected MeasureTo
    /// </summary>
    public ScopeType CurrentMeasureToType
    {
        // Fallback order: the explicitly set type, then the rule data's MeasureTo type, then the
        // first available scope, or the enum default if the list is empty.
        get => currentMeasureToType ?? RuleData?.MeasureTo?.Type ?? AvailableScopes.FirstOrDefault();
        // The description depends on this type, so its change is raised whenever a new value is
        // set.
        set => SetAndRun(ref currentMeasureToType, value, () => OnPropertyChanged(nameof(CurrentMeasureToTypeDescription)));
    }

    /// <summary>
    /// The default binary scopes are filtered to those whose scope group is supported; because the
    /// list is cached, later changes to SupportedScopeGroups are not reflected.
    /// </summary>
    public List<ScopeType> AvailableScopes => availableScopes ??= ScopeData
        .GetDefaultAvailableBinaryScopes()
        .Where(IsScopeTypeSupported)
        .ToList();

    private bool IsScopeTypeSupported(ScopeType scopeType)
    {
        // Only the mapped group matters here; the out value is discarded.
        var scopeGroupTypeSupported = scopeType.ToScopeGroupType(out _);
        return SupportedScopeGroups.Contains(scopeGroupTypeSupported);
    }

    protected override void OnCurrentRuleChanged()
    {
        // Refresh MeasureToStr display when selection tree update
        MeasureToStr = MeasureTo?.Name;
        OnPropertyChanged(nameof(MeasureTo));

        // Refresh current scope when user return from Choose Scope Window
        if (MeasureTo != null)
        {
            // Runs only for a non-null MeasureTo; when it is null, the previously chosen type
            // stays.
            CurrentMeasureToType = MeasureTo.Type;
        }

        // Tells any listeners to re-read the scope parts collection, then announces the property
        // itself.
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }

    public LengthValue CurrentDataDistance
    {
        get => GetPropertyValue(data => data.Distance);
        // Writes through SetPropertyValue rather than the SetPropertyValues used by Distance,
        // inside its own transaction, with the display reset deferred to commit.
        set => EditingService.DoInTransaction(()=>
        {
            SetPropertyValue(data => data.Distance, value);
            EditingService.ExecuteOnCommit(this, x => x.ResetDistanceDisplayValue());
        });
    }

    public bool CurrentDataIgnoreInternalLayers
    {
        get => GetPropertyValue(data => data.IgnoreInternalLayers);
        // Uses the same transaction and deferred-reset pattern as CurrentDataDistance.
        set => EditingService.DoInTransaction(()=>
        {
            SetPropertyValue(data => data.IgnoreInternalLayers, value);
            EditingService.ExecuteOnCommit(this, x => x.ResetIgnoreInternalLayersDisplayValue());
        });
    }

    public bool CurrentDataApplyToPolygonPour
    {
        get => GetPropertyValue(data => data.ApplyToPolygonPour);
        // Uses the same pattern again, for the polygon-pour flag.
        set => EditingService.DoInTransaction(()=>
        {
            SetPropertyValue(data => data.ApplyToPolygonPour, value);
            EditingService.ExecuteOnCommit(this, x => x.ResetApplyToPolygonPourDisplayValue());
        });
    }

    /// <summary>
    /// Name and Title both return the class name "Creepage".
    /// </summary>
    public override string Name => nameof(Creepage);

    public override string Title => nameof(Creepage);

    public override RuleClassType RuleClassType => RuleClassType.Clearance;

    #endregion
}
