/*
 * Presents the Maximum value of the rising-edge flight-time rule data, in the same way as the
 * falling-edge rule. Maximum writes every covered data item and CurrentDataMaximum writes only the
 * current one; both do so inside an editing transaction that queues a cache reset.
 * MaximumDisplayValue is built lazily from the minimum and maximum stored values, and
 * NotifyPropertiesChanged and ResetDisplayValues invalidate it.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("FlightTimeRising", "Flight Time - Rising Edge", RuleClassType.SignalIntegrity, null)]
    public class FlightTimeRising : BaseRule<FlightTimeRisingData>
    {
        /// <summary>
        /// Lazily filled cache behind MaximumDisplayValue; setting it to null forces a rebuild on
        /// the next read.
        /// </summary>
        private DisplayValue maximumDisplayValue;

        protected override void Initialize()
        {
            // Data items count as compatible when their Maximum values compare equal.
            RegisterCompatibleProperty("Maximum", "Maximum", x => GetDataValue(x, d => d.Maximum), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Maximum == data2.Maximum), false);
        }

        public override bool IsSimple => true;

        public FlightTimeRising()
        {
            // Registers a getter, so the display value is created on demand and not at
            // construction.
            RegisterDisplayProperty(nameof(MaximumDisplayValue), () => MaximumDisplayValue);
        }

        [OverviewProperty("Maximum", 0)]
        [ExportProperty("Maximum", "Maximum", null, 0, true)]
        public TimeNanosecondValue Maximum
        {
            get => GetPropertyValue(data => data.Maximum, nameof(Maximum));
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    // Writes the value to all covered items; ResetMaximumDisplayValue is only
                    // queued for commit and is not run here.
                    SetPropertyValues<TimeNanosecondValue>(data => data.Maximum, value, nameof(Maximum), true);
                    EditingService.ExecuteOnCommit<FlightTimeRising>(this, obj => obj.ResetMaximumDisplayValue());
                });
            }
        }

        /// <summary>
        /// Any item flagged as changed makes this true; a null result from GetPropertyValues gives
        /// false.
        /// </summary>
        public bool IsMaximumChanged => GetPropertyValues<bool>(data => data.IsMaximumChanged, nameof(IsMaximumChanged))?.Any(x =>x) ?? false;

        public string MaximumTitle => "Maximum";

        /// <summary>
        /// From and To come from the min and max of the stored values; values of 3 ns and 3 ns give
        /// the range 3 ns to 3 ns.
        /// </summary>
        public DisplayValue MaximumDisplayValue => maximumDisplayValue ?? (maximumDisplayValue = new DisplayValue(this, (TimeValue?)MaximumFrom, (TimeValue?)MaximumTo, nameof(MaximumDisplayValue)));
        
        protected void ResetMaximumDisplayValue()
        {
            // The cache is cleared first, so PropertyChanged subscribers that read the property
            // see values rebuilt from the current data.
            maximumDisplayValue = null;
            OnPropertyChanged(nameof(MaximumDisplayValue));
            OnDisplayValueReset();
        }        

        #region Helpers for summary

        /// <summary>
        /// The lowest and highest stored Maximum, used as the bounds of the display range; both are
        /// null if GetPropertyValues returns null.
        /// </summary>
        public TimeNanosecondValue? MaximumFrom => GetPropertyValues<TimeNanosecondValue>(data => data.Maximum, nameof(MaximumFrom))?.Min();

        public TimeNanosecondValue? MaximumTo => GetPropertyValues<TimeNanosecondValue>(data => data.Maximum, nameof(MaximumTo))?.Max();

        #endregion

        #region Additional notification actions

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            // After the base notifications, Maximum and CurrentDataMaximum are raised and the
            // cached display value is rebuilt on its next read.
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged("Maximum");
            ResetMaximumDisplayValue();
            OnPropertyChanged(nameof(CurrentDataMaximum));
        }

        #endregion

        #region Ignored display values

        public override void ResetDisplayValues()
        {
            // The reset runs between Begin and End batch calls, and finally guarantees that End
            // runs.
            BeginDisplayValueBatchReset();
            try
            {
                ResetMaximumDisplayValue();               
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        #endregion

        public override bool IsChanged => IsMaximumChanged;

        protected override void OnCurrentRuleChanged()
        {
            // Refreshes the scope-parts view when the current rule changes; the null-conditional
            // skips this when the view is missing.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        public TimeNanosecondValue CurrentDataMaximum
        {
            get => GetPropertyValue(data => data.Maximum, nameof(CurrentDataMaximum));
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    // Writes only the current data item, in contrast to the Maximum setter, and
                    // then queues the same reset.
                    SetPropertyValue(data => data.Maximum, value, nameof(CurrentDataMaximum));
                    EditingService.ExecuteOnCommit<FlightTimeRising>(
                        this, x => x.ResetMaximumDisplayValue());
                });
            }
        }

        public override string Name => "FlightTimeRising";

        public override string Title => "Flight Time - Rising Edge";

        public override RuleClassType RuleClassType => RuleClassType.SignalIntegrity;

    }
}
