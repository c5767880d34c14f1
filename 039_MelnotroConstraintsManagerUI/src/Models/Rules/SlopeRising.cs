/*
 * Exposes one nanosecond time limit, Maximum, as an editable signal-integrity rule for rising
 * edges, reading and writing it through the BaseRule property helpers. Each edit runs inside an
 * EditingService transaction and schedules a display reset for commit time. The display value is
 * cached lazily from the smallest and largest Maximum that GetPropertyValues returns. The setters,
 * NotifyPropertiesChanged and ResetDisplayValues all clear that cache through
 * ResetMaximumDisplayValue.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("SlopeRising", "Slope - Rising Edge", RuleClassType.SignalIntegrity, null)]
    public class SlopeRising : BaseRule<SlopeRisingData>
    {
        /// <summary>
        /// Null until MaximumDisplayValue first builds it; each reset sets it back to null so the
        /// next read rebuilds it from the current range.
        /// </summary>
        private DisplayValue maximumDisplayValue;

        protected override void Initialize()
        {
            // Register Compatible Properties
            RegisterCompatibleProperty(
                "Maximum",
                "Maximum",
                x => GetDataValue(x, d => d.Maximum),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Maximum == data2.Maximum),
                false
            );
        }

        public override bool IsSimple { get { return true; } }

        public SlopeRising()
        {
            // The lambda reads MaximumDisplayValue at each call, so callers get whichever cached
            // instance is current after a reset.
            RegisterDisplayProperty("MaximumDisplayValue", () => MaximumDisplayValue);
        }

        #region Maximum
        
        [Implementation.Attributes.ExportProperty("Maximum", "Maximum", null, 0, true)]
        [OverviewProperty("Maximum", 0)]
        public Data.Dimensional.TimeNanosecondValue Maximum
        {
            get
            {
                return GetPropertyValue(data => data.Maximum);
            }
            set
            {
                // The display reset is deferred with ExecuteOnCommit, so the cached range is
                // rebuilt only after the transaction's write has been committed.
                EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValues(data => data.Maximum, value, raisePropertyChanging: true);
                        EditingService.ExecuteOnCommit(this, obj => obj.ResetMaximumDisplayValue());
                    });
            }
        }

        public bool IsMaximumChanged
        {
            get
            {
                // A null result falls back to false, and an empty one gives false from Any.
                return GetPropertyValues(data => data.IsMaximumChanged)?.Any(x => x) ?? false;
            }
        }

        public string MaximumTitle
        {
            get { return "Maximum"; }
        }

        public DisplayValue MaximumDisplayValue
        {
            // The nanosecond bounds are converted to TimeValue? before being passed in; for
            // Maximum values of 4, 9 and 6 the bounds are 4 and 9.
            get { return maximumDisplayValue ?? (maximumDisplayValue = new DisplayValue(this, (Data.Dimensional.TimeValue?)MaximumFrom, (Data.Dimensional.TimeValue?)MaximumTo, nameof(MaximumDisplayValue))); }
        }

        protected void ResetMaximumDisplayValue()
        {
            // Clearing before the notification means a listener that reads MaximumDisplayValue in
            // response gets a new instance built from current data.
            maximumDisplayValue = null;
            OnPropertyChanged(nameof(MaximumDisplayValue));
            OnDisplayValueReset();
        }

        public Data.Dimensional.TimeNanosecondValue? MaximumFrom
        {
            get { return GetPropertyValues(data => data.Maximum)?.Min(); }
        }

        public Data.Dimensional.TimeNanosecondValue? MaximumTo
        {
            get { return GetPropertyValues(data => data.Maximum)?.Max(); }
        }
        #endregion Maximum

        /// <summary>
        /// Both Maximum and CurrentDataMaximum read the same data value, so both are announced.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Maximum));
            ResetMaximumDisplayValue();
            OnPropertyChanged(nameof(CurrentDataMaximum));
        }

        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();

            // The finally block closes the batch even if the reset throws.
            try
            {
                ResetMaximumDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }
        public override bool IsChanged { get { return IsMaximumChanged; } }

        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        public Data.Dimensional.TimeNanosecondValue CurrentDataMaximum
        {
            get
            {
                return GetPropertyValue(data => data.Maximum);
            }
            set
            {
                // Unlike the Maximum setter, this writes through the single-value SetPropertyValue
                // without raising property-changing.
                EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValue(data => data.Maximum, value);
                        EditingService.ExecuteOnCommit(this, x => x.ResetMaximumDisplayValue());
                    });
            }
        }

        public override string Name
        {
            get { return "SlopeRising"; }
        }

        public override string Title
        {
            get { return "Slope - Rising Edge"; }
        }

        public override RuleClassType RuleClassType
        {
            get { return RuleClassType.SignalIntegrity; }
        }
    }
}
