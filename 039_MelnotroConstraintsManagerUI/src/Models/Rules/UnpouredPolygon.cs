/*
 * Presents a rule with two independent flags, AllowShelved and AllowModified, to the editor UI,
 * and handles each flag through a parallel set of members. For each flag, a combined property
 * merges the values gathered from the rule data and yields null when they disagree. A current-data
 * property edits only the current item, inside an editing transaction. A cached DisplayValue
 * mirrors the combined value. Data change notifications re-announce all four flag properties and
 * rebuild both display values, and the rule counts as changed when either flag reports a change.
 */
using System.Linq;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("UnpouredPolygon", "Modified Polygon", RuleClassType.Options)]
    public class UnpouredPolygon : BaseRule<UnpouredPolygonData>
    {
        /// <summary>
        /// Cached display wrappers for the two flags; null means the wrapper is rebuilt on its next
        /// read.
        /// </summary>
        private DisplayValue allowShelvedDisplayValue;
        private DisplayValue allowModifiedDisplayValue;

        /// <summary>
        /// Both flags are formatted through BoolConverter and compared by plain equality, with the
        /// deep-compatibility flag cleared.
        /// </summary>
        protected override void Initialize()
        {
            // Initialize multiple properties.
            RegisterCompatibleProperty(
                // Property name.
                "AllowShelved",
                // Property title.
                AllowShelvedTitle,
                // Property value function.
                x => GetDataValue(x, d => BoolConverter.Convert(d.AllowShelved)),
                // Property value comparation function.
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.AllowShelved == data2.AllowShelved),
                // Is rule deeply compatible.
                false);

            RegisterCompatibleProperty(
                // Property name.
                "AllowModified",
                // Property title.
                AllowModifiedTitle,
                // Property value function.
                x => GetDataValue(x, d => BoolConverter.Convert(d.AllowModified)),
                // Property value comparation function.
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.AllowModified == data2.AllowModified),
                // Is rule deeply compatible.
                false);
        }

        public override bool IsSimple => true;

        /// <summary>
        /// Registers getters for both display values so the base class can read them by name.
        /// </summary>
        public UnpouredPolygon()
        {
            RegisterDisplayProperty(nameof(AllowShelvedDisplayValue), () => AllowShelvedDisplayValue);
            RegisterDisplayProperty(nameof(AllowModifiedDisplayValue), () => AllowModifiedDisplayValue);
        }

        public override bool AllowEmpty => false;

        [OverviewProperty("Allow Shelved", 0)]
        [ExportProperty("AllowShelved", "Allow Shelved", null, 0)]
        public bool? AllowShelved
        {
            // Yields null when the gathered AllowShelved values are not all equal; for example,
            // true and false give null, while true and true give true.
            get =>
                AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.AllowShelved, nameof(AllowShelved)))
                    ? GetPropertyValue<bool>(data => data.AllowShelved, nameof(AllowShelved))
                    : null;

            set
            {
                // A null assignment is ignored, so the mixed state never overwrites stored values.
                if (value.HasValue)
                {
                    SetPropertyValues<bool>(data => data.AllowShelved, value.Value, nameof(AllowShelved), true);
                }
            }
        }
        /// <summary>
        /// Indicates whether the AllowShelved property is changed in any of the rule data.
        /// </summary>
        public bool IsAllowShelvedChanged
        {
            get
            {
                // A null list means not changed; otherwise one true value is enough, and an empty
                // list gives false.
                var values = GetPropertyValues<bool>(data => data.IsAllowShelvedChanged, nameof(IsAllowShelvedChanged));
                if (values == null)
                {
                    return false;
                }
                return values.Any(x => x);
            }
        }
        public string AllowShelvedTitle => "Allow Shelved";

        // ReSharper disable once InconsistentNaming
        public DisplayValue AllowShelvedDisplayValue => allowShelvedDisplayValue ?? (allowShelvedDisplayValue = new DisplayValue(this, AllowShelved, nameof(AllowShelvedDisplayValue)));

        /// <summary>
        /// Clearing the cache makes the next read of AllowShelvedDisplayValue rebuild it from the
        /// current AllowShelved, and the notification prompts that read.
        /// </summary>
        protected void ResetAllowShelvedDisplayValue()
        {
            allowShelvedDisplayValue = null;
            OnPropertyChanged(nameof(AllowShelvedDisplayValue));
            OnDisplayValueReset();
        }

        [OverviewProperty("Allow Modified", 1)]
        [ExportProperty("AllowModified", "Allow Modified", null, 1)]
        public bool? AllowModified
        {
            // Mixed AllowModified values among the data items give null, while uniform values give
            // that value.
            get =>
                AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.AllowModified, nameof(AllowModified)))
                    ? GetPropertyValue<bool>(data => data.AllowModified, nameof(AllowModified))
                    : null;

            set
            {
                if (value.HasValue)
                {
                    SetPropertyValues<bool>(data => data.AllowModified, value.Value, nameof(AllowModified), true);
                }
            }
        }
        /// <summary>
        /// Indicates whether the AllowModified property is changed in any of the rule data.
        /// </summary>
        public bool IsAllowModifiedChanged
        {
            get
            {
                // A null list gives false; otherwise any true value marks AllowModified as
                // changed.
                var values = GetPropertyValues<bool>(data => data.IsAllowModifiedChanged, nameof(IsAllowModifiedChanged));
                if (values == null)
                {
                    return false;
                }
                return values.Any(x => x);
            }
        }
        public string AllowModifiedTitle => "Allow Modified";

        // ReSharper disable once InconsistentNaming
        public DisplayValue AllowModifiedDisplayValue => allowModifiedDisplayValue ?? (allowModifiedDisplayValue = new DisplayValue(this, AllowModified, nameof(AllowModifiedDisplayValue)));

        /// <summary>
        /// Forces AllowModifiedDisplayValue to be rebuilt from AllowModified on its next read.
        /// </summary>
        protected void ResetAllowModifiedDisplayValue()
        {
            allowModifiedDisplayValue = null;
            OnPropertyChanged(nameof(AllowModifiedDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// Re-announces the combined and current-data flags and rebuilds both display values after
        /// the base notification, so no bound view keeps a stale value.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(AllowShelved));
            ResetAllowShelvedDisplayValue();
            OnPropertyChanged(nameof(AllowModified));
            ResetAllowModifiedDisplayValue();
            OnPropertyChanged(nameof(CurrentDataAllowShelved));
            OnPropertyChanged(nameof(CurrentDataAllowModified));
        }

        /// <summary>
        /// Both resets share one batch, and the finally block ends the batch even if a reset
        /// throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();

            try
            {
                ResetAllowShelvedDisplayValue();
                ResetAllowModifiedDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsAllowShelvedChanged || IsAllowModifiedChanged;

        /// <summary>
        /// Only the scope parts collection is refreshed when the current rule changes.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            // Property value is changed => data source items are changed too.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        /// <summary>
        /// Gets or sets current data allow Shelved value. Used in rule editors.
        /// </summary>
        public bool CurrentDataAllowShelved
        {
            // Reads AllowShelved from the current data item only.
            get => GetPropertyValue(data => data.AllowShelved, nameof(CurrentDataAllowShelved));
            set
            {
                // The display value reset is queued until commit, so the All Rules view reflects
                // only committed values.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.AllowShelved, value, nameof(CurrentDataAllowShelved));
                    // reset display value in All Rules tab
                    EditingService.ExecuteOnCommit(this, x => x.ResetAllowShelvedDisplayValue());
                });
            }
        }
        /// <summary>
        /// Gets or sets current data allow Modified value. Used in rule editors.
        /// </summary>
        public bool CurrentDataAllowModified
        {
            // Reads AllowModified from the current data item only.
            get => GetPropertyValue(data => data.AllowModified, nameof(CurrentDataAllowModified));
            set
            {
                // Writes within a transaction and resets the AllowModified display value only once
                // the transaction commits.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.AllowModified, value, nameof(CurrentDataAllowModified));
                    // reset display value in All Rules tab
                    EditingService.ExecuteOnCommit(this, x => x.ResetAllowModifiedDisplayValue());
                });
            }
        }

        public override string Name => "UnpouredPolygon";
        public override string Title => "Modified Polygon";
        public override RuleClassType RuleClassType => RuleClassType.Options;
    }
}
