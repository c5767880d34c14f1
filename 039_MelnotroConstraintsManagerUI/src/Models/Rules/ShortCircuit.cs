/*
 * Presents a short-circuit rule to the editor UI: a flag for whether short-circuit is allowed,
 * plus a MeasureTo scope stored in the rule data as BinaryRuleData. AllowShortCircuit combines the
 * flag values gathered from the rule data and yields null when they disagree.
 * CurrentDataAllowShortCircuit edits only the current item, inside an editing transaction. A
 * cached DisplayValue mirrors the combined flag and is dropped and rebuilt when data change
 * notifications arrive or a current-item edit commits. The scope type shown for MeasureTo comes
 * from an explicitly set type, else the rule data's scope, else the first supported binary scope.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("ShortCircuit", "Short-Circuit", RuleClassType.Options)]
    public class ShortCircuit : BaseRule<ShortCircuitData>, IBinaryRule
    {
        /// <summary>
        /// Cached display wrapper for AllowShortCircuit; null means it is rebuilt on the next read
        /// of AllowShortCircuitDisplayValue.
        /// </summary>
        private DisplayValue allowShortCircuitDisplayValue;
        /// <summary>
        /// Backing field for MeasureToStr, refreshed from the scope name when the current rule
        /// changes.
        /// </summary>
        private string intMeasureToStr;
        /// <summary>
        /// Explicitly chosen scope type; while it is null, CurrentMeasureToType falls back to the
        /// rule data and then to AvailableScopes.
        /// </summary>
        private ScopeType? currentMeasureToType;

        /// <summary>
        /// MeasureTo values are formatted and compared after casting the rule data to
        /// BinaryRuleData, and only MeasureTo is registered with the deep-compatibility flag set.
        /// </summary>
        protected override void Initialize()
        {
            // Initialize multiple properties.
            RegisterCompatibleProperty(
                // Property name.
                "MeasureTo",
                // Property title.
                "Short-Circuit To",
                // Property value function.
                x => GetDataValue(x, d => FormatScopeData(((BinaryRuleData)d).MeasureTo)),
                // Property value comparation function.
                (d, d1) => CompareValues(d, d1,
                    (data1, data2) => CompareScopeData(((BinaryRuleData)data1).MeasureTo, ((BinaryRuleData)data2).MeasureTo)),
                // Is rule deeply compatible.
                true);


            // Initialize multiple properties.
            RegisterCompatibleProperty(
                // Property name.
                "AllowShortCircuit",
                // Property title.
                AllowShortCircuitTitle,
                // Property value function.
                x => GetDataValue(x, d => BoolConverter.Convert(d.AllowShortCircuit)),
                // Property value comparation function.
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.AllowShortCircuit == data2.AllowShortCircuit),
                // Is rule deeply compatible.
                false);
        }

        /// <summary>
        /// Only concrete group types update CurrentMeasureToType; Predefined and NotSet leave the
        /// current type as it is.
        /// </summary>
        protected override void OnGroupTypeChanged()
        {
            // we shouldn't reload this for Predefined values or NotSet values
            if (GroupType != ScopeGroupType.Predefined &&
                GroupType != ScopeGroupType.NotSet)
            {
                var measureScopeTypeValue = GroupType.ToScopeType();
                // A group type with no matching scope type also leaves the current type unchanged.
                if (!measureScopeTypeValue.HasValue)
                {
                    return;
                }

                // reset this property to notify UI when MeasureTo is an empty field
                CurrentMeasureToType = measureScopeTypeValue.Value;
            }
        }

        /// <summary>
        /// Registers the display property getter so the base class can read the lazily built
        /// display value by name.
        /// </summary>
        public ShortCircuit()
        {
            RegisterDisplayProperty(nameof(AllowShortCircuitDisplayValue), () => AllowShortCircuitDisplayValue);
        }

        public override bool AllowEmpty => false;

        [OverviewProperty("Allowed", 0)]
        [ExportProperty("AllowShortCircuit", "Allowed", null, 0)]
        public bool? AllowShortCircuit
        {
            // If the gathered flags are not all equal, the getter returns null, so a mixed
            // selection shows no single value; for example, true and false give null, while true
            // and true give true.
            get =>
                AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.AllowShortCircuit, nameof(AllowShortCircuit)))
                    ? GetPropertyValue<bool>(data => data.AllowShortCircuit, nameof(AllowShortCircuit))
                    : null;

            set
            {
                // A null assignment (the mixed state) is ignored, so it never overwrites the
                // stored flags.
                if (value.HasValue)
                {
                    SetPropertyValues<bool>(data => data.AllowShortCircuit, value.Value, nameof(AllowShortCircuit), true);
                }
            }
        }
        /// <summary>
        /// Indicates whether the AllowShortCircuit property is changed in any of the rule data.
        /// </summary>
        public bool IsAllowShortCircuitChanged
        {
            get
            {
                // A null list counts as unchanged; otherwise any single true value marks the
                // property changed, and an empty list gives false.
                var values = GetPropertyValues<bool>(data => data.IsAllowShortCircuitChanged, nameof(IsAllowShortCircuitChanged));
                if (values == null)
                {
                    return false;
                }
                return values.Any(x => x);
            }
        }
        public string AllowShortCircuitTitle => "Allowed";

        // ReSharper disable once InconsistentNaming
        public DisplayValue AllowShortCircuitDisplayValue => allowShortCircuitDisplayValue ?? (allowShortCircuitDisplayValue = new DisplayValue(this, AllowShortCircuit, nameof(AllowShortCircuitDisplayValue)));

        /// <summary>
        /// Clearing the cache makes the next read build a fresh DisplayValue from the current
        /// AllowShortCircuit, and the notification prompts bound views to make that read.
        /// </summary>
        protected void ResetAllowShortCircuitDisplayValue()
        {
            allowShortCircuitDisplayValue = null;
            OnPropertyChanged(nameof(AllowShortCircuitDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// After the base notification, both the combined and current-data flags are re-announced
        /// and the display value is rebuilt, so none of them shows stale data.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(AllowShortCircuit));
            ResetAllowShortCircuitDisplayValue();
            OnPropertyChanged(nameof(CurrentDataAllowShortCircuit));
        }

        /// <summary>
        /// The finally block ends the batch even if the reset throws, so the batch never stays
        /// open.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();

            try
            {
                ResetAllowShortCircuitDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsAllowShortCircuitChanged;

        public IScopeData MeasureTo
        {
            // Returns null when there is no rule data; otherwise the data is cast to
            // BinaryRuleData to reach its scope.
            get => ((BinaryRuleData)RuleData)?.MeasureTo;
            set
            {
                // Skipping an equal value avoids a redundant SetProperty call and the change
                // handling it triggers.
                if (Equals(MeasureTo, value))
                {
                    return;
                }
                SetProperty(RuleData, value, o => o.MeasureTo);
            }
        }

        public string MeasureToStr
        {
            get => intMeasureToStr;
            set => Set(ref intMeasureToStr, value);
        }

        /// <summary>
        /// Empty when there is no scope or the scope is predefined; otherwise it is the short
        /// display text of CurrentMeasureToType.
        /// </summary>
        public string CurrentMeasureToTypeDescription =>
            (MeasureTo == null || MeasureTo.IsPredefined)
                ? string.Empty
                : EnumHelper<ScopeType>.GetDisplayShortValue(CurrentMeasureToType);

        public ScopeType CurrentMeasureToType
        {
            // With an empty AvailableScopes list, the last fallback FirstOrDefault yields the
            // default ScopeType value.
            get => currentMeasureToType ?? ((BinaryRuleData)RuleData)?.MeasureTo?.Type ?? AvailableScopes.FirstOrDefault();
            set
            {
                // Setting the type also re-announces CurrentMeasureToTypeDescription, which is
                // derived from it.
                SetAndRun(ref currentMeasureToType, value, () => OnPropertyChanged(nameof(CurrentMeasureToTypeDescription)));
            }
        }

        /// <summary>
        /// Computed once on first access: the default binary scopes are filtered to those whose
        /// group is in SupportedScopeGroups, and the list is then cached.
        /// </summary>
        public List<ScopeType> AvailableScopes => availableScopes ?? (availableScopes = ScopeData.GetDefaultAvailableBinaryScopes().Where(IsScopeTypeSupported).ToList());
        List<ScopeType> availableScopes;

        bool IsScopeTypeSupported(ScopeType scopeType)
        {
            bool ignored;
            // The out value is not needed; only the converted group type decides support.
            var scopeGroupType = scopeType.ToScopeGroupType(out ignored);
            return SupportedScopeGroups.Contains(scopeGroupType);
        }

        protected override void OnCurrentRuleChanged()
        {
            // Resyncs the scope name and type with the new current rule; when MeasureTo is null,
            // the type keeps its previous value.
            MeasureToStr = MeasureTo?.Name;
            OnPropertyChanged(nameof(MeasureTo));
            if (MeasureTo != null)
            {
                CurrentMeasureToType = MeasureTo.Type;
            }

            // Property value is changed => data source items are changed too.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        /// <summary>
        /// Gets or sets current data allow Short-Circuit value. Used in rule editors.
        /// </summary>
        public bool CurrentDataAllowShortCircuit
        {
            // Reads the flag of the current data item only, unlike AllowShortCircuit, which
            // combines all gathered values.
            get => GetPropertyValue(data => data.AllowShortCircuit, nameof(CurrentDataAllowShortCircuit));
            set
            {
                // The display value reset is deferred until commit, so the All Rules view reflects
                // only committed values.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.AllowShortCircuit, value, nameof(CurrentDataAllowShortCircuit));
                    // reset display value in All Rules tab
                    EditingService.ExecuteOnCommit(this, x => x.ResetAllowShortCircuitDisplayValue());
                });
            }
        }

        public override string Name => "ShortCircuit";
        public override string Title => "Short-Circuit";
        public override RuleClassType RuleClassType => RuleClassType.Options;
    }
}
