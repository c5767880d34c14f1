/*
 * Models the "Parallel Segment" rule for the UI, over rule data that may span several items at
 * once: Gap, Limit and CheckingType read one value, write to every item, and show a min–max range
 * or a mixed flag. Edits run inside EditingService transactions and clear the cached DisplayValue
 * objects only on commit. NotifyPropertiesChanged and ResetDisplayValues drop all three caches so
 * bindings rebuild them. The measure-to scope comes from BinaryRuleData, and its scope type
 * follows either the group type or the current rule's MeasureTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// The identifier, title and rule class given here are repeated by the Name, Title and
    /// RuleClassType overrides near the end of the class, so change both places together.
    /// </summary>
    [ExportRule("ParallelSegment", "Parallel Segment", RuleClassType.HighSpeed, new[] { ScopeGroupType.ObjectClass })]
    public class ParallelSegment : BaseRule<ParallelSegmentData>, IBinaryRule
    {
        #region FieldsPropertiesMethods

        // Registers five compatible properties, each with a formatter built on GetDataValue and an
        // equality comparer; the final flag is true for MeasureTo and Layers and false for the
        // three value properties.
        protected override void Initialize()
        {
            // MeasureTo is declared on BinaryRuleData, so the data is cast, and the cast throws
            // InvalidCastException for data of any other type.
            RegisterCompatibleProperty("MeasureTo", "Parallel Segment To", x => GetDataValue(x, d => FormatScopeData(((BinaryRuleData)d).MeasureTo)), (d, d1) => CompareValues(d, d1, (ParallelSegmentData data1, ParallelSegmentData data2) => CompareScopeData(((BinaryRuleData)data1).MeasureTo, ((BinaryRuleData)data2).MeasureTo)), true);
            RegisterCompatibleProperty("Layers", "Layers", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)), (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);
            RegisterCompatibleProperty("Gap", GapTitle, x => GetDataValue(x, d => d.Gap), (d1, d2) => CompareValues(d1, d2, (ParallelSegmentData data1, ParallelSegmentData data2) => data1.Gap == data2.Gap), false);
            RegisterCompatibleProperty("Limit", LimitTitle, x => GetDataValue(x, d => d.Limit), (d1, d2) => CompareValues(d1, d2, (ParallelSegmentData data1, ParallelSegmentData data2) => data1.Limit == data2.Limit), false);
            // The stored enum is shown through the AvailableCheckingTypes indexer, which throws
            // KeyNotFoundException for a value missing from that map.
            RegisterCompatibleProperty("CheckingType", CheckingTypeTitle, x => GetDataValue(x, d => AvailableCheckingTypes[d.CheckingType]), (d, d1) => CompareValues(d, d1, (ParallelSegmentData data1, ParallelSegmentData data2) => data1.CheckingType == data2.CheckingType), false);
        }

        // Maps the new group type to a scope type and makes it the current measure-to type;
        // NoScope, Net and groups with no scope type leave CurrentMeasureToType unchanged.
        protected override void OnGroupTypeChanged()
        {
            if (GroupType == ScopeGroupType.NoScope || GroupType == ScopeGroupType.Net)
            {
                return;
            }

            var scopeType = GroupType.ToScopeType(false);
            if (!scopeType.HasValue)
            {
                return;
            }

            CurrentMeasureToType = scopeType.Value;
        }

        public ParallelSegment()
        {
            // AvailableScopes keeps only scope types whose group is in SupportedScopeGroups, so
            // this entry decides which measure-to scopes are offered.
            SupportedScopeGroups.Add(ScopeGroupType.ObjectClass);
            RegisterDisplayProperty(nameof(GapDisplayValue), () => GapDisplayValue);
            RegisterDisplayProperty(nameof(LimitDisplayValue), () => LimitDisplayValue);
            RegisterDisplayProperty(nameof(CheckingTypeDisplayValue), () => CheckingTypeDisplayValue);
        }

        #endregion

        #region Gap

        [OverviewProperty("Gap", 0)]
        [ExportProperty("Gap", "Gap", null, 0, true)]
        public LengthValue Gap
        {
            get => GetPropertyValue(data => data.Gap);
            // The getter yields one value, but the setter writes it to every data item through
            // SetPropertyValues; the display value is cleared on commit so its cached range
            // matches the committed data.
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(data => data.Gap, value);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetGapDisplayValue());
            });
        }

        // True when any data item reports Gap as changed; a null collection gives false because
        // the comparison with true fails on null.
        public bool IsGapChanged => GetPropertyValues(data => data.IsGapChanged)?.Any(x => x == true) == true;

        public string GapTitle { get; } = "Gap";

        // Cached until ResetGapDisplayValue clears it; for gaps {5, 8, 5} across the items,
        // GapFrom is 5 and GapTo is 8, so the range 5–8 is shown.
        public DisplayValue GapDisplayValue => gapDisplayValue ??= new DisplayValue(this, GapFrom, GapTo);

        // The field is cleared before the change event so that a binding reading GapDisplayValue
        // in response builds a new one from current data.
        protected void ResetGapDisplayValue()
        {
            gapDisplayValue = null;
            OnPropertyChanged(nameof(GapDisplayValue));
            OnDisplayValueReset();
        }

        // Null when GetPropertyValues returns null; otherwise the smallest gap among the items,
        // paired with GapTo for the range.
        public LengthValue? GapFrom =>
            GetPropertyValues(data => data.Gap)?.Min();

        public LengthValue? GapTo =>
            GetPropertyValues(data => data.Gap)?.Max();

        #endregion

        #region Limit

        [OverviewProperty("Limit", 1)]
        [ExportProperty("Limit", "Limit", null, 1, true)]
        public LengthValue Limit
        {
            get => GetPropertyValue(data => data.Limit);
            // Same flow as Gap: write to all items in a transaction and reset the limit display
            // value on commit.
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(data => data.Limit, value);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetLimitDisplayValue());
            });
        }

        public bool IsLimitChanged => GetPropertyValues(data => data.IsLimitChanged)?.Any(x => x == true) == true;

        public string LimitTitle { get; } = "Limit";

        public DisplayValue LimitDisplayValue => limitDisplayValue ??= new DisplayValue(this, LimitFrom, LimitTo);

        protected void ResetLimitDisplayValue()
        {
            limitDisplayValue = null;
            OnPropertyChanged(nameof(LimitDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? LimitFrom =>
            GetPropertyValues(data => data.Limit)?.Min();

        public LengthValue? LimitTo =>
            GetPropertyValues(data => data.Limit)?.Max();

        #endregion

        #region Type

        [OverviewProperty("Type", 2)]
        [ExportProperty("CheckingType", "Type", null, 2, true)]
        public LayerCheckingType? CheckingType
        {
            get => GetPropertyValue<LayerCheckingType?>(data => data.CheckingType);
            // The nullable value is turned into a plain LayerCheckingType by GetValueFromNullable
            // before it is written to each item.
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(data => data.CheckingType, GetValueFromNullable<LayerCheckingType>(value));
                EditingService.ExecuteOnCommit(this, obj => obj.ResetCheckingTypeDisplayValue());
            });
        }

        public bool IsCheckingTypeChanged => GetPropertyValues(data => data.IsCheckingTypeChanged)?.Any(x => x == true) == true;

        // Built lazily from EnumHelper, mapping each enum value it returns to its display text;
        // the backing field is static, so one map is shared by every instance and filled on first
        // read.
        public Dictionary<LayerCheckingType, string> AvailableCheckingTypes
        {
            get
            {
                if (availableCheckingTypes == null)
                {
                    availableCheckingTypes = new Dictionary<LayerCheckingType, string>();

                    var availableLayerTypes = EnumHelper<LayerCheckingType>.GetValues();
                    foreach (var layerType in availableLayerTypes)
                    {
                        var displayValue = EnumHelper<LayerCheckingType>.GetDisplayValue(layerType);
                        availableCheckingTypes.Add(layerType, displayValue);
                    }
                }

                return availableCheckingTypes;
            }
        }

        // Compares the items' checking types as integers: types {A, A} give false, {A, B} give
        // true, which marks the value as mixed.
        public bool IsCheckingTypeRange => !AllEnumHaveSameValues(GetPropertyValues(data => data.CheckingType)?.Select(x => (int)x).ToArray());

        public string CheckingTypeTitle { get; } = "Type";

        // Unlike Gap and Limit, built from the single CheckingType and the mixed flag rather than
        // from lower and upper bounds.
        public DisplayValue CheckingTypeDisplayValue => checkingTypeDisplayValue ??= new DisplayValue(this, CheckingType, IsCheckingTypeRange);

        protected void ResetCheckingTypeDisplayValue()
        {
            checkingTypeDisplayValue = null;
            OnPropertyChanged(nameof(CheckingTypeDisplayValue));
            OnDisplayValueReset();
        }

        #endregion

        // After the base handling, raises changes for both the bulk and the CurrentData properties
        // and drops the three cached display values so bindings reread them.
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged(nameof(Gap));
            ResetGapDisplayValue();

            OnPropertyChanged(nameof(Limit));
            ResetLimitDisplayValue();

            OnPropertyChanged(nameof(CheckingType));
            ResetCheckingTypeDisplayValue();

            OnPropertyChanged(nameof(CurrentDataGap));
            OnPropertyChanged(nameof(CurrentDataLimit));
            OnPropertyChanged(nameof(CurrentDataCheckingType));
        }

        public override void ResetDisplayValues()
        {
            // The finally block keeps Begin and End paired even when a reset throws.
            BeginDisplayValueBatchReset();

            try
            {
                ResetGapDisplayValue();
                ResetLimitDisplayValue();
                ResetCheckingTypeDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        // True if any one of the three values is marked changed on any data item.
        public override bool IsChanged =>
            IsGapChanged ||
            IsLimitChanged ||
            IsCheckingTypeChanged;

        public IScopeData MeasureTo
        {
            get => ((BinaryRuleData)RuleData)?.MeasureTo;
            // An equal value returns early, so SetProperty runs only on a real change.
            set
            {
                if (Equals(MeasureTo, value))
                {
                    return;
                }
                SetProperty(RuleData, value, o => o.MeasureTo);
            }
        }

        // Kept apart from MeasureTo; OnCurrentRuleChanged fills it from MeasureTo's name.
        public string MeasureToStr
        {
            get => intMeasureToStr;
            set => Set(ref intMeasureToStr, value);
        }

        public string CurrentMeasureToTypeDescription
        {
            get
            {
                // Empty when there is no MeasureTo or it is predefined; otherwise the short
                // display text of CurrentMeasureToType.
                if (MeasureTo == null || MeasureTo.IsPredefined)
                {
                    return string.Empty;
                }

                return EnumHelper<ScopeType>.GetDisplayShortValue(CurrentMeasureToType);
            }
        }

        public ScopeType CurrentMeasureToType
        {
            // Fallback order: an explicitly set type, then MeasureTo's own type, then the first
            // available scope; with no scopes, FirstOrDefault yields default(ScopeType).
            get => currentMeasureToType ?? ((BinaryRuleData)RuleData)?.MeasureTo?.Type ?? AvailableScopes.FirstOrDefault();
            // The description is derived from this value, so it is notified on set.
            set => SetAndRun(ref currentMeasureToType, value, () => OnPropertyChanged(nameof(CurrentMeasureToTypeDescription)));
        }

        // Computed once and cached, so groups added to SupportedScopeGroups after the first read
        // are not reflected.
        public List<ScopeType> AvailableScopes => availableScopes ??= ScopeData.GetDefaultAvailableBinaryScopes().Where(IsScopeTypeSupported).ToList();

        private bool IsScopeTypeSupported(ScopeType scopeType)
        {
            var scopeGroupType = scopeType.ToScopeGroupType(out _);
            return SupportedScopeGroups.Contains(scopeGroupType);
        }

        // Brings MeasureToStr, MeasureTo and CurrentMeasureToType in line with the newly current
        // rule; a null MeasureTo keeps the previous type.
        protected override void OnCurrentRuleChanged()
        {
            MeasureToStr = MeasureTo?.Name;
            OnPropertyChanged(nameof(MeasureTo));

            if (MeasureTo != null)
            {
                CurrentMeasureToType = MeasureTo.Type;
            }

            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        // Unlike Gap, writes through the single-value SetPropertyValue, still in a transaction
        // with the display reset on commit.
        public LengthValue CurrentDataGap
        {
            get => GetPropertyValue(data => data.Gap);
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.Gap, value);
                EditingService.ExecuteOnCommit(this, x => x.ResetGapDisplayValue());
            });
        }

        public LengthValue CurrentDataLimit
        {
            get => GetPropertyValue(data => data.Limit);
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.Limit, value);
                EditingService.ExecuteOnCommit(this, x => x.ResetLimitDisplayValue());
            });
        }

        public LayerCheckingType CurrentDataCheckingType
        {
            get => GetPropertyValue(data => data.CheckingType);
            // Unlike the other CurrentData setters, writes outside a transaction and resets the
            // display value at once.
            set
            {
                SetPropertyValue(data => data.CheckingType, value);
                ResetCheckingTypeDisplayValue();
            }
        }

        public override string Name => "ParallelSegment";

        public override string Title => "Parallel Segment";

        public override RuleClassType RuleClassType => RuleClassType.HighSpeed;

        #region MembersDeclaration

        private DisplayValue gapDisplayValue;
        private DisplayValue limitDisplayValue;
        private static Dictionary<LayerCheckingType, string> availableCheckingTypes;
        private DisplayValue checkingTypeDisplayValue;

        private string intMeasureToStr;
        // Null until set, which lets CurrentMeasureToType fall back to MeasureTo or the available
        // scopes.
        private ScopeType? currentMeasureToType;
        private List<ScopeType> availableScopes;

        #endregion
    }
}
