/*
 * Contract for anything that produces the object list a health check runs over.
 */
namespace Melnotro.HealthChecker.DataSources
{
   public interface IHealthCheckDataSource
   {
      HealthCheckData GetData();
   }
}
