/*
 * Assembly test-point usage rule data; it adds no fields and only reports its rule type and copies
 * itself.
 */
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class AssemblyTestPointUsageData: BaseTestpointUsageData
{
    public AssemblyTestPointUsageData()
    {
    }

    public AssemblyTestPointUsageData(IRuleData source) : base(source)
    {
    }

    /// <summary>
    /// Builds the copy over defaultSource, then the base CopyValues fills in values; skipScope is
    /// not passed on.
    /// </summary>
    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        var newData = new AssemblyTestPointUsageData(defaultSource);
        CopyValues(newData);
        return newData;
    }

    public override RuleType RuleType => RuleType.AssemblyTestPointUsage;
}
