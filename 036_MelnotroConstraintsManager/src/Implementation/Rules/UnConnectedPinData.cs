/*
 * Describes an unconnected-pin rule that has no settings of its own beyond the shared base data.
 * Copy creates a new rule from defaultSource and only runs CopyData. Both state lists are empty,
 * so change tracking covers only what the base class tracks.
 */
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.Data.Dimensional;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Helpers;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class UnConnectedPinData : BaseRuleData
    {
        public override RuleType RuleType { get { return RuleType.UnConnectedPin; } }
        
        public UnConnectedPinData()
        {
        }

        public UnConnectedPinData(IRuleData source) : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            var newRule = new UnConnectedPinData(defaultSource);

            CopyData(newRule, skipScope);

            return newRule;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>();
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // The cast throws unless the source is an UnConnectedPinData, even though nothing is
            // read from it.
            var typedSource = (UnConnectedPinData)source;

            return new List<PropertyState>();
        }
    }
}
