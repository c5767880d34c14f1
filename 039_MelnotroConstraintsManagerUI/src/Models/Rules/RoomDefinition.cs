/*
 * Presents the room definition rule's data to the UI, exposing footprints, room and component
 * locks, confinement style, placement and the X1, Y1, X2, Y2 lengths in two forms. The plain
 * properties read and write through GetPropertyValues and SetPropertyValues across the selected
 * rules, giving null, a range flag or a min/max pair when those rules disagree. The CurrentData
 * properties in the Grid region use the single-value GetPropertyValue and SetPropertyValue
 * instead. Initialize registers a formatter and comparer for each field. Lock and style values are
 * wrapped in lazily cached DisplayValue objects, and NotifyPropertiesChanged and the grid setters
 * drop those caches so the next read rebuilds them from current data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

/// <summary>
/// Represents the RoomDefinition rule.
/// </summary>
[ExportRule("RoomDefinition", "Room Definition", RuleClassType.Placement,
    ScopeGroupType.ComponentPairClass)]
public class RoomDefinition : BaseRule<RoomDefinitionData>
{
    /// <summary>
    /// Caches for the display wrappers; each stays null until its property is first read and is set
    /// back to null by the matching Reset method.
    /// </summary>
    private DisplayValue roomLockedDisplayValue;
    private DisplayValue componentLockedDisplayValue;

    /// <summary>
    /// Static, so one enum-to-display-text map is built once and shared by every RoomDefinition
    /// instance.
    /// </summary>
    private static Dictionary<ConfinementStyle, string> availableStyles;

    private DisplayValue styleDisplayValue;
    private static Dictionary<RoomPlacementType, string> availablePlacements;

    /// <inheritdoc />
    protected override void Initialize()
    {
        // Each registration pairs a text formatter with an equality comparer for one field of
        // RoomDefinitionData; only this Footprints entry passes true as the last argument, and it
        // compares footprint scopes rather than a single value.
        RegisterCompatibleProperty(
            "Footprints",
            "Footprints",
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Footprint)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Footprint),
            true);

        // The lock flags are shown as text through BoolConverter, while the comparer checks the
        // raw booleans, so the formatting never affects the comparison.
        RegisterCompatibleProperty("RoomLocked",
            RoomLockedTitle,
            x => GetDataValue(x, d => BoolConverter.Convert(d.RoomLocked)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.RoomLocked == data2.RoomLocked),
            false);

        RegisterCompatibleProperty("ComponentLocked",
            ComponentLockedTitle,
            x => GetDataValue(x, d => BoolConverter.Convert(d.ComponentLocked)),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.ComponentLocked == data2.ComponentLocked),
            false);

        // The formatter indexes AvailableStyles by the stored style, so a style value missing from
        // that map would throw KeyNotFoundException here; Placement below relies on
        // AvailablePlacements in the same way.
        RegisterCompatibleProperty("Style",
            StyleTitle,
            x => GetDataValue(x, d => AvailableStyles[d.Style]),
            (d, d1) => CompareValues(d, d1, (data1, data2) => data1.Style == data2.Style),
            false);

        RegisterCompatibleProperty(
            "Placement",
            "Placement",
            x => GetDataValue(x, d => AvailablePlacements[d.Placement]),
            (d, d1) => CompareValues(d, d1, (data1, data2) => data1.Placement == data2.Placement),
            false);

        // The four length fields are registered identically, each compared with == on its
        // LengthValue.
        RegisterCompatibleProperty(
            "X1",
            "X1",
            x => GetDataValue(x, d => d.X1),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.X1 == data2.X1),
            false);
            
        RegisterCompatibleProperty(
            "Y1",
            "Y1",
            x => GetDataValue(x, d => d.Y1),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Y1 == data2.Y1),
            false);
            
        RegisterCompatibleProperty(
            "X2",
            "X2",
            x => GetDataValue(x, d => d.X2),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.X2 == data2.X2),
            false);
            
        RegisterCompatibleProperty(
            "Y2",
            "Y2",
            x => GetDataValue(x, d => d.Y2),
            (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Y2 == data2.Y2),
            false);
    }

    /// <summary>
    /// True when the selected rules hold different placements, as IsStyleRange is for styles.
    /// </summary>
    public bool IsPlacementRangeValue =>
        !AllEnumHaveSameValues(GetPropertyValues<RoomPlacementType>(data => data.Placement)?.Select(x => (int)x));

    public RoomPlacementType? Placement
    {
        get { return GetPropertyValue<RoomPlacementType>(data => data.Placement); }
        set
        {
            SetPropertyValues(data => data.Placement, value);
            // The range flag depends on the value just written to every selected rule, so
            // bindings must re-read it after a set.
            OnPropertyChanged(nameof(IsPlacementRangeValue));
        }
    }

    public LengthValue X1
    {
        get { return GetPropertyValue<LengthValue>(data => data.X1); }
        set { SetPropertyValues(data => data.X1, value); }
    }

    /// <summary>
    /// Together with X1To, gives the lowest and highest X1 over the selected rules; for X1 values
    /// of 10, 25 and 15 this returns 10 and X1To returns 25. Both are null when GetPropertyValues
    /// yields null, and the Y1, X2 and Y2 pairs below work the same way.
    /// </summary>
    public LengthValue? X1From
    {
        get
        {
            var values = GetPropertyValues<LengthValue>(data => data.X1);
            return values is null 
                ? null 
                : values.Min();
        }
    }
            
    public LengthValue? X1To
    {
        get
        {
            var values = GetPropertyValues<LengthValue>(data => data.X1);
            return values is null 
                ? null 
                : values.Max();
        }
    }
            
    public LengthValue Y1
    {
        get { return GetPropertyValue<LengthValue>(data => data.Y1); }
        set { SetPropertyValues(data => data.Y1, value); }
    }
    
    public LengthValue? Y1From
    {
        get
        {
            var values = GetPropertyValues<LengthValue>(data => data.Y1);
            return values is null 
                ? null 
                : values.Min();
        }
    }
            
    public LengthValue? Y1To
    {
        get
        {
            var values = GetPropertyValues<LengthValue>(data => data.Y1);
            return values is null 
                ? null 
                : values.Max();
        }
    }
            
    public LengthValue X2
    {
        get { return GetPropertyValue<LengthValue>(data => data.X2); }
        set { SetPropertyValues(data => data.X2, value); }
    }
    public LengthValue? X2From
    {
        get
        {
            var values = GetPropertyValues<LengthValue>(data => data.X2);
            return values is null 
                ? null 
                : values.Min();
        }
    }
            
    public LengthValue? X2To
    {
        get
        {
            var values = GetPropertyValues<LengthValue>(data => data.X2);
            return values is null 
                ? null 
                : values.Max();
        }
    }
            
    public LengthValue Y2
    {
        get { return GetPropertyValue<LengthValue>(data => data.Y2); }
        set { SetPropertyValues(data => data.Y2, value); }
    }
        public LengthValue? Y2From
    {
        get
        {
            var values = GetPropertyValues<LengthValue>(data => data.Y2);
            return values is null 
                ? null 
                : values.Min();
        }
    }
            
    public LengthValue? Y2To
    {
        get
        {
            var values = GetPropertyValues<LengthValue>(data => data.Y2);
            return values is null 
                ? null 
                : values.Max();
        }
    }

    #region C'tor
    /// <summary>
    /// Constructor.
    /// </summary>
    public RoomDefinition()
    {
        // The constructor fills the supported scope groups and registers each display wrapper by
        // name, with a getter so the wrapper is built only when it is first asked for.
        SupportedScopeGroups.Add(ScopeGroupType.ComponentPairClass);

        RegisterDisplayProperty("RoomLockedDisplayValue", () => RoomLockedDisplayValue);
        RegisterDisplayProperty("ComponentLockedDisplayValue", () => ComponentLockedDisplayValue);
        RegisterDisplayProperty("StyleDisplayValue", () => StyleDisplayValue);
    }
    #endregion

    #region Properties

    #region RoomLocked

    /// <summary>
    /// Gets or sets RoomLocked property. This property defines the locked rooms.
    /// </summary>
    [OverviewProperty("Room Locked", 0)]
    [ExportProperty("RoomLocked", "Room Locked", null, 0, true)]
    public bool? RoomLocked
    {
        get
        {
            // Returns the shared value only when every selected rule agrees; for rules holding
            // true, false and true it returns null, which the UI treats as a mixed state.
            return AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.RoomLocked)) 
                ? GetPropertyValue<bool>(data => data.RoomLocked) 
                : null;
        }
        set
        {
            // A null assignment, such as a mixed state written back from the UI, is ignored, so
            // the rules keep their own differing values.
            if (value != null)
            {
                SetPropertyValues(data => data.RoomLocked, (bool)value);
            }               
        }
    }

    /// <summary>
    /// Reports a change if any selected rule has its RoomLocked change flag set; a null collection
    /// counts as unchanged.
    /// </summary>
    public bool IsRoomLockedChanged => GetPropertyValues<bool>(data => data.IsRoomLockedChanged)?.Any(x => x) ?? false;

    public string RoomLockedTitle => "Room Locked";

    /// <summary>
    /// Built once from the RoomLocked value current at that moment and then cached, so it goes
    /// stale until ResetRoomLockedDisplayValue clears it.
    /// </summary>
    public DisplayValue RoomLockedDisplayValue => roomLockedDisplayValue ??= new DisplayValue(this, RoomLocked, nameof(RoomLockedDisplayValue));

    protected void ResetRoomLockedDisplayValue()
    {
        // Clearing the cache before raising the change means a binding that re-reads the property
        // gets a fresh wrapper built from current data.
        roomLockedDisplayValue = null;
        OnPropertyChanged(nameof(RoomLockedDisplayValue));
        OnDisplayValueReset();
    }

    #endregion

    #region ComponentLocked

    /// <summary>
    /// Gets or sets ComponentLocked property. This property defines the locked components.
    /// </summary>
    [OverviewProperty("Component Locked", 1)]
    [ExportProperty("ComponentLocked", "Component Locked", null, 1, true)]
    public bool? ComponentLocked
    {
        get
        {
            return AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.ComponentLocked)) 
                ? GetPropertyValue<bool>(data => data.ComponentLocked) 
                : null;
        }
        set
        {
            if (value != null)
            {
                SetPropertyValues(data => data.ComponentLocked, (bool)value);
            }               
        }
    }

    public bool IsComponentLockedChanged => GetPropertyValues<bool>(data => data.IsComponentLockedChanged)?.Any(x => x) ?? false;

    public string ComponentLockedTitle => "Component Locked";

    public DisplayValue ComponentLockedDisplayValue => componentLockedDisplayValue ??= new DisplayValue(this, ComponentLocked, nameof(ComponentLockedDisplayValue));

    protected void ResetComponentLockedDisplayValue()
    {
        componentLockedDisplayValue = null;
        OnPropertyChanged(nameof(ComponentLockedDisplayValue));
        OnDisplayValueReset();
    }

    #endregion

    #region Style

    /// <summary>
    /// Gets or sets Style property. This property defines the room style, which can be the bounding rectangle or the actual room polygon that is derived and cached from the constituent components.
    /// </summary>
    [OverviewProperty("Style", 2)]
    [ExportProperty("Style", "Style", null, 2, true)]
    public ConfinementStyle? Style
    {
        get
        {
            // Unlike the lock properties, Style reads a nullable value directly instead of first
            // checking whether all the selected rules agree; IsStyleRange carries that information
            // instead.
            return GetPropertyValue<ConfinementStyle?>(data => data.Style);
        }
        set
        {
            SetPropertyValues(data => data.Style, GetValueFromNullable<ConfinementStyle>(value));
        }
    }

    public bool IsStyleChanged => GetPropertyValues<bool>(data => data.IsStyleChanged)?.Any(x => x) ?? false;

    public Dictionary<ConfinementStyle, string> AvailableStyles
    {
        get
        {
            // Built lazily on first access with one entry per value that EnumHelper returns, keyed
            // by the enum value and holding its display text.
            if (availableStyles == null)
            {
                availableStyles = new Dictionary<ConfinementStyle, string>();

                foreach (ConfinementStyle value in EnumHelper<ConfinementStyle>.GetValues())
                {
                    var displayValue = EnumHelper<ConfinementStyle>.GetDisplayValue(value);
                    availableStyles.Add(value, displayValue);
                }
            }

            return availableStyles;
        }
    }

    /// <summary>
    /// True when the selected rules hold different styles, as IsPlacementRangeValue is for
    /// placements.
    /// </summary>
    public bool IsStyleRange => !AllEnumHaveSameValues(GetPropertyValues<ConfinementStyle>(data => data.Style)?.Select(x => (int)x).ToArray());

    public string StyleTitle => "Style";

    /// <summary>
    /// Unlike the two lock wrappers, this one also receives IsStyleRange, so it knows whether the
    /// selected rules hold differing styles.
    /// </summary>
    public DisplayValue StyleDisplayValue => styleDisplayValue ??= new DisplayValue(this, Style, IsStyleRange, nameof(StyleDisplayValue));

    protected void ResetStyleDisplayValue()
    {
        styleDisplayValue = null;
        OnPropertyChanged(nameof(StyleDisplayValue));
        OnDisplayValueReset();
    }

    #endregion


    #endregion

    #region BaseRule overrides

    /// <inheritdoc />
    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        // The base handler runs first, and then each lock and style property is announced and its
        // cached wrapper rebuilt on the next read.
        base.NotifyPropertiesChanged(sender, e);

        OnPropertyChanged(nameof(RoomLocked));
        ResetRoomLockedDisplayValue();

        OnPropertyChanged(nameof(ComponentLocked));
        ResetComponentLockedDisplayValue();

        OnPropertyChanged(nameof(Style));
        ResetStyleDisplayValue();

        // The grid properties hold no cache, so raising change notifications is enough for
        // bindings to re-read them.
        OnPropertyChanged(nameof(CurrentDataRoomLocked));
        OnPropertyChanged(nameof(CurrentDataComponentLocked));
        OnPropertyChanged(nameof(CurrentDataStyle));
        OnPropertyChanged(nameof(CurrentDataPlacement));
        OnPropertyChanged(nameof(CurrentDataX1));
        OnPropertyChanged(nameof(CurrentDataY1));
        OnPropertyChanged(nameof(CurrentDataX2));
        OnPropertyChanged(nameof(CurrentDataY2));
    }

    /// <inheritdoc />
    public override void ResetDisplayValues()
    {
        // The three resets run inside one batch, and the finally block ends the batch even if a
        // reset throws, so the batch never stays open.
        BeginDisplayValueBatchReset();
        try
        {
            ResetRoomLockedDisplayValue();
            ResetComponentLockedDisplayValue();
            ResetStyleDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    /// <inheritdoc />
    public override bool IsChanged
    {
        get
        {
            var isChanged = false;

            // Only the room lock, component lock and style change flags are combined here, so a
            // change in placement, footprints or the length fields does not make this true.
            isChanged = isChanged || IsRoomLockedChanged||IsComponentLockedChanged||IsStyleChanged;

            return isChanged;
        }
    }

    /// <inheritdoc />
    protected override void OnCurrentRuleChanged()
    {
        // When the current rule changes, the scope parts collection is told its contents changed
        // and the property itself is re-announced, so bound lists refresh.
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
    }

    #endregion

    #region Grid

    public bool CurrentDataRoomLocked
    {
        get { return GetPropertyValue<bool>(data => data.RoomLocked); }
        set
        {
            // The value is written inside an editing transaction, and the display reset is queued
            // with ExecuteOnCommit, so it runs only once the transaction commits, on the instance
            // passed in as x.
            EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.RoomLocked, value);
                EditingService.ExecuteOnCommit(this, x =>
                {
                    x.ResetRoomLockedDisplayValue();
                });
            });
        }
    }

    public bool CurrentDataComponentLocked
    {
        get { return GetPropertyValue<bool>(data => data.ComponentLocked); }
        set
        {
            EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.ComponentLocked, value);
                EditingService.ExecuteOnCommit(this, x =>
                {
                    x.ResetComponentLockedDisplayValue();
                });
            });
        }
    }

    public ConfinementStyle CurrentDataStyle
    {
        get { return GetPropertyValue<ConfinementStyle>(data => data.Style); }
        set
        {
            // Unlike the two lock setters, this one writes without a transaction and resets the
            // style display value straight away.
            SetPropertyValue(data => data.Style, value);
            ResetStyleDisplayValue();
        }
    }

    public RoomPlacementType CurrentDataPlacement
    {
        get { return GetPropertyValue<RoomPlacementType>(data => data.Placement); }
        // Placement and the length fields have no display wrapper, so their setters only write the
        // value.
        set { SetPropertyValue(data => data.Placement, value); }
    }

    public Dictionary<RoomPlacementType, string> AvailablePlacements
    {
        get
        {
            // Built the same way as AvailableStyles, once and shared across instances; the
            // Placement formatter in Initialize reads it by key.
            if (availablePlacements == null)
            {
                availablePlacements = new Dictionary<RoomPlacementType, string>();

                foreach (RoomPlacementType value in EnumHelper<RoomPlacementType>.GetValues())
                {
                    var displayValue = EnumHelper<RoomPlacementType>.GetDisplayValue(value);
                    availablePlacements.Add(value, displayValue);
                }
            }

            return availablePlacements;
        }
    }

    /// <summary>
    /// These four grid properties read and write one value through GetPropertyValue and
    /// SetPropertyValue, and NotifyPropertiesChanged re-announces them.
    /// </summary>
    public LengthValue CurrentDataX1
    {
        get { return GetPropertyValue<LengthValue>(data => data.X1); }
        set { SetPropertyValue(data => data.X1, value); }
    }
            
    public LengthValue CurrentDataY1
    {
        get { return GetPropertyValue<LengthValue>(data => data.Y1); }
        set { SetPropertyValue(data => data.Y1, value); }
    }
            
    public LengthValue CurrentDataX2
    {
        get { return GetPropertyValue<LengthValue>(data => data.X2); }
        set { SetPropertyValue(data => data.X2, value); }
    }
            
    public LengthValue CurrentDataY2
    {
        get { return GetPropertyValue<LengthValue>(data => data.Y2); }
        set { SetPropertyValue(data => data.Y2, value); }
    }

    #endregion

    /// <inheritdoc/>
    public override string Name => "RoomDefinition";

    /// <inheritdoc/>
    public override string Title => "Room Definition";

    /// <inheritdoc />
    public override RuleClassType RuleClassType => Models.Rules.RuleClassType.Placement;
}
