/*
 * Assembly test-point rule data that reports itself as the AssemblyTestPointSize rule type and
 * adds no fields of its own.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class AssemblyTestpointData : BaseTestPointData
{
    public AssemblyTestpointData()
    {
    }

    public AssemblyTestpointData(IRuleData source) : base(source)
    {
    }

    public override RuleType RuleType => RuleType.AssemblyTestPointSize;

    /// <summary>
    /// Uses the same copy steps as the usage data: construct over defaultSource, then CopyValues;
    /// skipScope is not passed on.
    /// </summary>
    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        var newData = new AssemblyTestpointData(defaultSource);
        CopyValues(newData);
        return newData;
    }
}
