/*
 * Exposes one voltage threshold, Minimum, as an editable signal-integrity rule, reading and
 * writing it through the BaseRule property helpers. Each edit runs inside an EditingService
 * transaction and schedules a display reset for commit time. The display value is cached lazily
 * from the smallest and largest Minimum that GetPropertyValues returns. The setters,
 * NotifyPropertiesChanged and ResetDisplayValues all clear that cache through
 * ResetMinimumDisplayValue.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("SignalTopValue", "Signal Top Value", RuleClassType.SignalIntegrity, null)]
    public class SignalTopValue : BaseRule<SignalTopValueData>
    {
        /// <summary>
        /// Null until MinimumDisplayValue first builds it; each reset sets it back to null so the
        /// next read rebuilds it from the current range.
        /// </summary>
        private DisplayValue minimumDisplayValue;

        protected override void Initialize()
        {
            // Register Compatible Properties
            RegisterCompatibleProperty(
                "Minimum",
                "Minimum",
                x => GetDataValue(x, d => d.Minimum),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Minimum == data2.Minimum),
                false
            );
        }

        public override bool IsSimple { get { return true; } }

        public SignalTopValue()
        {
            // The lambda reads MinimumDisplayValue at each call, so callers get whichever cached
            // instance is current after a reset.
            RegisterDisplayProperty("MinimumDisplayValue", () => MinimumDisplayValue);
        }

        #region Minimum
        
        [Implementation.Attributes.ExportProperty("Minimum", "Minimum", null, 0, true)]
        [OverviewProperty("Minimum", 0)]
        public Data.Dimensional.ElectricVoltageValue Minimum
        {
            get
            {
                return GetPropertyValue(data => data.Minimum);
            }
            set
            {
                // The display reset is deferred with ExecuteOnCommit, so the cached range is
                // rebuilt only after the transaction's write has been committed.
                EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValues(data => data.Minimum, value, raisePropertyChanging: true);
                        EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumDisplayValue());
                    });
            }
        }

        public bool IsMinimumChanged
        {
            get
            {
                // A null result falls back to false, and an empty one gives false from Any.
                return GetPropertyValues(data => data.IsMinimumChanged)?.Any(x => x) ?? false;
            }
        }

        public string MinimumTitle
        {
            get { return "Minimum"; }
        }

        public DisplayValue MinimumDisplayValue
        {
            // Reused until a reset; for Minimum values of 1, 3 and 2 it receives 1 as the lower
            // and 3 as the upper bound.
            get { return minimumDisplayValue ?? (minimumDisplayValue = new DisplayValue(this, MinimumFrom, MinimumTo, nameof(MinimumDisplayValue))); }
        }

        protected void ResetMinimumDisplayValue()
        {
            // Clearing before the notification means a listener that reads MinimumDisplayValue in
            // response gets a new instance built from current data.
            minimumDisplayValue = null;
            OnPropertyChanged(nameof(MinimumDisplayValue));
            OnDisplayValueReset();
        }

        public Data.Dimensional.ElectricVoltageValue? MinimumFrom
        {
            get { return GetPropertyValues(data => data.Minimum)?.Min(); }
        }

        public Data.Dimensional.ElectricVoltageValue? MinimumTo
        {
            get { return GetPropertyValues(data => data.Minimum)?.Max(); }
        }
        #endregion Minimum

        /// <summary>
        /// Both Minimum and CurrentDataMinimum read the same data value, so both are announced.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Minimum));
            ResetMinimumDisplayValue();
            OnPropertyChanged(nameof(CurrentDataMinimum));
        }

        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();

            // The finally block closes the batch even if the reset throws.
            try
            {
                ResetMinimumDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }
        public override bool IsChanged { get { return IsMinimumChanged; } }

        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        public Data.Dimensional.ElectricVoltageValue CurrentDataMinimum
        {
            get
            {
                return GetPropertyValue(data => data.Minimum);
            }
            set
            {
                // Unlike the Minimum setter, this writes through the single-value SetPropertyValue
                // without raising property-changing.
                EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValue(data => data.Minimum, value);
                        EditingService.ExecuteOnCommit(this, x => x.ResetMinimumDisplayValue());
                    });
            }
        }

        public override string Name
        {
            get { return "SignalTopValue"; }
        }

        public override string Title
        {
            get { return "Signal Top Value"; }
        }

        public override RuleClassType RuleClassType
        {
            get { return RuleClassType.SignalIntegrity; }
        }
    }
}
