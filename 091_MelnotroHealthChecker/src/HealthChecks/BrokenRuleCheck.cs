/*
 * Flags design rules that report themselves as invalid. Check returns null for anything that is
 * not an IPCB_Rule. Otherwise it counts 1 violation when IsValid is false and 0 when it is true. A
 * record holding the rule is built only for that single violation.
 */
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{

    public class BrokenRuleCheck : HealthCheckBase
    {
        public override RT_PCB.THealthCheckId HealthCheckId() => RT_PCB.THealthCheckId.eHealthCheckBrokenRule;

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.Rules.Broken";
        }

        public override RT_PCB.IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive))
            {
                return null;
            }

            // No unique context is needed, because GetViolationsCount reads only the rule itself.
            var violationsCount = GetViolationsCount(argPrimitive, argContext, null);

            if (violationsCount <= 0)
            {
                return null;
            }

            return new Records.HealthCheckBrokenRuleRecord(HealthCheckId(), violationsCount, argPrimitive as RT_PCB.IPCB_Rule);
        }

        protected override bool IsTypeForCheck(IAgileObject argPrimitive) => argPrimitive as RT_PCB.IPCB_Rule != null;

        /// <summary>
        /// A rule contributes at most one violation, so record counts from this check are always 0
        /// or 1.
        /// </summary>
        protected override int GetViolationsCount(IAgileObject argPrimitive, IHealthCheckCommonContext argContext,
            IHealthCheckUniqueContext argUniqueContext) => (argPrimitive as RT_PCB.IPCB_Rule).IsValid() ? 0 : 1;
    }
}
