/*
 * Fabrication testpoint usage rule: which TestpointValidKind applies, and whether multiple
 * testpoints are allowed.
 */
namespace ConstraintsManager.Contracts.DataModels.Rules.Testpoints;

public interface IFabricationTestPointUsageData : IRuleData
{
    TestpointValidKind Kind { get; }
    bool AllowMultiple { get; }
}
