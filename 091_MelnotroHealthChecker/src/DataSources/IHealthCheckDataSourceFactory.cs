/*
 * Contract for building one data source per kind of checked object: primitives of given types, the
 * LSM source, pin pairs, from-tos and the board.
 */
using RT_PCB;
using Melnotro.HealthChecker.DataSources;

namespace Melnotro.HealthChecker.DataSources
{
   public interface IHealthCheckDataSourceFactory
   {
      IHealthCheckDataSource GetPrimitiveDataSource(TObjectSet argPrimTypes);

      IHealthCheckDataSource GetLSMDataSource();

      IHealthCheckDataSource GetPinPairDataSource();

      IHealthCheckDataSource GetFromTosDataSource();

      IHealthCheckDataSource GetBoardDataSource();
   }
}
