/*
 * Defines a net-scoped rule that lets the via count be read and edited across the rule's data and
 * shows the range of counts through a cached display value. Edits run inside editing-service
 * transactions, and the cached display value is dropped only when a transaction commits.
 * Data-change notifications and batch resets go through the same reset method, so the value is
 * rebuilt lazily from current data.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    using System.Linq;
    using Abstractions;
    using Helpers;
    using Implementation.Attributes;
    using Implementation.Rules;
    using Infrastructure.Attributes;
    using Presenters;

    [ExportRule("MaximumViaCount", "Via Count", RuleClassType.HighSpeed, ScopeGroupType.Net)]
    public class MaximumViaCount : BaseRule<MaximumViaCountData>
    {
        private DisplayValue viaCountDisplayValue;

        protected override void Initialize()
        {
            // Two data items count as compatible for this property when their via counts are
            // equal.
            RegisterCompatibleProperty(
                nameof(ViaCount),
                ViaCountTitle,
                d => GetDataValue(d, data => data.ViaCount),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.ViaCount == data2.ViaCount));
        }

        public override bool IsSimple => true;

        public MaximumViaCount()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Net);
            RegisterDisplayProperty(nameof(ViaCountDisplayValue), () => ViaCountDisplayValue);
        }

        [OverviewProperty("Count", 0)]
        [ExportProperty(nameof(Implementation.Rules.MaximumViaCountData.ViaCount), "Count", null, 0, true)]
        public int ViaCount
        {
            get { return GetPropertyValue(data => data.ViaCount); }

            set
            {
                EditingService.DoInTransaction(() =>
                {
                    // Writes through the plural setter, whereas CurrentDataViaCount uses the
                    // singular SetPropertyValue.
                    SetPropertyValues(data => data.ViaCount, value);
                    // The reset is queued to run on commit instead of running immediately, so the
                    // display value is rebuilt after the new count is stored.
                    EditingService.ExecuteOnCommit(this, obj => obj.ResetViaCountDisplayValue());
                });
            }
        }

        /// <summary>
        /// A null result becomes an empty sequence, and Any then reports no change.
        /// </summary>
        public bool IsViaCountChanged => GetPropertyValues(data => data.IsViaCountChanged).EmptyIfNull().Any(x=>x);

        public string ViaCountTitle => "Count";

        /// <summary>
        /// The display value is created on first read and reused until ResetViaCountDisplayValue
        /// clears the field; data counts of 3, 5 and 4 give a range of 3 to 5.
        /// </summary>
        public DisplayValue ViaCountDisplayValue => viaCountDisplayValue ?? (viaCountDisplayValue = new DisplayValue(this, ViaCountFrom, ViaCountTo, nameof(ViaCountDisplayValue)));

        protected void ResetViaCountDisplayValue()
        {
            viaCountDisplayValue = null;
            OnPropertyChanged(nameof(ViaCountDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// The result is null when GetPropertyValues returns null.
        /// </summary>
        public int? ViaCountFrom => GetPropertyValues(data => data.ViaCount)?.Min();

        public int? ViaCountTo => GetPropertyValues(data => data.ViaCount)?.Max();

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(ViaCount));
            ResetViaCountDisplayValue();
            OnPropertyChanged(nameof(CurrentDataViaCount));
        }

        public override void ResetDisplayValues()
        {
            // The begin call is paired with an end call in the finally block, so the batch is
            // closed even if the reset throws.
            BeginDisplayValueBatchReset();

            try
            {
                ResetViaCountDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsViaCountChanged;

        protected override void OnCurrentRuleChanged()
        {
            // The null-conditional call skips the notification when there are no current scope
            // parts.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        public int CurrentDataViaCount
        {
            get { return GetPropertyValue(data => data.ViaCount); }

            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.ViaCount, value);
                    EditingService.ExecuteOnCommit(this, x => x.ResetViaCountDisplayValue());
                });
            }
        }

        public override string Name => "MaximumViaCount";

        public override string Title => "Via Count";

        public override RuleClassType RuleClassType => RuleClassType.HighSpeed;
    }
}
