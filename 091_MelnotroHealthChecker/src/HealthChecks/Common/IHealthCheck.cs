/*
 * A single check: reports its id and turns one object plus shared context into a record.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
   public interface IHealthCheck
   {
      THealthCheckId HealthCheckId();

      IPCB_HealthCheckRecord Check(IAgileObject argObject, IHealthCheckCommonContext argContext);
   }
}
