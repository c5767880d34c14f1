/*
 * Stores the settings of a rule whose single setting is a voltage, Voltage, defaulting to 0.0
 * volt. The setter goes through Set, and IsVoltageChanged reads ModelStates under the "Voltage"
 * key also used by both state entries. Copy makes a new instance from a default source, puts
 * Voltage into its field and calls CopyData. The GetPropertiesState overloads each hand back one
 * entry comparing a reference voltage with the current one.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Melnotro.Data.Dimensional;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Messaging;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// SupplyNets rule implementation
    /// </summary>
    public class SupplyNetsData : BaseRuleData
    {
        public override RuleType RuleType => RuleType.SupplyNets;

        ElectricVoltageValue voltage = new ElectricVoltageValue(0.0, ElectricVoltageUnit.Volt);
        [ComparableProperty("Voltage")]
        public ElectricVoltageValue Voltage
        {
            get { return voltage; }
            set
            {
                Set(ref voltage, value);
            }
        }
        public bool IsVoltageChanged => ModelStates["Voltage"].IsChanged;

        public SupplyNetsData()
        {
        }

        /// <summary>
        /// Initializes a new instance using the specified source.
        /// </summary>
        public SupplyNetsData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The voltage is placed in the copy's field directly, bypassing Set, and only then is
            // CopyData called.
            var copy = new SupplyNetsData(defaultSource)
            {
                voltage = Voltage
            };
            CopyData(copy, skipScope);
            return copy;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // The reference voltage is captured at this call; the lambda reads Voltage each time
            // it is evaluated.
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Voltage", new StateObject<ElectricVoltageValue>(voltage, () => Voltage)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Throws InvalidCastException for any other rule class; typedSource.Voltage is fetched
            // only when the lambda runs.
            var typedSource = (SupplyNetsData)source;
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Voltage", new StateObject<ElectricVoltageValue>(() => typedSource.Voltage, () => Voltage)),
            };
        }
    }
}
