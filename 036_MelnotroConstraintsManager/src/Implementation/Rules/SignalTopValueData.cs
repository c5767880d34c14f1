/*
 * Keeps the settings of a rule whose one setting is a voltage floor, Minimum, starting at 5.0
 * volts. IsMinimumChanged reads ModelStates with the same "Minimum" key that the state entries
 * use. Copy makes a new instance from a default source, carries Minimum over and then calls
 * CopyData. The GetPropertiesState overloads each return one entry pairing a reference value with
 * a deferred read of Minimum.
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
    /// SignalTopValue rule implementation
    /// </summary>
    public class SignalTopValueData : BaseRuleData
    {
        public override RuleType RuleType => RuleType.SignalTopValue;

        ElectricVoltageValue minimum = new ElectricVoltageValue(5.0, ElectricVoltageUnit.Volt);
        [ComparableProperty("Minimum")]
        public ElectricVoltageValue Minimum
        {
            get { return minimum; }
            set
            {
                Set(ref minimum, value);
            }
        }
        public bool IsMinimumChanged => ModelStates["Minimum"].IsChanged;

        public SignalTopValueData()
        {
        }

        /// <summary>
        /// Initializes a new instance using the specified source.
        /// </summary>
        public SignalTopValueData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // Minimum is copied into the field itself, which skips the setter's Set call, before
            // CopyData is applied.
            var copy = new SignalTopValueData(defaultSource)
            {
                minimum = Minimum
            };
            CopyData(copy, skipScope);
            return copy;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // The reference is the field value at this moment; the lambda reads Minimum fresh
            // whenever it is evaluated.
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Minimum", new StateObject<ElectricVoltageValue>(minimum, () => Minimum)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Throws InvalidCastException when source is not a SignalTopValueData; the value of
            // source is taken only when the lambda runs.
            var typedSource = (SignalTopValueData)source;
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Minimum", new StateObject<ElectricVoltageValue>(() => typedSource.Minimum, () => Minimum)),
            };
        }
    }
}
