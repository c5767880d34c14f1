/*
 * A concrete test point rule. Its Copy constructs a new instance against defaultSource, then
 * overwrites all nineteen settings with this rule's values through the base CopyValues.
 */
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class FabricationTestpointData : BaseTestPointData
    {
        public FabricationTestpointData()
            : base()
        {
        }

        public FabricationTestpointData(IRuleData source) : base(source)
        {
        }

        public override RuleType RuleType => RuleType.FabricationTestpoint;

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            var c = new FabricationTestpointData(defaultSource);

            CopyValues(c);

            return c;
        }
    }
}
