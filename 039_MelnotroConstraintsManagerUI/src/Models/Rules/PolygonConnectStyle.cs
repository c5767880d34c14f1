/*
 * Presents a polygon connection rule for editing. It covers the per-primitive settings for
 * through-hole pads, SMD pads and vias: connect style, air gap, conductor width, conductor count
 * and rotation. These are read from and written to the selected rule data through the base class's
 * GetPropertyValue and SetPropertyValue(s) helpers. Initialize registers a formatter and an
 * equality check for each setting, and these treat settings that a connect style makes irrelevant
 * as undefined. Writes to the three top-level styles run in an editing transaction and switch the
 * rule to advanced mode first when the styles would no longer agree. Cached display values, child
 * view models, lookup maps and the scope list are rebuilt lazily after reset methods clear them,
 * and the MeasureTo members supply the binary-rule scope target.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.Plane;
using Melnotro.Data.Dimensional;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

/// <summary>
/// The attribute registers the same key, title and rule class that Name, Title and RuleClassType
/// return, with the Pads and Footprints groups that the constructor also adds to
/// SupportedScopeGroups.
/// </summary>
[ExportRule("PolygonConnectStyle", "Polygon Connect Style",
    RuleClassType.PlanePadConnections,
    ScopeGroupType.Pads, ScopeGroupType.Footprints)]
public class PolygonConnectStyle : BaseRule<PolygonConnectStyleData>, IBinaryRule
{
    /// <summary>
    /// Each registration gives a key, a caption, a formatter and a comparer. The formatter turns
    /// one rule's data into a shown value through GetDataValue, and the comparer decides through
    /// CompareValues whether two rules' data agree. The target, footprint and layer registrations
    /// pass a trailing true that the style and per-primitive registrations leave out.
    /// </summary>
    protected override void Initialize()
    {
        // The scope target is formatted and compared with the scope helpers rather than with the
        // enum lookups used by the columns below.
        RegisterCompatibleProperty(
            nameof(MeasureTo), "Polygon Connect Style To",
            x => GetDataValue(x, d => FormatScopeData(d.MeasureTo)),
            (d1, d2) => CompareValues(d1, d2,
                        (data1, data2) => CompareScopeData(data1.MeasureTo,
                                           data2.MeasureTo)),
            true);
        // Footprints and layers use the same scope helpers and differ only in the ScopeType they
        // pass.
        RegisterCompatibleProperty(
            "Footprints", "Footprints",
            x => GetDataValue(x,
                d => FormatScopesData(d, ScopeType.Footprint)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Footprint),
            true);
        RegisterCompatibleProperty(
            "Layers", "Layers",
            x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Layer),
            true);

        // Style columns look the enum value up in AvailableConnectStyles to show its display text,
        // but compare the raw enum values, so two rules match only when their stored styles are
        // equal.
        RegisterCompatibleProperty(
            "THPadConnectionStyle", "TH Pad Connect Style",
            x => GetDataValue(x,
                d => AvailableConnectStyles[d.THPadStyle]),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => data1.THPadStyle
                                  == data2.THPadStyle));
        RegisterCompatibleProperty(
            "SMDPadConnectionStyle", "SMD Pad Connect Style",
            x => GetDataValue(x,
                d => AvailableConnectStyles[d.SMDPadStyle]),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => data1.SMDPadStyle
                                  == data2.SMDPadStyle));
        RegisterCompatibleProperty(
            "ViaConnectionStyle", "Via Connect Style",
            x => GetDataValue(x,
                d => AvailableConnectStyles[d.ViaStyle]),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => data1.ViaStyle == data2.ViaStyle));

        // Air gap columns delegate to GetPolygonAirGapValue and ComparePolygonAirGapValue, which
        // pick the entry for the given primitive type out of each rule's data.
        RegisterCompatibleProperty(
            "THPadAirGap", "TH Pad Air Gap Width",
            x => GetDataValue(x,
                d => GetPolygonAirGapValue(d,
                            PolygonConnectPrimitiveType.THPad)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonAirGapValue(
                                      PolygonConnectPrimitiveType.THPad, data1,
                                      data2)));
        RegisterCompatibleProperty(
            "SMDPadAirGap", "SMD Pad Air Gap Width",
            x => GetDataValue(x,
                d => GetPolygonAirGapValue(d,
                            PolygonConnectPrimitiveType.SMDPad)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonAirGapValue(
                                      PolygonConnectPrimitiveType.SMDPad, data1,
                                      data2)));
        RegisterCompatibleProperty(
            "ViaAirGap", "Via Air Gap Width",
            x => GetDataValue(x,
                d => GetPolygonAirGapValue(d,
                            PolygonConnectPrimitiveType.Via)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonAirGapValue(
                                      PolygonConnectPrimitiveType.Via, data1,
                                      data2)));

        // Conductor width, rotation and conductor count columns follow the same pattern but are
        // undefined for both DirectConnect and NoConnect, whereas air gap columns are undefined
        // only for DirectConnect.
        RegisterCompatibleProperty(
            "THPadConductorWidth", "TH Pad Conductor Width",
            x => GetDataValue(x,
                d => GetPolygonConductorWidthValue(d,
                            PolygonConnectPrimitiveType.THPad)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonConductorWidthValue(
                                      PolygonConnectPrimitiveType.THPad, data1,
                                      data2)));
        RegisterCompatibleProperty(
            "SMDPadConductorWidth", "SMD Pad Conductor Width",
            x => GetDataValue(x,
                d => GetPolygonConductorWidthValue(d,
                            PolygonConnectPrimitiveType.SMDPad)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonConductorWidthValue(
                                      PolygonConnectPrimitiveType.SMDPad, data1,
                                      data2)));
        RegisterCompatibleProperty(
            "ViaConductorWidth", "Via Conductor Width",
            x => GetDataValue(x,
                d => GetPolygonConductorWidthValue(d,
                            PolygonConnectPrimitiveType.Via)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonConductorWidthValue(
                                      PolygonConnectPrimitiveType.Via, data1,
                                      data2)));

        RegisterCompatibleProperty(
            "THPadRotation", "TH Pad Rotation",
            x => GetDataValue(x,
                d => GetPolygonRotationValue(d,
                            PolygonConnectPrimitiveType.THPad)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonRotationValue(
                                      PolygonConnectPrimitiveType.THPad, data1,
                                      data2)));
        RegisterCompatibleProperty(
            "SMDPadRotation", "SMD Pad Rotation",
            x => GetDataValue(x,
                d => GetPolygonRotationValue(d,
                            PolygonConnectPrimitiveType.SMDPad)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonRotationValue(
                                      PolygonConnectPrimitiveType.SMDPad, data1,
                                      data2)));
        RegisterCompatibleProperty(
            "ViaRotation", "Via Rotation",
            x => GetDataValue(x,
                d => GetPolygonRotationValue(d,
                            PolygonConnectPrimitiveType.Via)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonRotationValue(
                                      PolygonConnectPrimitiveType.Via, data1,
                                      data2)));

        RegisterCompatibleProperty(
            "THPadConductors", "TH Pad Conductors",
            x => GetDataValue(x,
                d => GetPolygonConductorsValue(d,
                            PolygonConnectPrimitiveType.THPad)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonConductorsValue(
                                      PolygonConnectPrimitiveType.THPad, data1,
                                      data2)));
        RegisterCompatibleProperty(
            "SMDPadConductors", "SMD Pad Conductors",
            x => GetDataValue(x,
                d => GetPolygonConductorsValue(d,
                            PolygonConnectPrimitiveType.SMDPad)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonConductorsValue(
                                      PolygonConnectPrimitiveType.SMDPad, data1,
                                      data2)));
        RegisterCompatibleProperty(
            "ViaConductors", "Via Conductors",
            x => GetDataValue(x,
                d => GetPolygonConductorsValue(d,
                            PolygonConnectPrimitiveType.Via)),
            (d1, d2) => CompareValues(d1, d2,
                (data1, data2) => ComparePolygonConductorsValue(
                                      PolygonConnectPrimitiveType.Via, data1,
                                      data2)));

        // Display properties are read lazily; each getter rebuilds its DisplayValue only after the
        // matching Reset method has cleared the cache.
        RegisterDisplayProperty(nameof(THPadStyleDisplayValue),
                                () => THPadStyleDisplayValue);
        RegisterDisplayProperty(nameof(SMDPadStyleDisplayValue),
                                () => SMDPadStyleDisplayValue);
        RegisterDisplayProperty(nameof(ViaStyleDisplayValue),
                                () => ViaStyleDisplayValue);
    }

    /// <summary>
    /// Returns UndefinedValue when the data is null, has no entry for this primitive type, or the
    /// entry's style is DirectConnect or NoConnect; otherwise it returns the stored width. For
    /// example, a via entry set to ReliefConnect shows its width, while the same entry switched to
    /// NoConnect shows undefined.
    /// </summary>
    private object GetPolygonConductorWidthValue(PolygonConnectStyleData data,
                                                 PolygonConnectPrimitiveType
                                                     style)
    {
        var styleData = data?.GetStyleByType(style);
        if (styleData == null)
            return UndefinedValue;

        if (styleData.ConnectStyle == PlaneConnectStyle.DirectConnect)
            return UndefinedValue;

        if (styleData.ConnectStyle == PlaneConnectStyle.NoConnect)
            return UndefinedValue;

        return styleData.ConductorWidth;
    }

    /// <summary>
    /// Same guards as the conductor width getter; the rotation is returned as its display text from
    /// AvailableRotations rather than as the enum value.
    /// </summary>
    private object GetPolygonRotationValue(PolygonConnectStyleData data,
                                           PolygonConnectPrimitiveType style)
    {
        var styleData = data?.GetStyleByType(style);
        if (styleData == null)
            return UndefinedValue;

        if (styleData.ConnectStyle == PlaneConnectStyle.DirectConnect)
            return UndefinedValue;

        if (styleData.ConnectStyle == PlaneConnectStyle.NoConnect)
            return UndefinedValue;

        return AvailableRotations[styleData.Rotation];
    }

    /// <summary>
    /// Same guards again; the conductor count is shown as its display text from
    /// AvailableConductorsCounts.
    /// </summary>
    private object GetPolygonConductorsValue(PolygonConnectStyleData data,
                                             PolygonConnectPrimitiveType style)
    {
        var styleData = data?.GetStyleByType(style);
        if (styleData == null)
            return UndefinedValue;

        if (styleData.ConnectStyle == PlaneConnectStyle.DirectConnect)
            return UndefinedValue;

        if (styleData.ConnectStyle == PlaneConnectStyle.NoConnect)
            return UndefinedValue;

        return AvailableConductorsCounts[styleData.ConductorsCount];
    }

    /// <summary>
    /// Only DirectConnect hides the air gap here, so a NoConnect entry still shows its gap.
    /// </summary>
    private object GetPolygonAirGapValue(PolygonConnectStyleData data,
                                         PolygonConnectPrimitiveType style)
    {
        var styleData = data?.GetStyleByType(style);
        if (styleData == null)
            return UndefinedValue;

        if (styleData.ConnectStyle == PlaneConnectStyle.DirectConnect)
            return UndefinedValue;

        return styleData.AirGap;
    }

    /// <summary>
    /// Two rules agree on the air gap only when their entries have the same connect style and the
    /// same gap. A missing entry against a present one fails the first check. Two missing entries
    /// pass every check and return true.
    /// </summary>
    private bool ComparePolygonAirGapValue(PolygonConnectPrimitiveType style,
                                           PolygonConnectStyleData data1,
                                           PolygonConnectStyleData data2)
    {
        var style1 = data1?.GetStyleByType(style);
        var style2 = data2?.GetStyleByType(style);

        if (style1?.ConnectStyle != style2?.ConnectStyle)
            return false;

        // A DirectConnect entry never matches, even against another DirectConnect entry; style2
        // needs no test because the styles are already known to be equal.
        if (style1 != null && style1.ConnectStyle ==
                              PlaneConnectStyle.DirectConnect)
        {
            return false;
        }

        // Conditional access lifts AirGap to a nullable, so the HasValue checks tell a missing
        // entry apart from a real value.
        var airGap1 = style1?.AirGap;
        var airGap2 = style2?.AirGap;
        if (airGap1.HasValue != airGap2.HasValue)
            return false;

        if (!airGap1.HasValue)
            return true;

        return airGap1.Value == airGap2.Value;
    }

    private bool ComparePolygonConductorWidthValue(
        PolygonConnectPrimitiveType style, PolygonConnectStyleData data1,
        PolygonConnectStyleData data2)
    {
        var style1 = data1?.GetStyleByType(style);
        var style2 = data2?.GetStyleByType(style);

        if (style1?.ConnectStyle != style2?.ConnectStyle)
            return false;

        // Two DirectConnect or two NoConnect entries both report a mismatch here; testing style1
        // alone suffices because the styles already agree.
        if (style1 != null && style1.ConnectStyle ==
            PlaneConnectStyle.DirectConnect || style1 != null &&
            style1.ConnectStyle == PlaneConnectStyle.NoConnect)
        {
            return false;
        }

        var value1 = style1?.ConductorWidth;
        var value2 = style2?.ConductorWidth;
        if (value1.HasValue != value2.HasValue)
            return false;

        if (!value1.HasValue)
            return true;

        return value1.Value == value2.Value;
    }

    private bool ComparePolygonRotationValue(PolygonConnectPrimitiveType style,
                                             PolygonConnectStyleData data1,
                                             PolygonConnectStyleData data2)
    {
        var style1 = data1?.GetStyleByType(style);
        var style2 = data2?.GetStyleByType(style);

        if (style1?.ConnectStyle != style2?.ConnectStyle)
            return false;

        if (style1 != null && style1.ConnectStyle ==
            PlaneConnectStyle.DirectConnect || style1 != null &&
            style1.ConnectStyle == PlaneConnectStyle.NoConnect)
        {
            return false;
        }

        // Both values are nullable enums, so two missing entries compare null == null and match.
        var value1 = style1?.Rotation;
        var value2 = style2?.Rotation;
        return value1 == value2;
    }

    private bool ComparePolygonConductorsValue(
        PolygonConnectPrimitiveType style, PolygonConnectStyleData data1,
        PolygonConnectStyleData data2)
    {
        var style1 = data1?.GetStyleByType(style);
        var style2 = data2?.GetStyleByType(style);

        // Same rules as the rotation comparer, applied to the conductor count.
        if (style1?.ConnectStyle != style2?.ConnectStyle)
            return false;

        if (style1 != null && style1.ConnectStyle ==
            PlaneConnectStyle.DirectConnect || style1 != null &&
            style1.ConnectStyle == PlaneConnectStyle.NoConnect)
        {
            return false;
        }

        var value1 = style1?.ConductorsCount;
        var value2 = style2?.ConductorsCount;
        return value1 == value2;
    }

    /// <summary>
    /// True as soon as any selected rule data reports IsDirty; IsChanged forwards to it, and
    /// OnPropertySet raises its change after every set.
    /// </summary>
    public bool IsStyleChanged => RulesData.Any(x => x.IsDirty);

    /// <summary>
    /// Runs the base handling first. For a rule in advanced mode it then refreshes the child view
    /// models' connect style flags. Finally it drops the cached display value of whichever style
    /// changed so that its getter rebuilds it.
    /// </summary>
    protected override void OnCurrentRuleDataPropertyChanged(string propertyName)
    {
        base.OnCurrentRuleDataPropertyChanged(propertyName);

        if (RuleData != null && RuleData.Advanced)
            ResetChildConnectStyles();

        switch (propertyName)
        {
            case nameof(PolygonConnectStyleData.THPadStyle):
                ResetTHPadStyleDisplayValue();
                break;

            case nameof(PolygonConnectStyleData.SMDPadStyle):
                ResetSMDPadStyleDisplayValue();
                break;

            case nameof(PolygonConnectStyleData.ViaStyle):
                ResetViaStyleDisplayValue();
                break;
        }
    }

    #region THPadStyle

    /// <summary>
    /// The getter yields a nullable style from GetPropertyValue; the setter writes the style in one
    /// editing transaction together with any needed switch to advanced mode.
    /// </summary>
    [OverviewProperty("TH Pad Style", 0)]
    [ExportProperty(nameof(THPadStyle), "TH Pad Style")]
    public PlaneConnectStyle? THPadStyle
    {
        get
        {
            return GetPropertyValue<PlaneConnectStyle?>(data => data.THPadStyle, nameof(THPadStyle));
        }
        set
        {
            EditingService.DoInTransaction(() =>
            {
                // GetValueFromNullable turns the bound nullable value into the plain enum the data
                // stores.
                PlaneConnectStyle style = GetValueFromNullable<PlaneConnectStyle>(value);
                // The flag is passed as true on the Advanced write; after that write succeeds it
                // becomes false for the style write that follows.
                var saveIsAdvanced = true;
                // The rule must become advanced unless the new style equals both the via and SMD
                // styles. For example, setting ReliefConnect while both are DirectConnect writes
                // Advanced first, while setting DirectConnect keeps all three equal and skips it.
                // A null via or SMD style never equals the new value, so it also forces the
                // advanced path.
                if (!(style == ViaStyle && style == SMDPadStyle)
                    && RuleData != null && !RuleData.Advanced)
                {
                    // If writing Advanced reports failure, the style is left unchanged and the
                    // transaction body ends here.
                    if (!SetPropertyValues(data => data.Advanced, true,
                                nameof(THPadStyle), saveIsAdvanced))
                    {
                        return;
                    }

                    saveIsAdvanced = false;
                }

                SetPropertyValues(data => data.THPadStyle, style,
                                  nameof(THPadStyle), saveIsAdvanced);
            });
        }
    }

    /// <summary>
    /// True when the selected rules do not all hold the same THPadStyle, compared on the enum
    /// values cast to int.
    /// </summary>
    public bool IsTHPadStyleRange
        => !AllEnumHaveSameValues(RulesData.Select(x => (int)x.THPadStyle));

    /// <summary>
    /// Cached display value; null means it must be rebuilt on the next read.
    /// </summary>
    private DisplayValue thpadStyleDisplayValue;

    /// <summary>
    /// Built from the current THPadStyle and range flag at first read. Later changes reach the view
    /// only after ResetTHPadStyleDisplayValue clears the cache.
    /// </summary>
    public DisplayValue THPadStyleDisplayValue
        => thpadStyleDisplayValue ??= new DisplayValue(this,
               THPadStyle, IsTHPadStyleRange,
               nameof(THPadStyleDisplayValue));

    /// <summary>
    /// Clears the cache, raises the change so a binding re-reads and rebuilds the value, then calls
    /// OnDisplayValueReset.
    /// </summary>
    protected void ResetTHPadStyleDisplayValue()
    {
        thpadStyleDisplayValue = null;
        OnPropertyChanged(nameof(THPadStyleDisplayValue));
        OnDisplayValueReset();
    }

    /// <summary>
    /// All three style pickers share the one AvailableConnectStyles map.
    /// </summary>
    public Dictionary<PlaneConnectStyle,
        string> AvailableTHPadStyles
        => AvailableConnectStyles;

    #endregion THPadStyle

    #region SMDPadStyle

    /// <summary>
    /// Same as THPadStyle, with the SMD style checked against the via and through-hole styles.
    /// </summary>
    [OverviewProperty("SMD Pad Style", 1)]
    [ExportProperty(nameof(SMDPadStyle), "SMD Pad Style")]
    public PlaneConnectStyle? SMDPadStyle
    {
        get
        {
            return GetPropertyValue<PlaneConnectStyle?>(data => data.SMDPadStyle,
                                    nameof(SMDPadStyle));
        }
        set
        {
            EditingService.DoInTransaction(() =>
            {
                PlaneConnectStyle style = GetValueFromNullable<PlaneConnectStyle>(value);
                var saveIsAdvanced = true;
                if (!(style == ViaStyle && style == THPadStyle)
                    && RuleData != null && !RuleData.Advanced)
                {
                    if (!SetPropertyValues(data => data.Advanced, true,
                                nameof(SMDPadStyle), saveIsAdvanced))
                    {
                        return;
                    }

                    saveIsAdvanced = false;
                }

                SetPropertyValues(data => data.SMDPadStyle, style,
                                  nameof(SMDPadStyle), saveIsAdvanced);
            });
        }
    }

    public bool IsSMDPadStyleRange
        => !AllEnumHaveSameValues(RulesData.Select(x => (int)x.SMDPadStyle));

    private DisplayValue smdPadStyleDisplayValue;

    public DisplayValue SMDPadStyleDisplayValue
        => smdPadStyleDisplayValue ??= new DisplayValue(this,
               SMDPadStyle, IsSMDPadStyleRange,
               nameof(SMDPadStyleDisplayValue));

    protected void ResetSMDPadStyleDisplayValue()
    {
        smdPadStyleDisplayValue = null;
        OnPropertyChanged(nameof(SMDPadStyleDisplayValue));
        OnDisplayValueReset();
    }

    public Dictionary<PlaneConnectStyle,
        string> AvailableSMDPadStyles
        => AvailableConnectStyles;

    #endregion SMDPadStyle

    #region ViaStyle

    /// <summary>
    /// Same as THPadStyle, with the via style checked against the SMD and through-hole styles.
    /// </summary>
    [OverviewProperty("Via Style", 2)]
    [ExportProperty(nameof(ViaStyle), "Via Style", null, 2)]
    public PlaneConnectStyle? ViaStyle
    {
        get
        {
            return GetPropertyValue<PlaneConnectStyle?>(data => data.ViaStyle, nameof(ViaStyle));
        }
        set
        {
            EditingService.DoInTransaction(() =>
            {
                PlaneConnectStyle style = GetValueFromNullable<PlaneConnectStyle>(value);
                var saveIsAdvanced = true;
                if (!(style == SMDPadStyle && style == THPadStyle)
                    && RuleData != null && !RuleData.Advanced)
                {
                    if (!SetPropertyValues(data => data.Advanced, true,
                                nameof(ViaStyle), saveIsAdvanced))
                    {
                        return;
                    }

                    saveIsAdvanced = false;
                }

                SetPropertyValues(data => data.ViaStyle, style, nameof(ViaStyle),
                                  saveIsAdvanced);
            });
        }
    }

    public bool IsViaStyleRange
        => !AllEnumHaveSameValues(RulesData.Select(x => (int)x.ViaStyle));

    private DisplayValue viaStyleDisplayValue;

    public DisplayValue ViaStyleDisplayValue
        => viaStyleDisplayValue ??= new DisplayValue(this,
               ViaStyle, IsViaStyleRange,
               nameof(ViaStyleDisplayValue));

    protected void ResetViaStyleDisplayValue()
    {
        viaStyleDisplayValue = null;
        OnPropertyChanged(nameof(ViaStyleDisplayValue));
        OnDisplayValueReset();
    }

    public Dictionary<PlaneConnectStyle,
        string> AvailableViaStyles
        => AvailableConnectStyles;

    #endregion ViaStyle

    #region Child Edit Parameters

    /// <summary>
    /// Cached child view models, one per entry of the current rule data; OnCurrentRuleChangedImpl
    /// clears it.
    /// </summary>
    private List<PolygonConnectPrimitiveStyle> primitiveConnectStyles;

    /// <summary>
    /// Built on first read from RuleData.PolygonConnectStyle. Each child is subscribed to
    /// PartChanged, so any change inside a child reports the whole rule as changed. With no
    /// RuleData the expression yields null, which is stored and therefore rebuilt on the next read.
    /// </summary>
    public List<PolygonConnectPrimitiveStyle> PrimitiveConnectStyles
    {
        get
        {
            return primitiveConnectStyles ??= RuleData?.PolygonConnectStyle
                .Select(x =>
                {
                    var partViewModel = new PolygonConnectPrimitiveStyle(this, x,
                        EditingService);

                    partViewModel.PropertyChanged += PartChanged;

                    return partViewModel;
                })
                .ToList();
        }
    }


    /// <summary>
    /// Writes only when the value differs from the current rule data's rotation, so the coercion in
    /// OnPropertySet does not write an unchanged value.
    /// </summary>
    public PlaneRotation CurrentDataRotation
    {
        get => GetPropertyValue(data => data.Rotation);
        set
        {
            if (RuleData != null && RuleData.Rotation == value)
                return;

            SetPropertyValue(data => data.Rotation, value);
        }
    }

    /// <summary>
    /// Static, so it is built once and shared by every instance.
    /// </summary>
    private static Dictionary<PlaneRotation, string> availableRotations;

    /// <summary>
    /// Filled on first access with every value EnumHelper reports, paired with its display text.
    /// The rotation getter indexes it, and a stored rotation without a key here would make that
    /// lookup throw KeyNotFoundException.
    /// </summary>
    public Dictionary<PlaneRotation, string> AvailableRotations
    {
        get
        {
            if (availableRotations == null)
            {
                availableRotations = new();
                foreach (var item in EnumHelper<PlaneRotation>.GetValues())
                    availableRotations.Add(item, EnumHelper<PlaneRotation>
                                                 .GetDisplayValue(item));
            }

            return availableRotations;
        }
    }

    /// <summary>
    /// Besides writing the style, raises the three IsCurrentData flags that are computed from it
    /// and have no backing store.
    /// </summary>
    public PlaneConnectStyle ConnectStyle
    {
        get => GetPropertyValue(data => data.ConnectStyle);
        set
        {
            SetPropertyValues(data => data.ConnectStyle, value);
            OnPropertyChanged(nameof(IsCurrentDataReliefConnect));
            OnPropertyChanged(nameof(IsCurrentDataDirectConnect));
            OnPropertyChanged(nameof(IsCurrentDataNoConnect));
        }
    }

    /// <summary>
    /// Range flags look at every per-primitive entry of every selected rule, so mixed styles among
    /// the entries of a single rule also count as a range.
    /// </summary>
    public bool IsConnectStyleRange
        => !AllEnumHaveSameValues(RulesData.SelectMany(x => x.PolygonConnectStyle)
                .Select(x => (int)x.ConnectStyle));

    public ConductorsCountType Conductors
    {
        get => GetPropertyValue(data => data.ConductorsCount, nameof(Conductors));
        set
        {
            SetPropertyValues(data => data.ConductorsCount, value,
                              nameof(Conductors));
        }
    }

    public bool IsConductorsRange
        => !AllEnumHaveSameValues(RulesData.SelectMany(x => x.PolygonConnectStyle)
                .Select(x => (int)x.ConductorsCount));

    public PlaneRotation Rotation
    {
        get
        {
            return GetPropertyValue(data => data.Rotation,
                                    nameof(Rotation));
        }
        set
        {
            SetPropertyValues(data => data.Rotation, value,
                              nameof(Rotation));
        }
    }

    public bool IsRotationRange
        => !AllEnumHaveSameValues(RulesData.SelectMany(x => x.PolygonConnectStyle)
                .Select(x => (int)x.Rotation));

    public LengthValue AirGap
    {
        get
        {
            return GetPropertyValue(data => data.AirGap,
                                    nameof(AirGap));
        }
        set
        {
            SetPropertyValues(data => data.AirGap, value,
                              nameof(AirGap));
        }
    }

    /// <summary>
    /// Smallest air gap among all entries of all selected rules. DefaultIfEmpty supplies
    /// default(LengthValue) when there are no entries, so Min never runs on an empty sequence.
    /// </summary>
    public LengthValue AirGapFrom
        => RulesData.SelectMany(x => x.PolygonConnectStyle)
            .Select(x => x.AirGap)
            .DefaultIfEmpty()
            .Min();

    /// <summary>
    /// Largest air gap, with the same default for empty input.
    /// </summary>
    public LengthValue AirGapTo
        => RulesData.SelectMany(x => x.PolygonConnectStyle)
            .Select(x => x.AirGap)
            .DefaultIfEmpty()
            .Max();

    public LengthValue ConductorWidth
    {
        get
        {
            return GetPropertyValue(data => data.ConductorWidth,
                                    nameof(ConductorWidth));
        }
        set
        {
            SetPropertyValues(data => data.ConductorWidth, value,
                              nameof(ConductorWidth));
        }
    }

    /// <summary>
    /// Conductor width bounds are taken the same way as the air gap bounds.
    /// </summary>
    public LengthValue ConductorWidthFrom
        => RulesData.SelectMany(x => x.PolygonConnectStyle)
            .Select(x => x.ConductorWidth)
            .DefaultIfEmpty()
            .Min();

    public LengthValue ConductorWidthTo
        => RulesData.SelectMany(x => x.PolygonConnectStyle)
            .Select(x => x.ConductorWidth)
            .DefaultIfEmpty()
            .Max();

    /// <summary>
    /// True when every entry of every selected rule shares one connect style.
    /// </summary>
    private bool AllConnectStyleSame => AllEnumHaveSameValues(
        RulesData.SelectMany(x => x.PolygonConnectStyle)
            .Select(x => (int)x.ConnectStyle));

    /// <summary>
    /// Relief mode is shown only when the current data is ReliefConnect and no entry differs from
    /// it.
    /// </summary>
    public bool IsReliefConnect => IsCurrentDataReliefConnect && AllConnectStyleSame;

    /// <summary>
    /// Same agreement check, accepting NoConnect as well as ReliefConnect for the current data.
    /// </summary>
    public bool IsNoConnectOrRelief => AllConnectStyleSame &&
                                       (CurrentDataConnectStyle == PlaneConnectStyle.NoConnect ||
                                        CurrentDataConnectStyle == PlaneConnectStyle.ReliefConnect);

    public bool IsCurrentDataReliefConnect =>
        CurrentDataConnectStyle == PlaneConnectStyle.ReliefConnect;

    public bool IsCurrentDataDirectConnect =>
        CurrentDataConnectStyle == PlaneConnectStyle.DirectConnect;

    public bool IsCurrentDataNoConnect =>
        CurrentDataConnectStyle == PlaneConnectStyle.NoConnect;

    public bool IsCurrentDataNoConnectOrRelief =>
        IsCurrentDataNoConnect || IsCurrentDataReliefConnect;

    /// <summary>
    /// Treats the conductor count as a switch: true writes Four and false writes Two, whatever the
    /// count was before.
    /// </summary>
    public bool IsCurrentDataFourConductorsCount
    {
        get => CurrentDataConductorsCount == ConductorsCountType.Four;
        set => CurrentDataConductorsCount = value
            ? ConductorsCountType.Four
            : ConductorsCountType.Two;
    }

    /// <summary>
    /// A new map holding only the ZeroDegrees and NinetyDegrees entries, rebuilt on every read.
    /// </summary>
    public Dictionary<PlaneRotation, string>
        AvailableFourConductorsRotations => AvailableRotations.Where(x =>
            x.Key == PlaneRotation.ZeroDegrees ||
            x.Key == PlaneRotation.NinetyDegrees).ToDictionary(x => x.Key, x => x.Value);

    /// <summary>
    /// Called after a property is set. A connect style change refreshes every flag and range
    /// derived from it. A conductor count change first coerces the rotation to one that count
    /// allows.
    /// </summary>
    protected override void OnPropertySet(string callerName)
    {
        switch (callerName)
        {
            case nameof(CurrentDataConnectStyle):
                OnPropertyChanged(nameof(IsCurrentDataReliefConnect));
                OnPropertyChanged(nameof(IsCurrentDataDirectConnect));
                OnPropertyChanged(nameof(IsCurrentDataNoConnect));
                OnPropertyChanged(nameof(IsCurrentDataNoConnectOrRelief));
                OnPropertyChanged(nameof(IsNoConnectOrRelief));
                OnPropertyChanged(nameof(IsReliefConnect));

                OnPropertyChanged(nameof(IsConnectStyleRange));
                OnPropertyChanged(nameof(IsViaStyleRange));
                OnPropertyChanged(nameof(IsSMDPadStyleRange));
                OnPropertyChanged(nameof(IsTHPadStyleRange));
                break;

            case nameof(CurrentDataConductorsCount):
                // For example, switching to four conductors while the rotation is neither
                // ZeroDegrees nor NinetyDegrees replaces it with an allowed rotation; otherwise
                // the value is unchanged and the setter skips the write.
                CurrentDataRotation =
                    GetAvailableRotation(CurrentDataConductorsCount,
                                         CurrentDataRotation);
                OnPropertyChanged(nameof(IsConductorsRange));
                OnPropertyChanged(nameof(IsCurrentDataFourConductorsCount));
                break;
        }

        // Raised for every set, whichever property it was.
        OnPropertyChanged(nameof(IsStyleChanged));
    }

    /// <summary>
    /// Only Four restricts the choice. A rotation outside the filtered set is replaced by the last
    /// key the filtered map enumerates, or by default(PlaneRotation) if the map is empty. Any other
    /// count keeps the rotation.
    /// </summary>
    public PlaneRotation GetAvailableRotation(ConductorsCountType countType,
                                              PlaneRotation currentRotation)
    {
        if (countType == ConductorsCountType.Four)
        {
            if (AvailableFourConductorsRotations.ContainsKey(currentRotation))
                return currentRotation;

            return AvailableFourConductorsRotations.Keys.LastOrDefault();
        }

        return currentRotation;
    }

    /// <summary>
    /// Every child change is forwarded as a rule change, whatever property changed.
    /// </summary>
    private void PartChanged(object sender, PropertyChangedEventArgs e)
    {
        OnRuleChanged();
    }

    /// <summary>
    /// Reads PrimitiveConnectStyles, which builds the children if needed, then asks each child to
    /// re-raise its connect style and the flags derived from it.
    /// </summary>
    private void ResetChildConnectStyles()
    {
        foreach (var child in PrimitiveConnectStyles)
        {
            child.RaisePropertyChanged(nameof(PolygonConnectPrimitiveStyle
                                              .ConnectStyle));
            child.RaisePropertyChanged(nameof(PolygonConnectPrimitiveStyle
                                              .IsReliefConnect));
            child.RaisePropertyChanged(nameof(PolygonConnectPrimitiveStyle
                                              .IsNoConnectOrRelief));
            child.RaisePropertyChanged(nameof(PolygonConnectPrimitiveStyle
                                              .IsNoConnect));
            child.RaisePropertyChanged(nameof(PolygonConnectPrimitiveStyle
                                              .IsDirectConnect));
        }
    }

    /// <summary>
    /// Drops the three cached style display values and asks the view to re-read
    /// CurrentDataRotation.
    /// </summary>
    public void ResetDisplayChildValues()
    {
        ResetSMDPadStyleDisplayValue();
        ResetTHPadStyleDisplayValue();
        ResetViaStyleDisplayValue();
        OnPropertyChanged(nameof(CurrentDataRotation));
    }

    #endregion Child Edit Parameters

    #region Model 3.0

    public override bool IsChanged => IsStyleChanged;

    #endregion

    #region Implementation of IBinaryRule

    /// <summary>
    /// Undefined and Custom groups, and groups with no matching scope type, leave the target type
    /// as it is; any other group sets the target type to the matching scope type.
    /// </summary>
    protected override void OnGroupTypeChanged()
    {
        if (GroupType == ScopeGroupType.Undefined || GroupType ==
            ScopeGroupType.Custom)
            return;

        var type = GroupType.ToScopeType();
        if (!type.HasValue)
            return;

        CurrentMeasureToType = type.Value;
    }

    public override bool AllowEmpty => false;

    /// <summary>
    /// Adds the two groups that IsScopeTypeSupported accepts. AvailableScopes is cached on first
    /// read, so groups added after that would not appear in it.
    /// </summary>
    public PolygonConnectStyle()
    {
        SupportedScopeGroups.Add(ScopeGroupType.Pads);
        SupportedScopeGroups.Add(ScopeGroupType.Footprints);
    }

    #region Implementation of IBinaryRule

    /// <summary>
    /// After the base notification, raises the current-data properties and then clears the style
    /// display values through NotifyPropertiesChangedImpl.
    /// </summary>
    protected override void NotifyPropertiesChanged(object sender,
                                                    DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);

        OnPropertyChanged(nameof(CurrentDataAdvanced));
        OnPropertyChanged(nameof(CurrentDataConnectStyle));
        OnPropertyChanged(nameof(CurrentDataAirGap));
        OnPropertyChanged(nameof(CurrentDataConductorWidth));
        OnPropertyChanged(nameof(CurrentDataConductorsCount));

        NotifyPropertiesChangedImpl();
    }

    #region Overrides

    /// <summary>
    /// The finally block ends the batch even when a reset throws.
    /// </summary>
    public override void ResetDisplayValues()
    {
        BeginDisplayValueBatchReset();
        try
        {
            ResetDisplayValuesImpl();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    #endregion Overrides

    #region Implementation of IBinaryRule

    /// <summary>
    /// Reads the target through a cast to BinaryRuleData, and a null RuleData gives null. The
    /// setter ignores a value that Equals the current target.
    /// </summary>
    public IScopeData MeasureTo
    {
        get
        {
            return ((BinaryRuleData)RuleData)?.MeasureTo;
        }
        set
        {
            if (Equals(MeasureTo, value))
                return;

            SetProperty(RuleData, value, o => o.MeasureTo);
        }
    }

    public string MeasureToStr
    {
        get => intMeasureToStr;
        set => Set(ref intMeasureToStr, value, nameof(MeasureToStr));
    }

    private string intMeasureToStr;

    /// <summary>
    /// The property pattern returns empty for a null or predefined target; otherwise it returns the
    /// short display text of CurrentMeasureToType.
    /// </summary>
    public string CurrentMeasureToTypeDescription
    {
        get
        {
            if (MeasureTo is not { IsPredefined: false })
                return string.Empty;

            return EnumHelper<ScopeType>.GetDisplayShortValue(CurrentMeasureToType);
        }
    }

    /// <summary>
    /// Explicit choice made through the setter; null means the getter falls back.
    /// </summary>
    private ScopeType? currentMeasureToType;

    /// <summary>
    /// Fallback order is the explicit choice, then the current rule's target type, then the first
    /// available scope, or default(ScopeType) when none is available. Setting the type also raises
    /// the description's change.
    /// </summary>
    public ScopeType CurrentMeasureToType
    {
        get => currentMeasureToType ??
               ((BinaryRuleData)RuleData)?.MeasureTo?.Type ??
               AvailableScopes.FirstOrDefault();
        set => SetAndRun(ref currentMeasureToType, value,
                         () => OnPropertyChanged(
                             nameof(CurrentMeasureToTypeDescription)));
    }

    private List<ScopeType> availableScopes;

    /// <summary>
    /// Default binary scopes filtered to those whose group is in SupportedScopeGroups, cached on
    /// first read.
    /// </summary>
    public List<ScopeType> AvailableScopes => availableScopes ??=
        ScopeData.GetDefaultAvailableBinaryScopes()
            .Where(IsScopeTypeSupported)
            .ToList();

    /// <summary>
    /// The out value of ToScopeGroupType is discarded; only the returned group is checked.
    /// </summary>
    private bool IsScopeTypeSupported(ScopeType scopeType)
    {
        var scopeGroupType = scopeType.ToScopeGroupType(out _);
        return SupportedScopeGroups.Contains(scopeGroupType);
    }

    /// <summary>
    /// Syncs the shown target name and type with the newly current rule and refreshes the scope
    /// parts, then drops the cached child view models.
    /// </summary>
    protected override void OnCurrentRuleChanged()
    {
        MeasureToStr = MeasureTo?.Name;
        OnPropertyChanged(nameof(MeasureTo));

        if (MeasureTo != null)
            CurrentMeasureToType = MeasureTo.Type;

        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));

        OnCurrentRuleChangedImpl();
    }

    /// <summary>
    /// Clearing the cache first makes ResetChildConnectStyles build children for the new rule data
    /// instead of notifying the old ones.
    /// </summary>
    private void OnCurrentRuleChangedImpl()
    {
        primitiveConnectStyles = null;

        if (CurrentDataAdvanced && IsRuleInitialized)
            ResetChildConnectStyles();
    }

    public bool CurrentDataAdvanced
    {
        get => GetPropertyValue(data => data.Advanced, nameof(CurrentDataAdvanced));
        set => SetPropertyValue(data => data.Advanced, value,
                                nameof(CurrentDataAdvanced));
    }

    /// <summary>
    /// The CurrentData properties write through SetPropertyValue, while Conductors, Rotation,
    /// AirGap and ConductorWidth use SetPropertyValues.
    /// </summary>
    public PlaneConnectStyle CurrentDataConnectStyle
    {
        get => GetPropertyValue(data => data.ConnectStyle,
                                nameof(CurrentDataConnectStyle));
        set => SetPropertyValue(data => data.ConnectStyle, value,
                                nameof(CurrentDataConnectStyle));
    }

    /// <summary>
    /// Static like availableRotations, so it is filled once and shared by every instance.
    /// </summary>
    private static Dictionary<PlaneConnectStyle, string> availableConnectStyles;

    /// <summary>
    /// Every style column formatter indexes this map, so each stored style needs a key here.
    /// </summary>
    public Dictionary<PlaneConnectStyle, string> AvailableConnectStyles
    {
        get
        {
            if (availableConnectStyles == null)
            {
                availableConnectStyles = new();
                foreach (var item in EnumHelper<PlaneConnectStyle>.GetValues())
                    availableConnectStyles.Add(item, EnumHelper<PlaneConnectStyle>
                                                     .GetDisplayValue(item));
            }

            return availableConnectStyles;
        }
    }

    public LengthValue CurrentDataAirGap
    {
        get => GetPropertyValue(data => data.AirGap,
                                nameof(CurrentDataAirGap));
        set => SetPropertyValue(data => data.AirGap, value,
                                nameof(CurrentDataAirGap));
    }

    public LengthValue CurrentDataConductorWidth
    {
        get => GetPropertyValue(data => data.ConductorWidth,
                                nameof(CurrentDataConductorWidth));
        set => SetPropertyValue(data => data.ConductorWidth, value,
                                nameof(CurrentDataConductorWidth));
    }

    public ConductorsCountType CurrentDataConductorsCount
    {
        get => GetPropertyValue(data => data.ConductorsCount,
                                nameof(CurrentDataConductorsCount));
        set => SetPropertyValue(data => data.ConductorsCount, value,
                                nameof(CurrentDataConductorsCount));
    }

    /// <summary>
    /// The conductor count columns read their display text from this map, which is filled once like
    /// the other two.
    /// </summary>
    private static Dictionary<ConductorsCountType, string> availableConductorsCounts;
    public Dictionary<ConductorsCountType, string> AvailableConductorsCounts
    {
        get
        {
            if (availableConductorsCounts == null)
            {
                availableConductorsCounts = new();
                foreach (var item in EnumHelper<ConductorsCountType>.GetValues())
                    availableConductorsCounts.Add(item, EnumHelper<ConductorsCountType>
                                                        .GetDisplayValue(item));
            }

            return availableConductorsCounts;
        }
    }

    private void NotifyPropertiesChangedImpl()
    {
        ResetDisplayChildValues();
    }

    /// <summary>
    /// Clears the same three display values as ResetDisplayChildValues but does not raise
    /// CurrentDataRotation.
    /// </summary>
    private void ResetDisplayValuesImpl()
    {
        ResetSMDPadStyleDisplayValue();
        ResetTHPadStyleDisplayValue();
        ResetViaStyleDisplayValue();
    }

    #endregion Implementation of IBinaryRule

    #region Model 3.0

    /// <summary>
    /// These return the same key, title and class given in the ExportRule attribute.
    /// </summary>
    public override string Name => "PolygonConnectStyle";
    public override string Title => "Polygon Connect Style";
    public override RuleClassType RuleClassType => RuleClassType.PlanePadConnections;

    #endregion Model 3.0

    #endregion Implementation of IBinaryRule

    #endregion Implementation of IBinaryRule
}
