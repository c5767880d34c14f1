/*
 * Holds the settings of a rule with a single voltage setting, Maximum, which defaults to 0.0 volt.
 * Its setter goes through Set, and IsMaximumChanged looks up ModelStates by the "Maximum" name.
 * Copy starts from a default source, then puts this limit into the new instance. The
 * GetPropertiesState overloads return one entry comparing either a snapshot or another instance's
 * value with the current property.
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
    /// SignalBaseValue rule implementation
    /// </summary>
    public class SignalBaseValueData : BaseRuleData
    {
        public override RuleType RuleType => RuleType.SignalBaseValue;

        ElectricVoltageValue maximum = new ElectricVoltageValue(0.0, ElectricVoltageUnit.Volt);
        [ComparableProperty("Maximum")]
        public ElectricVoltageValue Maximum
        {
            get { return maximum; }
            set
            {
                Set(ref maximum, value);
            }
        }
        public bool IsMaximumChanged => ModelStates["Maximum"].IsChanged;

        public SignalBaseValueData()
        {
        }

        /// <summary>
        /// Initializes a new instance using the specified source.
        /// </summary>
        public SignalBaseValueData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The backing field is filled directly, so no Set call happens for it; CopyData then
            // works on the already-filled copy.
            var copy = new SignalBaseValueData(defaultSource)
            {
                maximum = Maximum
            };
            CopyData(copy, skipScope);
            return copy;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // Captures maximum by value at this call and pairs it with a lambda that re-reads
            // Maximum each time it is evaluated.
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Maximum", new StateObject<ElectricVoltageValue>(maximum, () => Maximum)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Any rule class other than SignalBaseValueData makes this cast throw
            // InvalidCastException; both sides are read through lambdas, not at this call.
            var typedSource = (SignalBaseValueData)source;
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Maximum", new StateObject<ElectricVoltageValue>(() => typedSource.Maximum, () => Maximum)),
            };
        }
    }
}
