/*
 * Exposes one voltage setting of the supply-nets rule to the UI over the SupplyNetsData items the
 * base rule holds. Reads and writes go through the base rule's property helpers. Each write runs
 * inside an editing transaction and schedules a reset of the cached voltage display value for when
 * that transaction commits. The cached DisplayValue is built lazily from the lowest and highest
 * voltages. It is cleared, with change notifications, whenever data changes or display values are
 * reset.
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
    [ExportRule("SupplyNets", "Supply Nets", RuleClassType.SignalIntegrity)]
    public class SupplyNets : BaseRule<SupplyNetsData>
    {
        private DisplayValue voltageDisplayValue;

        protected override void Initialize()
        {
            // Registers Voltage as a compatible property: the getter reads an item's voltage, and
            // the comparer passes CompareValues a lambda that matches two items only when their
            // voltages are equal.
            RegisterCompatibleProperty("Voltage", "Voltage", x => GetDataValue(x, d => d.Voltage), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Voltage == data2.Voltage));
        }

        public override bool IsSimple => true;

        public SupplyNets()
        {
            // The lambda calls the lazy VoltageDisplayValue getter on each use, so it gets the
            // cached instance or a freshly built one.
            RegisterDisplayProperty("VoltageDisplayValue", () => VoltageDisplayValue);
        }

        [OverviewProperty("Voltage")]
        [ExportProperty("Voltage", "Voltage")]
        public ElectricVoltageValue Voltage
        {
            get { return GetPropertyValue(data => data.Voltage); }

            set
            {
                // The write and the deferred reset share one transaction, so the display value is
                // cleared on commit rather than while the edit is still open.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Voltage, value);
                    EditingService.ExecuteOnCommit<SupplyNets>(this, obj => { obj.ResetVoltageDisplayValue(); });
                });
            }
        }

        /// <summary>
        /// True when any item reports a changed voltage. A null result is replaced by an empty
        /// sequence, so no items gives false; flags false, true give true.
        /// </summary>
        public bool IsVoltageChanged => (GetPropertyValues(data => data.IsVoltageChanged) ?? Enumerable.Empty<bool>()).Any(x => x);

        public string VoltageTitle
        {
            get { return "Voltage"; }
        }

        /// <summary>
        /// Built from VoltageFrom and VoltageTo on first read and kept until
        /// ResetVoltageDisplayValue clears the field.
        /// </summary>
        public DisplayValue VoltageDisplayValue => voltageDisplayValue ?? (voltageDisplayValue = new DisplayValue(this, VoltageFrom, VoltageTo, "VoltageDisplayValue"));

        protected void ResetVoltageDisplayValue()
        {
            // The cache is cleared before the notification, so listeners that re-read the property
            // get a value rebuilt from current data.
            voltageDisplayValue = null;
            OnPropertyChanged("VoltageDisplayValue");

            OnDisplayValueReset();
        }

        /// <summary>
        /// For voltages 1.2 V, 3.3 V and 1.8 V, From is 1.2 V and To is 3.3 V. A null collection
        /// gives null.
        /// </summary>
        public ElectricVoltageValue? VoltageFrom => GetPropertyValues(data => data.Voltage)?.Min();

        public ElectricVoltageValue? VoltageTo => GetPropertyValues(data => data.Voltage)?.Max();

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            // Base handling runs first. Then Voltage is announced, the range cache is dropped, and
            // the per-item CurrentDataVoltage view is announced.
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged("Voltage");
            ResetVoltageDisplayValue();
            OnPropertyChanged("CurrentDataVoltage");
        }

        public override void ResetDisplayValues()
        {
            // The finally block keeps begin and end of the batch paired even if the reset throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetVoltageDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsVoltageChanged;

        protected override void OnCurrentRuleChanged()
        {
            // When there are no scope parts, the null-conditional skips the collection notice, but
            // the property change is still raised.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged("CurrentDataScopeParts");
        }

        public ElectricVoltageValue CurrentDataVoltage
        {
            get { return GetPropertyValue(data => data.Voltage); }

            set
            {
                // Follows the same transaction pattern as Voltage, but writes through
                // SetPropertyValue instead of SetPropertyValues.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.Voltage, value);
                    EditingService.ExecuteOnCommit<SupplyNets>(this, x => { x.ResetVoltageDisplayValue(); });
                });
            }
        }

        public override string Name => "SupplyNets";
        public override string Title => "Supply Nets";

        public override RuleClassType RuleClassType => RuleClassType.SignalIntegrity;
    }
}
