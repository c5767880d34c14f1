/*
 * Keeps the settings of a rule with one time limit, Maximum, whose default is
 * TimeNanosecondValue(1.0). The property setter calls Set, and IsMaximumChanged reads ModelStates
 * by the "Maximum" name. Copy starts from a default source, copies the limit into the new
 * instance's field and then calls CopyData. The two GetPropertiesState overloads pair either a
 * snapshot or another instance's Maximum with a live read of this one.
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
    /// SlopeRisingMax rule implementation
    /// </summary>
    public class SlopeRisingData : BaseRuleData
    {
        public override RuleType RuleType => RuleType.SlopeRising;

        TimeNanosecondValue maximum = new TimeNanosecondValue(1.0);
        [ComparableProperty("Maximum")]
        public TimeNanosecondValue Maximum
        {
            get { return maximum; }
            set
            {
                Set(ref maximum, value);
            }
        }
        public bool IsMaximumChanged => ModelStates["Maximum"].IsChanged;

        public SlopeRisingData()
        {
        }

        /// <summary>
        /// Initializes a new instance using the specified source.
        /// </summary>
        public SlopeRisingData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // Writing the backing field here avoids the setter, so Set is not called on the copy
            // for this value.
            var copy = new SlopeRisingData(defaultSource)
            {
                maximum = Maximum
            };
            CopyData(copy, skipScope);
            return copy;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // maximum is evaluated now, while the lambda defers reading Maximum until it is
            // invoked.
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Maximum", new StateObject<TimeNanosecondValue>(maximum, () => Maximum)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // InvalidCastException is thrown for a non-SlopeRisingData source; typedSource is read
            // lazily through the lambda.
            var typedSource = (SlopeRisingData)source;
            return new List<PropertyState>
            {
                // check in alphabetical order
                new PropertyState("Maximum", new StateObject<TimeNanosecondValue>(() => typedSource.Maximum, () => Maximum)),
            };
        }
    }
}
