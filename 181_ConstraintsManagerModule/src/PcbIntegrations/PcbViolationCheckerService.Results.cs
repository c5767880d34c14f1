using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Violations;
using PCBInterfaces;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations;

/// <summary>
/// The other half of the checker: the board's violations after a run, keyed by the board
/// rule they break (its local unique id, which the rule data keeps as InstanceUniqueId), and the
/// violations of one constraint's or one rule's rules.
/// </summary>
internal partial class PcbViolationCheckerService
{
    public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IConstraintData constraintData) =>
        GetViolationsOfRules(constraintData.Rules);

    public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IRuleData ruleData) =>
        GetViolationsOfRules(new[] { ruleData });

    private IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolationsOfRules(IEnumerable<IRuleData> rules)
    {
        var all = GetViolations();
        if (all is null)
        {
            return null!;
        }

        var ids = new HashSet<uint>(rules.Select(rule => rule.InstanceUniqueId));
        return all.Where(pair => ids.Contains(pair.Key)).ToDictionary(pair => pair.Key, pair => pair.Value);
    }

    private static IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolationResults(IPCB_Board board)
    {
        return board.GetPrimitives(new RT_PCB.TObjectSet(RT_PCB.TObjectId.eViolationObject))
            .OfType<IPCB_Violation>()
            .GroupBy(violation => (uint)((violation.GetState_Rule() as IPCB_Primitive3)?.GetLocalUniqueID() ?? 0))
            .ToDictionary(group => group.Key,
                group => (IReadOnlyList<IViolationResult>)group.Select(violation =>
                    (IViolationResult)new PcbViolationResult(violation.GetState_Description(), violation.GetState_IsWaived())).ToList());
    }

    /// <summary>
    /// One violation as the views show it.
    /// </summary>
    private sealed class PcbViolationResult : IViolationResult
    {
        public PcbViolationResult(string description, bool isWaived)
        {
            Description = description;
            IsWaived = isWaived;
        }

        public string Description { get; }

        public bool IsWaived { get; }
    }
}
