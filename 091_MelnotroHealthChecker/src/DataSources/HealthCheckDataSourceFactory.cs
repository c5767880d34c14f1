/*
 * Creates the data sources that feed health checks, all bound to the board and logger passed at
 * construction, both of which must be non-null. Each getter builds a new source on every call: one
 * for the master stack, one for pin pairs, one for board primitives of chosen types and one for
 * the board itself.
 */
using System;

using RT_LoggerInterfaces;
using RT_PCB;
using PCBInterfaces;

namespace Melnotro.HealthChecker.DataSources
{
   public class HealthCheckDataSourceFactory : IHealthCheckDataSourceFactory
   {
      private readonly IPCB_Board2 board;
      private readonly ILogger logger;

      public HealthCheckDataSourceFactory(IPCB_Board2 argBoard, ILogger argLogger)
      {
         board = argBoard;
         logger = argLogger;

         if (board == null)
         {
            throw new ArgumentNullException(nameof(board));
         }

         if (logger == null)
         {
            throw new ArgumentNullException(nameof(logger));
         }
      }

      public IHealthCheckDataSource GetLSMDataSource()
      {
         return new HealthCheckLSMSource(board,logger);
      }

      public IHealthCheckDataSource GetPinPairDataSource()
      {
         return new HealthCheckPinPairsSource(board, logger);
      }

      public IHealthCheckDataSource GetFromTosDataSource()
      {
         // From-tos reuse the primitive source with a set holding only the from-to object type.
         TObjectSet filter = new TObjectSet();
         filter.Set(TObjectId.eFromToObject);

         return new HealthCheckPrimitivesSource(board, logger, filter);
      }

      public IHealthCheckDataSource GetPrimitiveDataSource(TObjectSet argPrimTypes)
      {
         // An empty type set makes the primitive source constructor throw ArgumentException.
         return new HealthCheckPrimitivesSource(board, logger, argPrimTypes);
      }

      public IHealthCheckDataSource GetBoardDataSource()
      {
         return new HealthCheckBoardSource(board);
      }
   }
}
