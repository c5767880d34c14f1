/*
 * Supplies every pin pair known to the board's pin-pairs manager as objects to check. GetObjects
 * reads the count once, fetches pairs by index 0..count-1 in order and wraps the work in debug
 * start and stop log entries. The constructor rejects a null board or logger.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using RT_LoggerInterfaces;
using RT_PCB;
using PCBInterfaces;

namespace Melnotro.HealthChecker.DataSources
{
   [ExcludeFromCodeCoverage]
   public class HealthCheckPinPairsSource : IHealthCheckDataSource
   {
      private readonly IPCB_Board2 board;
      private readonly ILogger logger;

      public HealthCheckPinPairsSource(IPCB_Board2 argBoard, ILogger argLogger)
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

      public HealthCheckData GetData()
      {
         return new HealthCheckData(GetObjects());
      }

      private IList<IAgileObject> GetObjects()
      {
         string logCategory = ClassNameGetter.Get(this) + "." + MethodInfo.GetCurrentMethod().Name;

         logger.LogStartProcess(logCategory, "", TLogLevel.TLOG_DEBUG);

         var result = new List<IAgileObject>();

         var manager = board.GetState_PinPairsManager();

         // A count of zero gives an empty list.
         int count = manager.GetState_PinPairsCount();

         for (int i = 0; i < count; i++)
         {
            // Each pair is cast with 'as' to IPCB_Primitive and then to IAgileObject. A failed
            // cast adds null instead of skipping the pair, so the list length always equals the
            // count.
            var pinPair = manager.GetState_PinPairs(i) as IPCB_Primitive;

            result.Add(pinPair as IAgileObject);
         }

         logger.LogStopProcess(logCategory, "", TLogLevel.TLOG_DEBUG);

         return result;
      }
   }
}
