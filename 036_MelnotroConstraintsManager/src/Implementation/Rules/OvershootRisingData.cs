/*
 * Keeps the settings of a rule whose one setting is a voltage limit, Maximum, with a default of
 * 1.0 volt. IsMaximumChanged reads ModelStates under the same "Maximum" key that both state
 * entries use. Copy creates a new instance from a default source, moves the limit over, and then
 * calls CopyData. The GetPropertiesState overloads build a one-entry list pairing a reference
 * value with a deferred read of Maximum.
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
    /// OvershootRisingMax rule implementation
    /// </summary>
    public class OvershootRisingData : BaseRuleData
    {
        public override RuleType RuleType => RuleType.OvershootRising;

        ElectricVoltageValue maximum = new ElectricVoltageValue(1.0, ElectricVoltageUnit.Volt);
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

        public OvershootRisingData()
        {
        }

        /// <summary>
        /// Initializes a new instance using the specified source.
        /// </summary>
        public OvershootRisingData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // Assigning the field in the initializer bypasses the setter and its Set call, and it
            // happens before CopyData sees the copy.
            var copy = new OvershootRisingData(defaultSource)
            {
                maximum = Maximum
            };
            CopyData(copy, skipScope);
            return copy;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // The reference side is a snapshot of the field now, so it can differ from the
            // lambda's later read once Maximum is set again.
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Maximum", new StateObject<ElectricVoltageValue>(maximum, () => Maximum)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Fails with InvalidCastException for a different rule class; typedSource.Maximum is
            // fetched lazily by the lambda, so later changes to source are seen.
            var typedSource = (OvershootRisingData)source;
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Maximum", new StateObject<ElectricVoltageValue>(() => typedSource.Maximum, () => Maximum)),
            };
        }
    }
}
