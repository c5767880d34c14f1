/*
 * Mirrors the falling-edge rule for the rising flight time: a single maximum value with an edit
 * flag, a copy that seeds the new instance's field from this one, and state lists that track
 * Maximum under the name that IsMaximumChanged uses.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class FlightTimeRisingData : BaseRuleData
    {
        private TimeNanosecondValue maximum = new TimeNanosecondValue(1);

        public override RuleType RuleType => RuleType.FlightTimeRising;

        [ComparableProperty(nameof(Maximum))]
        public TimeNanosecondValue Maximum
        {
            get => maximum;
            set => Set(ref maximum, value);
        }

        /// <summary>
        /// The string key has to match nameof(Maximum) used when the state list is built.
        /// </summary>
        public bool IsMaximumChanged => ModelStates["Maximum"].IsChanged;

        public FlightTimeRisingData()
        {
        }

        public FlightTimeRisingData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The field is set directly in the initializer, which skips Set on the copy.
            var newData = new FlightTimeRisingData(defaultSource) { maximum = Maximum };

            CopyData(newData, skipScope);
            return newData;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>()
            {
                new PropertyState(nameof(Maximum), new StateObject<TimeNanosecondValue>(maximum, () => Maximum)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Throws InvalidCastException when source is not a FlightTimeRisingData.
            var typedSource = (FlightTimeRisingData)source;
            return new List<PropertyState>()
            {
                new PropertyState(nameof(Maximum), new StateObject<TimeNanosecondValue>(() => typedSource.Maximum, () => Maximum)),
            };
        }
    }
}
