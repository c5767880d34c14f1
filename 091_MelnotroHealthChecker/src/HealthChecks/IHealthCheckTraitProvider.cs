/*
 * Looks up the type trait that describes a given health check id.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
   public interface IHealthCheckTraitProvider
   {
      IHealthCheckTypeTrait Get(THealthCheckId argHealthCheckId);
   }
}
