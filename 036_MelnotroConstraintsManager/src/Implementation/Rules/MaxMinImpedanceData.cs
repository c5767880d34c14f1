/*
 * Holds a minimum and maximum resistance for the impedance rule, starting at 1 and 10 ohms, with
 * an edit flag for each value. Copy builds the new instance from a default source and then
 * overwrites both fields with this instance's values. The two state lists register Minimum and
 * then Maximum under the names that IsMinimumChanged and IsMaximumChanged look up.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class MaxMinImpedanceData : BaseRuleData
    {
        private ElectricResistanceValue minimum = new ElectricResistanceValue(1, ElectricResistanceUnit.Ohm);
        private ElectricResistanceValue maximum = new ElectricResistanceValue(10, ElectricResistanceUnit.Ohm);

        public override RuleType RuleType => RuleType.MaxMinImpedance;

        [ComparableProperty(nameof(Minimum))]
        public ElectricResistanceValue Minimum
        {
            get => minimum;
            set => Set(ref minimum, value);
        }
        /// <summary>
        /// The key must equal nameof(Minimum), the name registered in GetPropertiesState.
        /// </summary>
        public bool IsMinimumChanged => ModelStates["Minimum"].IsChanged;

        [ComparableProperty(nameof(Maximum))]
        public ElectricResistanceValue Maximum
        {
            get => maximum;
            set => Set(ref maximum, value);
        }
        public bool IsMaximumChanged => ModelStates["Maximum"].IsChanged;

        public MaxMinImpedanceData()
        {
        }

        public MaxMinImpedanceData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // Both fields are written directly, replacing the 1 and 10 ohm defaults on the copy
            // without going through Set.
            var newData = new MaxMinImpedanceData(defaultSource) { minimum = this.Minimum, maximum = this.Maximum };

            CopyData(newData, skipScope);
            return newData;
        }

        /// <summary>
        /// Pairs each field's value at the time of this call with a getter for the current property
        /// value.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>()
            {
                new PropertyState(nameof(Minimum), new StateObject<ElectricResistanceValue>(minimum, () => Minimum)),
                new PropertyState(nameof(Maximum), new StateObject<ElectricResistanceValue>(maximum, () => Maximum)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Both sides are getters here, so each state reads the source's value and this
            // instance's value whenever it is queried. A source of another rule type throws
            // InvalidCastException on the cast.
            var typedSource = (MaxMinImpedanceData)source;
            return new List<PropertyState>()
            {
                new PropertyState(nameof(Minimum), new StateObject<ElectricResistanceValue>(() => typedSource.Minimum, () => Minimum)),
                new PropertyState(nameof(Maximum), new StateObject<ElectricResistanceValue>(() => typedSource.Maximum, () => Maximum)),
            };
        }
    }

}
