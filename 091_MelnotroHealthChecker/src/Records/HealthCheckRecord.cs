/*
 * Root of the record hierarchy. It stores the check identifier and the violation count, and
 * neither changes after construction.
 */
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.HealthChecker.Records
{

    [ExcludeFromCodeCoverage]
    public class HealthCheckRecord : RT_PCB.IPCB_HealthCheckRecord
    {
        private readonly RT_PCB.THealthCheckId checkId;
        private readonly int violationsCount;

        public HealthCheckRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount)
        {
            checkId = argCheckId;
            violationsCount = argViolationsCount;
        }

        public RT_PCB.THealthCheckId GetCheckId() => checkId;

        public int GetViolationsCount() => violationsCount;
    }
}
