/*
 * A concrete usage rule for fabrication test points. Its Copy builds a new instance from
 * defaultSource and then fills in both settings through the base CopyValues.
 */
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class FabricationTestPointUsageData : BaseTestpointUsageData
    {
        public FabricationTestPointUsageData()
            : base()
        {
        }

        public FabricationTestPointUsageData(IRuleData source) : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            var c = new FabricationTestPointUsageData(defaultSource);

            CopyValues(c);

            return c;
        }

        public override RuleType RuleType => RuleType.FabricationTestpointUsage;
    }
}
