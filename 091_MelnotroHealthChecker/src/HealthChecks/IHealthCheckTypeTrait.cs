/*
 * Extends the platform trait with a factory for the check and a debug-only flag.
 */
using RT_PCB;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{
   public interface IHealthCheckTypeTrait : IPCB_HealthCheckTypeTrait
   {
      IHealthCheck Create();
      bool IsDebugModeOnly();
   }
}
