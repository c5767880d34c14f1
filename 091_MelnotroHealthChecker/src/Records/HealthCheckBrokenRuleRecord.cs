/*
 * Record for an invalid rule. It keeps the rule both as the base primitive and as a typed field
 * returned by GetRule.
 */
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.HealthChecker.Records
{

    [ExcludeFromCodeCoverage]
    public class HealthCheckBrokenRuleRecord
        : HealthCheckPrimitiveRecord, RT_PCB.IPCB_HealthCheckRuleRecord
    {
        private readonly RT_PCB.IPCB_Rule rule;

        public HealthCheckBrokenRuleRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, RT_PCB.IPCB_Rule argRule)
            : base(argCheckId, argViolationsCount, argRule) => rule = argRule;

        public RT_PCB.IPCB_Rule GetRule() => rule;
    }
}
