/*
 * Rotation record that only narrows the primitive to a component; its fixing comes entirely from
 * the common-fixer base.
 */
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.Records
{

    internal class HealthCheckRotation360Record
        : HealthCheckPrimitiveRecordWithCommonFixerBase
    {
        public HealthCheckRotation360Record(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, 
            RT_PCB.IPCB_Component argComponent, CommonFixer argCommonFixer)
            : base(argCheckId, argViolationsCount, argComponent, argCommonFixer)
        {}
    }
}
