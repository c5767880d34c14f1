/*
 * Presents power plane connect style rules for editing by exposing pad and via connect styles,
 * conductor count, expansion, air gap and conductor width as bindable properties over the rule
 * data held by the base class. Some properties span every item in RulesData and report a range
 * flag or min/max bounds when the items disagree. The CurrentData properties work on the single
 * current data item instead. Initialize registers a formatter and an equality check per column,
 * and these treat a missing primitive entry or a NoConnect or DirectConnect style as having no
 * conductor values. Pad and via display values are built lazily and dropped by reset methods,
 * which run after style edits, data change notifications and batch resets.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// The name, title and rule class passed here are also returned by the Name, Title and
    /// RuleClassType overrides at the end of the class, so a change to one needs the same change to
    /// the other.
    /// </summary>
    [ExportRule("PowerPlaneConnectStyle", "Power Plane Connect Style", RuleClassType.PlanePadConnections, ScopeGroupType.ManhattanScopes)]
    public class PowerPlaneConnectStyle : BaseRule<PowerPlaneConnectStyleData>
    {
        /// <summary>
        /// Cached display values for pad and via style. Null means not built yet, and the matching
        /// property getter rebuilds them on the next read.
        /// </summary>
        private DisplayValue padStyleDisplayValue;
        private DisplayValue viaStyleDisplayValue;
        /// <summary>
        /// Wrappers around the current rule's primitive entries, built on the first read of
        /// PrimitiveConnectStyles and kept after that; nothing in this class sets the field back to
        /// null.
        /// </summary>
        private List<PowerPlaneConnectPrimitiveStyle> primitiveConnectStyles;
        /// <summary>
        /// Backing field for PadsScopeStr, filled from the scope name whenever the current rule
        /// changes.
        /// </summary>
        private string intPadsScopeStr;

        /// <summary>
        /// Static, so these enum-to-text maps are built once on first access and then shared by
        /// every instance of this rule.
        /// </summary>
        private static Dictionary<PlaneConnectStyle, string> availableConnectStyles;
        private static Dictionary<ConductorsCountType, string> availableConductorsCounts;

        /// <summary>
        /// Registers each comparable column with a name, a caption, a formatter and an equality
        /// check. The formatter turns a data item into its shown value through GetDataValue, and
        /// the equality check goes through CompareValues. Layers is the only entry registered with
        /// true as the last argument.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("Layers", "Layers"
                , x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer))
                , (d, d1) => CompareScopesData(d, d1, ScopeType.Layer)
                , true);

            // Connect style text comes from the AvailableConnectStyles map, keyed by the enum
            // value stored on the data item.
            RegisterCompatibleProperty("PadConnectStyle", "Pad Connect Style"
                , x => GetDataValue(x, d => AvailableConnectStyles[d.PadStyle])
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.PadStyle == data2.PadStyle)
                , false);

            RegisterCompatibleProperty("ViaConnectStyle", "Via Connect Style"
                , x => GetDataValue(x, d => AvailableConnectStyles[d.ViaStyle])
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.ViaStyle == data2.ViaStyle)
                , false);

            // Pad and via registrations differ only in the primitive type passed, which selects
            // the matching entry through GetStyleByType.
            RegisterCompatibleProperty("PadConductors", "Pad Conductors"
                , x => GetDataValue(x, d => GetPlaneConductorsValue(d, PlaneConnectPrimitiveType.Pad))
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => ComparePlaneConductorsValue(PlaneConnectPrimitiveType.Pad, data1, data2))
                , false);

            RegisterCompatibleProperty("ViaConductors", "Via Conductors"
                , x => GetDataValue(x, d => GetPlaneConductorsValue(d, PlaneConnectPrimitiveType.Via))
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => ComparePlaneConductorsValue(PlaneConnectPrimitiveType.Via, data1, data2))
                , false);

            RegisterCompatibleProperty("PadConductorExpansion", "Pad Conductor Expansion"
                , x => GetDataValue(x, d => GetPlaneExpansionValue(d, PlaneConnectPrimitiveType.Pad))
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => ComparePlaneExpansionValue(PlaneConnectPrimitiveType.Pad, data1, data2))
                , false);

            RegisterCompatibleProperty("ViaConductorExpansion", "Via Conductor Expansion"
                , x => GetDataValue(x, d => GetPlaneExpansionValue(d, PlaneConnectPrimitiveType.Via))
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => ComparePlaneExpansionValue(PlaneConnectPrimitiveType.Via, data1, data2))
                , false);

            RegisterCompatibleProperty("PadAirGapWidth", "Pad Air Gap Width"
                , x => GetDataValue(x, d => GetPlaneAirGapWidthValue(d, PlaneConnectPrimitiveType.Pad))
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => ComparePlaneAirGapWidthValue(PlaneConnectPrimitiveType.Pad, data1, data2))
                , false);

            RegisterCompatibleProperty("ViaAirGapWidth", "Via Air Gap Width"
                , x => GetDataValue(x, d => GetPlaneAirGapWidthValue(d, PlaneConnectPrimitiveType.Via))
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => ComparePlaneAirGapWidthValue(PlaneConnectPrimitiveType.Via, data1, data2))
                , false);

            RegisterCompatibleProperty("PadConductorWidth", "Pad Conductor Width"
                , x => GetDataValue(x, d => GetPlaneConductorWidthValue(d, PlaneConnectPrimitiveType.Pad))
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => ComparePlaneConductorWidthValue(PlaneConnectPrimitiveType.Pad, data1, data2))
                , false);

            RegisterCompatibleProperty("ViaConductorWidth", "Via Conductor Width"
                , x => GetDataValue(x, d => GetPlaneConductorWidthValue(d, PlaneConnectPrimitiveType.Via))
                , (d1, d2) => CompareValues(d1, d2, (data1, data2) => ComparePlaneConductorWidthValue(PlaneConnectPrimitiveType.Via, data1, data2))
                , false);

            // Both display properties are read through the lazy getters below, so a value cleared
            // by a reset is rebuilt on the next read.
            RegisterDisplayProperty(nameof(ViaStyleDisplayValue), () => ViaStyleDisplayValue);
            RegisterDisplayProperty(nameof(PadStyleDisplayValue), () => PadStyleDisplayValue);
        }

        /// <summary>
        /// Equality check for one primitive's conductor width across two data items; either item
        /// may be null, and its style is then null. Two NoConnect entries pass the first check but
        /// return false at the second, so width never counts as equal for styles without
        /// conductors. Two null styles pass both checks, lift to null widths and return true.
        /// </summary>
        private bool ComparePlaneConductorWidthValue(PlaneConnectPrimitiveType style, PowerPlaneConnectStyleData data1, PowerPlaneConnectStyleData data2)
        {
            var style1 = data1?.GetStyleByType(style);
            var style2 = data2?.GetStyleByType(style);

            // Differing connect styles end the comparison as unequal, and this includes a missing
            // style against a present one.
            if (style1?.ConnectStyle != style2?.ConnectStyle)
            {
                return false;
            }

            // Only one side is tested because the check above has already made both styles equal.
            if (style1?.ConnectStyle == PlaneConnectStyle.NoConnect ||
                style1?.ConnectStyle == PlaneConnectStyle.DirectConnect)
            {
                return false;
            }

            var width1 = style1?.ConductorWidth;
            var width2 = style2?.ConductorWidth;
            // One width set and the other absent counts as a mismatch before the values themselves
            // are compared.
            if (width1.HasValue != width2.HasValue)
            {
                return false;
            }

            // Both absent counts as equal; otherwise lifted equality compares the two widths.
            return width1 == null || width1 == width2;
        }

        /// <summary>
        /// Follows the same steps as the width check, but compares the conductor counts directly
        /// with lifted equality. Two null styles give true, and a null against a value gives false.
        /// </summary>
        private bool ComparePlaneConductorsValue(PlaneConnectPrimitiveType style, PowerPlaneConnectStyleData data1, PowerPlaneConnectStyleData data2)
        {
            var style1 = data1?.GetStyleByType(style);
            var style2 = data2?.GetStyleByType(style);

            if (style1?.ConnectStyle != style2?.ConnectStyle)
            {
                return false;
            }

            if (style1?.ConnectStyle == PlaneConnectStyle.NoConnect ||
                style1?.ConnectStyle == PlaneConnectStyle.DirectConnect)
            {
                return false;
            }

            return style1?.ConductorsCount == style2?.ConductorsCount;
        }

        /// <summary>
        /// Mirrors the width check for the expansion value, including the absent-value handling.
        /// </summary>
        private bool ComparePlaneExpansionValue(PlaneConnectPrimitiveType style, PowerPlaneConnectStyleData data1, PowerPlaneConnectStyleData data2)
        {
            var style1 = data1?.GetStyleByType(style);
            var style2 = data2?.GetStyleByType(style);

            if (style1?.ConnectStyle != style2?.ConnectStyle)
            {
                return false;
            }

            if (style1?.ConnectStyle == PlaneConnectStyle.NoConnect ||
                style1?.ConnectStyle == PlaneConnectStyle.DirectConnect)
            {
                return false;
            }

            var expansion1 = style1?.Expansion;
            var expansion2 = style2?.Expansion;
            if (expansion1.HasValue != expansion2.HasValue)
            {
                return false;
            }

            return expansion1 == null || expansion1 == expansion2;
        }

        /// <summary>
        /// Mirrors the width check for the air gap value.
        /// </summary>
        private bool ComparePlaneAirGapWidthValue(PlaneConnectPrimitiveType style, PowerPlaneConnectStyleData data1, PowerPlaneConnectStyleData data2)
        {
            var style1 = data1?.GetStyleByType(style);
            var style2 = data2?.GetStyleByType(style);

            if (style1?.ConnectStyle != style2?.ConnectStyle)
            {
                return false;
            }

            if (style1?.ConnectStyle == PlaneConnectStyle.NoConnect ||
                style1?.ConnectStyle == PlaneConnectStyle.DirectConnect)
            {
                return false;
            }

            var airGap1 = style1?.AirGap;
            var airGap2 = style2?.AirGap;
            if (airGap1.HasValue != airGap2.HasValue)
            {
                return false;
            }

            return airGap1 == null || airGap1 == airGap2;
        }

        /// <summary>
        /// Formatter for one primitive's conductor width. It returns UndefinedValue when the data
        /// item or its entry of that type is missing, or when the style is NoConnect or
        /// DirectConnect. Otherwise it returns the raw width, boxed as object.
        /// </summary>
        private object GetPlaneConductorWidthValue(PowerPlaneConnectStyleData data, PlaneConnectPrimitiveType style)
        {
            var st = data?.GetStyleByType(style);
            if (st == null)
            {
                return UndefinedValue;
            }

            if (st.ConnectStyle == PlaneConnectStyle.NoConnect ||
                st.ConnectStyle == PlaneConnectStyle.DirectConnect)
            {
                return UndefinedValue;
            }

            return st.ConductorWidth;
        }

        /// <summary>
        /// Same rules as the width formatter, returning the raw expansion.
        /// </summary>
        private object GetPlaneExpansionValue(PowerPlaneConnectStyleData data, PlaneConnectPrimitiveType style)
        {
            var st = data?.GetStyleByType(style);
            if (st == null)
            {
                return UndefinedValue;
            }

            if (st.ConnectStyle == PlaneConnectStyle.NoConnect ||
                st.ConnectStyle == PlaneConnectStyle.DirectConnect)
            {
                return UndefinedValue;
            }

            return st.Expansion;
        }

        /// <summary>
        /// Same rules as the width formatter, returning the raw air gap.
        /// </summary>
        private object GetPlaneAirGapWidthValue(PowerPlaneConnectStyleData data, PlaneConnectPrimitiveType style)
        {
            var st = data?.GetStyleByType(style);
            if (st == null)
            {
                return UndefinedValue;
            }

            if (st.ConnectStyle == PlaneConnectStyle.NoConnect ||
                st.ConnectStyle == PlaneConnectStyle.DirectConnect)
            {
                return UndefinedValue;
            }

            return st.AirGap;
        }

        /// <summary>
        /// Unlike the other formatters, this returns the display text for the count, looked up in
        /// AvailableConductorsCounts, rather than the raw enum value.
        /// </summary>
        private object GetPlaneConductorsValue(PowerPlaneConnectStyleData data, PlaneConnectPrimitiveType style)
        {
            var st = data?.GetStyleByType(style);
            if (st == null)
            {
                return UndefinedValue;
            }

            if (st.ConnectStyle == PlaneConnectStyle.NoConnect ||
                st.ConnectStyle == PlaneConnectStyle.DirectConnect)
            {
                return UndefinedValue;
            }

            return AvailableConductorsCounts[st.ConductorsCount];
        }

        /// <summary>
        /// Reads through GetPropertyValue over the rule data. Writes go to the items through
        /// SetPropertyValues after GetValueFromNullable unwraps the value.
        /// </summary>
        [ExportProperty("PadStyle", "Pad Style", null, 0, true)]
        [OverviewPropertyAttribute("Pad Style", 0)]
        public PlaneConnectStyle? PadStyle
        {
            get => GetPropertyValue<PlaneConnectStyle?>(data => data.PadStyle);
            set
            {
                SetPropertyValues(data => data.PadStyle, GetValueFromNullable(value));
                // Child wrappers are told to re-read their style first. Then the cached display
                // value is dropped, so the next read of PadStyleDisplayValue reflects the new
                // style.
                ResetChildConnectStyles();
                ResetPadStyleDisplayValue();
            }
        }

        /// <summary>
        /// Casts each item's pad style to int for AllEnumHaveSameValues and negates the result. It
        /// is true when that call reports the items in RulesData do not share one value.
        /// </summary>
        public bool IsPadStyleRange => !AllEnumHaveSameValues(RulesData.Select(data => (int)data.PadStyle));
        /// <summary>
        /// Built on first read from the current PadStyle and range flag, then cached until
        /// ResetPadStyleDisplayValue clears it.
        /// </summary>
        public DisplayValue PadStyleDisplayValue => padStyleDisplayValue ?? (padStyleDisplayValue = new DisplayValue(this, PadStyle, IsPadStyleRange));
        /// <summary>
        /// Clears the cache and raises the change, so a bound view reads the getter again and gets
        /// a fresh value.
        /// </summary>
        protected void ResetPadStyleDisplayValue()
        {
            padStyleDisplayValue = null;
            OnPropertyChanged(nameof(PadStyleDisplayValue));
        }

        /// <summary>
        /// Same shared map as AvailableConnectStyles, exposed under a pad-specific name.
        /// </summary>
        public Dictionary<PlaneConnectStyle, string> AvailablePadStyles => AvailableConnectStyles;

        [ExportProperty("ViaStyle", "Via Style", null, 1, true)]
        [OverviewPropertyAttribute("Via Style", 1)]
        public PlaneConnectStyle? ViaStyle
        {
            get => GetPropertyValue<PlaneConnectStyle?>(data => data.ViaStyle);
            set
            {
                SetPropertyValues(data => data.ViaStyle, GetValueFromNullable(value));
                ResetChildConnectStyles();
                ResetViaStyleDisplayValue();
            }
        }

        public bool IsViaStyleRange => !AllEnumHaveSameValues(RulesData.Select(data => (int)data.ViaStyle));
        public DisplayValue ViaStyleDisplayValue => viaStyleDisplayValue ?? (viaStyleDisplayValue = new DisplayValue(this, ViaStyle, IsViaStyleRange));
        /// <summary>
        /// Besides clearing the cache and raising the change, this one also calls
        /// OnDisplayValueReset, which the pad counterpart does not.
        /// </summary>
        protected void ResetViaStyleDisplayValue()
        {
            viaStyleDisplayValue = null;
            OnPropertyChanged(nameof(ViaStyleDisplayValue));
            OnDisplayValueReset();
        }
        public Dictionary<PlaneConnectStyle, string> AvailableViaStyles => AvailableConnectStyles;

        /// <summary>
        /// The == true comparison turns a null RulesData into false instead of null. Otherwise it
        /// is true when any data item reports IsDirty.
        /// </summary>
        public bool IsStyleChanged => RulesData?.Any(x => x.IsDirty) == true;

        #region Current Style Specific

        /// <summary>
        /// Spans the items through SetPropertyValues, unlike CurrentDataConnectStyle, which uses
        /// the singular SetPropertyValue.
        /// </summary>
        [OverviewPropertyAttribute("Connect Style", 2)]
        public PlaneConnectStyle ConnectStyle
        {
            get => GetPropertyValue<PlaneConnectStyle>(data => data.ConnectStyle);
            set => SetPropertyValues(data => data.ConnectStyle, value);
        }

        /// <summary>
        /// Flattens the PlaneConnectTypes of every data item, so pad and via entries of all items
        /// feed one range check.
        /// </summary>
        public bool IsConnectStyleRange => !AllEnumHaveSameValues(RulesData?
            .SelectMany(x => x.PlaneConnectTypes).Select(x => (int)x.ConnectStyle));

        public ConductorsCountType Conductors
        {
            get => GetPropertyValue<ConductorsCountType>(data => data.ConductorsCount);
            set => SetPropertyValues(data => data.ConductorsCount, value);
        }

        public bool IsConductorsRange => !AllEnumHaveSameValues(RulesData?
            .SelectMany(x => x.PlaneConnectTypes).Select(x => (int)x.ConductorsCount));

        /// <summary>
        /// Expansion, AirGap and ConductorWidth follow one pattern: a shared value plus From and To
        /// bounds over all primitive entries.
        /// </summary>
        public LengthValue Expansion
        {
            get => GetPropertyValue<LengthValue>(data => data.Expansion);
            set => SetPropertyValues(data => data.Expansion, value);
        }

        /// <summary>
        /// Min and max are taken over every primitive entry of every item. DefaultIfEmpty makes an
        /// empty set give the type's default for both bounds rather than handing an empty sequence
        /// to Min or Max.
        /// </summary>
        public LengthValue ExpansionFrom => RulesData.SelectMany(x => x.PlaneConnectTypes).Select(x => x.Expansion).DefaultIfEmpty().Min();
        public LengthValue ExpansionTo => RulesData.SelectMany(x => x.PlaneConnectTypes).Select(x => x.Expansion).DefaultIfEmpty().Max();

        [OverviewPropertyAttribute("Air Gap Width", 3)]
        public LengthValue AirGap
        {
            get => GetPropertyValue<LengthValue>(data => data.AirGap);
            set => SetPropertyValues(data => data.AirGap, value);
        }

        public LengthValue AirGapFrom => RulesData.SelectMany(x => x.PlaneConnectTypes).Select(x => x.AirGap).DefaultIfEmpty().Min();
        public LengthValue AirGapTo => RulesData.SelectMany(x => x.PlaneConnectTypes).Select(x => x.AirGap).DefaultIfEmpty().Max();

        [OverviewPropertyAttribute("Conductor Width", 4)]
        public LengthValue ConductorWidth
        {
            get => GetPropertyValue<LengthValue>(data => data.ConductorWidth);
            set => SetPropertyValues(data => data.ConductorWidth, value);
        }
        public LengthValue ConductorWidthFrom => RulesData.SelectMany(x => x.PlaneConnectTypes).Select(x => x.ConductorWidth).DefaultIfEmpty().Min();
        public LengthValue ConductorWidthTo => RulesData.SelectMany(x => x.PlaneConnectTypes).Select(x => x.ConductorWidth).DefaultIfEmpty().Max();

        /// <summary>
        /// Checks ConnectStyle on each item in RulesData; All on an empty collection returns true.
        /// </summary>
        public bool IsReliefConnect => RulesData.All(x => x.ConnectStyle == PlaneConnectStyle.ReliefConnect);

        public bool IsCurrentDataReliefConnect => CurrentDataConnectStyle == PlaneConnectStyle.ReliefConnect;
        public bool IsCurrentDataDirectConnect => CurrentDataConnectStyle == PlaneConnectStyle.DirectConnect;

        /// <summary>
        /// Wraps each primitive entry of the current RuleData and subscribes PartChanged, so edits
        /// in a wrapper raise OnRuleChanged. When RuleData is null the getter returns null without
        /// caching and tries again on the next read.
        /// </summary>
        public List<PowerPlaneConnectPrimitiveStyle> PrimitiveConnectStyles => primitiveConnectStyles
            ?? (primitiveConnectStyles = RuleData?.PlaneConnectTypes
                .Select(x =>
                {
                    var r = new PowerPlaneConnectPrimitiveStyle(this, x, EditingService);
                    r.PropertyChanged += PartChanged;
                    return r;
                }).ToList());

        /// <summary>
        /// Maps a two-state toggle onto the count. Any value other than Four reads as false, and
        /// writing false always stores Two.
        /// </summary>
        public bool IsCurrentDataFourConductorsCount
        {
            get => CurrentDataConductorsCount == ConductorsCountType.Four;
            set => CurrentDataConductorsCount = value ? ConductorsCountType.Four : ConductorsCountType.Two;
        }
        #endregion

        /// <summary>
        /// Raises the derived flags that depend on the property just set. A connect style change
        /// affects the relief and direct flags and all three range flags. A conductor count change
        /// affects the conductors range and the four-conductor toggle. IsStyleChanged is raised on
        /// every call, whatever was set.
        /// </summary>
        protected override void OnPropertySet(string callerName)
        {
            if (callerName == nameof(CurrentDataConnectStyle))
            {
                OnPropertyChanged(nameof(IsReliefConnect));
                OnPropertyChanged(nameof(IsCurrentDataReliefConnect));
                OnPropertyChanged(nameof(IsCurrentDataDirectConnect));
                OnPropertyChanged(nameof(IsConnectStyleRange));
                OnPropertyChanged(nameof(IsViaStyleRange));
                OnPropertyChanged(nameof(IsPadStyleRange));
            }

            if (callerName == nameof(CurrentDataConductorsCount))
            {
                OnPropertyChanged(nameof(IsConductorsRange));
                OnPropertyChanged(nameof(IsCurrentDataFourConductorsCount));
            }

            OnPropertyChanged(nameof(IsStyleChanged));
        }

        /// <summary>
        /// Ignores which property changed on the wrapper and reports the whole rule as changed.
        /// </summary>
        private void PartChanged(object sender, PropertyChangedEventArgs e)
        {
            OnRuleChanged();
        }

        /// <summary>
        /// Drops both cached style display values, via first, then pad.
        /// </summary>
        public void ResetDisplayChildValues()
        {
            ResetViaStyleDisplayValue();
            ResetPadStyleDisplayValue();
        }

        /// <summary>
        /// Raises ConnectStyle, IsReliefConnect and IsDirectConnect on each wrapper, so the child
        /// rows re-read them after a pad or via style edit. Reading PrimitiveConnectStyles here
        /// builds the list if it was not built yet.
        /// </summary>
        private void ResetChildConnectStyles()
        {
            foreach (var item in PrimitiveConnectStyles)
            {
                item.RaisePropertyChanged(nameof(item.ConnectStyle));
                item.RaisePropertyChanged(nameof(item.IsReliefConnect));
                item.RaisePropertyChanged(nameof(item.IsDirectConnect));
            }
        }

        /// <summary>
        /// The rule counts as changed exactly when IsStyleChanged is true, that is, when any data
        /// item is dirty.
        /// </summary>
        public override bool IsChanged => IsStyleChanged;

        /// <summary>
        /// Registers the same scope group that the ExportRule attribute names.
        /// </summary>
        public PowerPlaneConnectStyle()
        {
            SupportedScopeGroups.Add(ScopeGroupType.ManhattanScopes);
        }

        public override bool AllowEmpty => false;

        /// <summary>
        /// After the base notification, raises every CurrentData property so bound fields re-read
        /// the current item, then drops the cached style display values.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(CurrentDataAdvanced));
            OnPropertyChanged(nameof(CurrentDataConnectStyle));
            OnPropertyChanged(nameof(CurrentDataExpansion));
            OnPropertyChanged(nameof(CurrentDataAirGap));
            OnPropertyChanged(nameof(CurrentDataConductorWidth));
            OnPropertyChanged(nameof(CurrentDataConductorsCount));
            NotifyPropertiesChangedImpl();
        }

        /// <summary>
        /// The try/finally ends the batch even when a reset throws, so a failed reset cannot leave
        /// the batch open.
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

        #region Scopes

        /// <summary>
        /// Returns null when there is no current RuleData. The setter returns early when the new
        /// value equals the current one, using the static Equals, which also treats two nulls as
        /// equal, so no change reaches SetProperty.
        /// </summary>
        public IScopeData PadsScope
        {
            get => RuleData?.PadsScope;
            set
            {
                if (Equals(PadsScope, value))
                {
                    return;
                }

                SetProperty(RuleData, value, o => o.PadsScope);
            }
        }

        /// <summary>
        /// Text copy of the scope name, kept in its own field and updated through Set.
        /// </summary>
        public string PadsScopeStr
        {
            get => intPadsScopeStr;
            set => Set(ref intPadsScopeStr, value);
        }

        /// <summary>
        /// Runs when the current rule switches. It refreshes the scope name text, raises PadsScope,
        /// then tells the scope parts collection, if present, that its content changed.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            PadsScopeStr = PadsScope?.Name;
            OnPropertyChanged(nameof(PadsScope));

            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        /// <summary>
        /// The CurrentData properties read through GetPropertyValue and write through the singular
        /// SetPropertyValue, in contrast to the RulesData-wide properties above, which use
        /// SetPropertyValues.
        /// </summary>
        public bool CurrentDataAdvanced
        {
            get => GetPropertyValue(data => data.Advanced);
            set => SetPropertyValue(data => data.Advanced, value);
        }

        public PlaneConnectStyle CurrentDataConnectStyle
        {
            get => GetPropertyValue(data => data.ConnectStyle);
            set => SetPropertyValue(data => data.ConnectStyle, value);
        }

        /// <summary>
        /// Filled on first access with one entry per value returned by EnumHelper, keyed by the
        /// enum value and holding its display text. Later calls return the same static dictionary.
        /// </summary>
        public Dictionary<PlaneConnectStyle, string> AvailableConnectStyles
        {
            get
            {
                if (availableConnectStyles == null)
                {
                    availableConnectStyles = new Dictionary<PlaneConnectStyle, string>();
                    foreach (var item in EnumHelper<PlaneConnectStyle>.GetValues())
                    {
                        var txt = EnumHelper<PlaneConnectStyle>.GetDisplayValue(item);
                        availableConnectStyles.Add(item, txt);
                    }
                }

                return availableConnectStyles;
            }
        }

        public LengthValue CurrentDataExpansion
        {
            get => GetPropertyValue(data => data.Expansion);
            set => SetPropertyValue(data => data.Expansion, value);
        }

        public LengthValue CurrentDataAirGap
        {
            get => GetPropertyValue(data => data.AirGap);
            set => SetPropertyValue(data => data.AirGap, value);
        }

        public LengthValue CurrentDataConductorWidth
        {
            get => GetPropertyValue(data => data.ConductorWidth);
            set => SetPropertyValue(data => data.ConductorWidth, value);
        }

        public ConductorsCountType CurrentDataConductorsCount
        {
            get => GetPropertyValue(data => data.ConductorsCount);
            set => SetPropertyValue(data => data.ConductorsCount, value);
        }

        /// <summary>
        /// Built the same way as AvailableConnectStyles, but for conductor counts.
        /// GetPlaneConductorsValue indexes it, so a count with no entry would make the Dictionary
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public Dictionary<ConductorsCountType, string> AvailableConductorsCounts
        {
            get
            {
                if (availableConductorsCounts == null)
                {
                    availableConductorsCounts = new Dictionary<ConductorsCountType, string>();
                    foreach (var item in EnumHelper<ConductorsCountType>.GetValues())
                    {
                        var txt = EnumHelper<ConductorsCountType>.GetDisplayValue(item);
                        availableConductorsCounts.Add(item, txt);
                    }
                }

                return availableConductorsCounts;
            }
        }

        #endregion

        /// <summary>
        /// Called as the last step of NotifyPropertiesChanged, after all CurrentData notifications.
        /// </summary>
        private void NotifyPropertiesChangedImpl()
        {
            ResetDisplayChildValues();
        }

        /// <summary>
        /// Called inside the display-value batch from ResetDisplayValues, in the same order as
        /// ResetDisplayChildValues.
        /// </summary>
        private void ResetDisplayValuesImpl()
        {
            ResetViaStyleDisplayValue();
            ResetPadStyleDisplayValue();
        }

        /// <summary>
        /// These return the same name, title and rule class as the ExportRule attribute on the
        /// class.
        /// </summary>
        public override string Name => "PowerPlaneConnectStyle";
        public override string Title => "Power Plane Connect Style";
        public override RuleClassType RuleClassType => RuleClassType.PlanePadConnections;
    }
}
