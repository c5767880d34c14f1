/*
 * Supplies the name under which an item is reported to analytics.
 */
namespace Melnotro.HealthChecker
{
   public interface IAnalyticsNameGetter
   {
      string GetAnalyticsName();
   }
}
