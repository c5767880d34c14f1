/*
 * Rule data for the FabricationTestPointUsage rule type, holding a TestpointValidKind and an
 * AllowMultiple flag.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Testpoints;

public class FabricationTestPointUsageData : RuleData, IFabricationTestPointUsageData
{
    public override RuleType RuleType => RuleType.FabricationTestPointUsage;

    /// <summary>
    /// The same two values as the assembly testpoint rule; only the RuleType differs.
    /// </summary>
    public TestpointValidKind Kind { get; set; }
    public bool AllowMultiple { get; set; }
}
