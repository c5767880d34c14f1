/*
 * Models the placement height of a component as Minimum, Preferred and Maximum lengths read from
 * one or more rule data items. The getters go through GetPropertyValue. The "From" and "To"
 * properties take the smallest and largest value across the sequence that GetPropertyValues
 * returns. Minimum and Maximum setters open an editing transaction and defer the display-value
 * reset until commit, and the cached display values are also dropped whenever the underlying data
 * changes. The compatible properties registered in Initialize tell the base class how to show and
 * compare Rooms, Footprints and the three lengths.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("Height", "Height", RuleClassType.Placement, ScopeGroupType.Component)]
    public class Height : BaseRule<HeightData>
    {
        protected override void Initialize()
        {
            // Rooms and Footprints pass true as the last argument while the three lengths pass
            // false, and each scope property formats and compares only scopes of its own
            // ScopeType.
            RegisterCompatibleProperty("Rooms", "Rooms",
                d => GetDataValue(d, data => FormatScopesData(data, ScopeType.Room)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Room), true);

            RegisterCompatibleProperty("Footprints", "Footprints",
                d => GetDataValue(d, data => FormatScopesData(data, ScopeType.Footprint)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Footprint), true);

            // The title comes from MinimumTitle rather than a literal, and two items match only
            // when their Minimum values are equal by ==.
            RegisterCompatibleProperty("Minimum", MinimumTitle, d => GetDataValue(d, data => data.Minimum),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Minimum == data2.Minimum), false);

            RegisterCompatibleProperty("Preferred", "Preferred", d => GetDataValue(d, data => data.Preferred),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Preferred == data2.Preferred), false);

            RegisterCompatibleProperty("Maximum", MaximumTitle, d => GetDataValue(d, data => data.Maximum),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Maximum == data2.Maximum), false);
        }

        public LengthValue Preferred
        {
            get => GetPropertyValue(d => d.Preferred);
            set => SetPropertyValues(d => d.Preferred, value);
        }

        /// <summary>
        /// A null result from GetPropertyValues gives null through ?.; for example, preferred
        /// values 10, 25 and 15 give From 10 and To 25.
        /// </summary>
        public LengthValue? PreferredFrom => GetPropertyValues(d => d.Preferred)?.Min();

        public LengthValue? PreferredTo => GetPropertyValues(d => d.Preferred)?.Max();

        public Height()
        {
            // Matches the ScopeGroupType.Component named in the ExportRule attribute.
            SupportedScopeGroups.Add(ScopeGroupType.Component);

            // Registers the two cached display values by name; Preferred has no display value.
            RegisterDisplayProperty("MinimumDisplayValue", () => MinimumDisplayValue);
            RegisterDisplayProperty("MaximumDisplayValue", () => MaximumDisplayValue);
        }

        public override bool AllowEmpty => false;

        [ExportProperty("Minimum", "Minimum", null, 0)]
        [OverviewProperty("Minimum", 0)]
        public LengthValue Minimum
        {
            get => GetPropertyValue(d => d.Minimum);
            // ExecuteOnCommit defers the reset, so the display value is rebuilt from the new range
            // only once the edit has committed.
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(d => d.Minimum, value);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumDisplayValue());
            });
        }

        /// <summary>
        /// True if any item flags its minimum as changed; a null collection counts as unchanged.
        /// </summary>
        public bool IsMinimumChanged => GetPropertyValues(d => d.IsMinimumChanged)?.Any(x => x) ?? false;

        public string MinimumTitle => "Minimum";

        private DisplayValue minimumDisplayValue;

        /// <summary>
        /// Built once and cached; for example, minimums of 5 and 8 give a display value spanning 5
        /// to 8 until the next reset.
        /// </summary>
        public DisplayValue MinimumDisplayValue =>
            minimumDisplayValue ?? (minimumDisplayValue = new DisplayValue(this, MinimumFrom, MinimumTo, nameof(MinimumDisplayValue)));

        /// <summary>
        /// Clearing the cache and raising the change makes bindings read the property again, which
        /// rebuilds it from the current range.
        /// </summary>
        protected void ResetMinimumDisplayValue()
        {
            minimumDisplayValue = null;
            OnPropertyChanged(nameof(MinimumDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? MinimumFrom => GetPropertyValues(d => d.Minimum)?.Min();

        public LengthValue? MinimumTo => GetPropertyValues(d => d.Minimum)?.Max();

        [ExportProperty("Maximum", "Maximum", null, 1)]
        [OverviewProperty("Maximum", 1)]
        public LengthValue Maximum
        {
            get => GetPropertyValue(d => d.Maximum);
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(d => d.Maximum, value);
                EditingService.ExecuteOnCommit(this, obj => obj.ResetMaximumDisplayValue());
            });
        }

        public bool IsMaximumChanged => GetPropertyValues(d => d.IsMaximumChanged)?.Any(x => x) ?? false;

        public string MaximumTitle => "Maximum";

        private DisplayValue maximumDisplayValue;

        public DisplayValue MaximumDisplayValue =>
            maximumDisplayValue ?? (maximumDisplayValue = new DisplayValue(this, MaximumFrom, MaximumTo, nameof(MaximumDisplayValue)));

        protected void ResetMaximumDisplayValue()
        {
            maximumDisplayValue = null;
            OnPropertyChanged(nameof(MaximumDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? MaximumFrom => GetPropertyValues(d => d.Maximum)?.Min();

        public LengthValue? MaximumTo => GetPropertyValues(d => d.Maximum)?.Max();

        /// <summary>
        /// After the base notification, every length binding is refreshed and both caches are
        /// dropped, because the data behind the ranges has changed.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged(nameof(Minimum));
            ResetMinimumDisplayValue();
            OnPropertyChanged(nameof(Maximum));
            ResetMaximumDisplayValue();
            OnPropertyChanged(nameof(CurrentDataMinimum));
            OnPropertyChanged(nameof(CurrentDataPreferred));
            OnPropertyChanged(nameof(CurrentDataMaximum));
        }

        /// <summary>
        /// The batch groups the OnDisplayValueReset calls made by both resets, and finally makes
        /// sure the batch is closed even if a reset throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetMinimumDisplayValue();
                ResetMaximumDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        /// <summary>
        /// Preferred is not tracked here, so a change to Preferred alone leaves the rule unchanged.
        /// </summary>
        public override bool IsChanged => IsMinimumChanged || IsMaximumChanged;

        protected override void OnCurrentRuleChanged()
        {
            // ?. skips the collection notification when there are no scope parts, but the property
            // change is still raised.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        /// <summary>
        /// Unlike Minimum, this setter uses the singular SetPropertyValue, but it still resets the
        /// shared Minimum display value on commit.
        /// </summary>
        public LengthValue CurrentDataMinimum
        {
            get => GetPropertyValue(d => d.Minimum);
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(d => d.Minimum, value);
                EditingService.ExecuteOnCommit(this, x => x.ResetMinimumDisplayValue());
            });
        }

        /// <summary>
        /// Preferred has no display value, so this setter opens no transaction and does no reset.
        /// </summary>
        public LengthValue CurrentDataPreferred
        {
            get => GetPropertyValue(d => d.Preferred);
            set => SetPropertyValue(d => d.Preferred, value);
        }

        public LengthValue CurrentDataMaximum
        {
            get => GetPropertyValue(d => d.Maximum);
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(d => d.Maximum, value);
                EditingService.ExecuteOnCommit(this, x => x.ResetMaximumDisplayValue());
            });
        }

        public override string Name => "Height";
        public override string Title => "Height";
        public override RuleClassType RuleClassType => RuleClassType.Placement;
    }
}
