/*
 * Exposes the maximum-value setting of the falling-edge undershoot rule to the UI over its
 * UndershootFallingData items. Getters and setters go through the base rule's property helpers.
 * Every setter wraps its write in an editing transaction and queues a reset of the cached maximum
 * display value to run on commit. That cached DisplayValue spans the smallest to the largest
 * Maximum across the items. It is rebuilt on the next read after data changes or a display reset
 * clears it.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.ValueHandlers;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("UndershootFalling", "Undershoot - Falling Edge", RuleClassType.SignalIntegrity)]
    public class UndershootFalling : BaseRule<UndershootFallingData>
    {
        private DisplayValue maximumDisplayValue;

        protected override void Initialize()
        {
            // Two data items are treated as compatible on this property only when their Maximum
            // values are equal; the getter reads Maximum from a single item.
            RegisterCompatibleProperty("Maximum", "Maximum", x => GetDataValue(x, d => d.Maximum), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Maximum == data2.Maximum));
        }

        public override bool IsSimple => true;

        public UndershootFalling()
        {
            // The registered accessor goes through the lazy getter, so it never holds a stale
            // DisplayValue after a reset.
            RegisterDisplayProperty("MaximumDisplayValue", () => MaximumDisplayValue);
        }

        [OverviewProperty("Maximum")]
        [ExportProperty("Maximum", "Maximum")]
        public ElectricVoltageValue Maximum
        {
            get { return GetPropertyValue(data => data.Maximum); }

            set
            {
                // The reset is queued with ExecuteOnCommit instead of being called directly, so
                // the cache is cleared only once the transaction commits.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Maximum, value);
                    EditingService.ExecuteOnCommit<UndershootFalling>(this, obj => { obj.ResetMaximumDisplayValue(); });
                });
            }
        }

        /// <summary>
        /// A null flag collection falls back to an empty sequence, so this yields false rather than
        /// throwing. One true flag among many is enough.
        /// </summary>
        public bool IsMaximumChanged => (GetPropertyValues(data => data.IsMaximumChanged) ?? Enumerable.Empty<bool>()).Any(x => x);

        public string MaximumTitle
        {
            get { return "Maximum"; }
        }

        /// <summary>
        /// The null-coalescing assignment builds the DisplayValue once and reuses it until the
        /// field is set back to null.
        /// </summary>
        public DisplayValue MaximumDisplayValue => maximumDisplayValue ?? (maximumDisplayValue = new DisplayValue(this, MaximumFrom, MaximumTo, "MaximumDisplayValue"));

        protected void ResetMaximumDisplayValue()
        {
            maximumDisplayValue = null;
            // Raising MaximumDisplayValue after nulling the field lets bound views fetch a fresh
            // range, and OnDisplayValueReset then informs the base rule.
            OnPropertyChanged("MaximumDisplayValue");

            OnDisplayValueReset();
        }

        /// <summary>
        /// MaximumFrom takes the lowest Maximum and MaximumTo the highest, so values 0.5 V and 0.8
        /// V give the range 0.5 V to 0.8 V.
        /// </summary>
        public ElectricVoltageValue? MaximumFrom => GetPropertyValues(data => data.Maximum)?.Min();

        public ElectricVoltageValue? MaximumTo => GetPropertyValues(data => data.Maximum)?.Max();

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            // Order matters: base notifications first, then Maximum, then the cache reset, then
            // CurrentDataMaximum, which reads the same field.
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged("Maximum");
            ResetMaximumDisplayValue();
            OnPropertyChanged("CurrentDataMaximum");
        }

        public override void ResetDisplayValues()
        {
            // The reset sits inside a batch so the base rule can group display resets, and finally
            // guarantees the batch is ended.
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

        /// <summary>
        /// The rule counts as changed exactly when any item's Maximum is flagged as changed.
        /// </summary>
        public override bool IsChanged => IsMaximumChanged;

        protected override void OnCurrentRuleChanged()
        {
            // CurrentDataScopeParts may be null, in which case only the property-changed event is
            // raised.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged("CurrentDataScopeParts");
        }

        public ElectricVoltageValue CurrentDataMaximum
        {
            get { return GetPropertyValue(data => data.Maximum); }

            set
            {
                // Writes through SetPropertyValue, unlike the Maximum setter, and then queues the
                // same display reset for commit.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.Maximum, value);
                    EditingService.ExecuteOnCommit<UndershootFalling>(this, x => { x.ResetMaximumDisplayValue(); });
                });
            }
        }

        public override string Name => "UndershootFalling";
        public override string Title => "Undershoot - Falling Edge";

        public override RuleClassType RuleClassType => RuleClassType.SignalIntegrity;
    }
}
