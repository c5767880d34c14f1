using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using Melnotro.ConstraintsManager.Violation;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public partial class PcbDrcViolationChecker
    {
        /// <summary>Checks only the board rules of one constraint's rules.</summary>
        public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IConstraintData constraintData)
        {
            return GetViolations(constraintData.Rules);
        }

        /// <summary>Checks only the board rule of one rule.</summary>
        public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IRuleData ruleData)
        {
            return GetViolations(new[] { ruleData });
        }

        /// <summary>
        /// Runs the check for the board rules whose unique ids the rules keep and reads the results of
        /// those rules alone; rules without an id are not on the board and are skipped.
        /// </summary>
        private IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IEnumerable<IRuleData> rules)
        {
            if (!(document.DataProvider.DataSource is IPCB_Board2 board))
            {
                return null;
            }

            var ids = new HashSet<uint>(rules.Where(x => x.ObjectUniqueId.HasValue).Select(x => x.ObjectUniqueId.Value));
            var pcbRules = PcbRules.GetRules(board as IPCB_Board).Where(x => PcbRules.GetUniqueId(x) is uint id && ids.Contains(id)).ToList();
            if (pcbRules.Count == 0)
            {
                return new Dictionary<uint, IReadOnlyList<IViolationResult>>();
            }

            var rulesToCheck = new EDP.InterfaceList();
            foreach (var rule in pcbRules)
            {
                rulesToCheck.Add(rule);
            }

            PrePostProcessDocumentFor(() =>
            {
                var ruleSet = new TRuleSet(pcbRules.Select(x => x.GetState_RuleKind()).Distinct().ToArray());
                board.RunViolationReportForRuleSet(ref ruleSet, rulesToCheck);
            });

            return GetViolationResults(pcbRules);
        }

        private IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolationResults(PCBInterfaces.IPCB_Board4 board)
        {
            return board == null ? null : GetViolationResults(PcbRules.GetRules(board as IPCB_Board));
        }

        private IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolationResults(IPCB_Board2 board)
        {
            return board == null ? null : GetViolationResults(PcbRules.GetRules(board as IPCB_Board));
        }

        /// <summary>The violations each board rule holds, by the rule's unique id; rules without any are left out.</summary>
        private static IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolationResults(IEnumerable<IPCB_Rule> rules)
        {
            var results = new Dictionary<uint, IReadOnlyList<IViolationResult>>();
            foreach (var rule in rules)
            {
                if (!(rule is IPCB_Primitive3 primitive) || primitive.Violations_Count() == 0)
                {
                    continue;
                }

                var violations = new List<IViolationResult>();
                for (var i = 0; i < primitive.Violations_Count(); i++)
                {
                    var violation = primitive.Violations_At(i);
                    violations.Add(new PcbViolationResult((rule as IPCB_Rule2)?.GetState_ViolationDescriptorString(violation) ?? violation.GetState_DescriptorString()));
                }

                results[primitive.GetLocalUniqueID()] = violations;
            }

            return results;
        }

        /// <summary>
        /// One violation of a board rule, described as the rule describes it. The host's violation
        /// holds no waiver, so none is reported as waived.
        /// </summary>
        private sealed class PcbViolationResult : IViolationResult
        {
            public PcbViolationResult(string description)
            {
                Description = description;
            }

            public string Description { get; }

            public bool IsWaived => false;
        }
    }
}
