/*
 * Supplies the board's master stack as the single object to check. GetData builds a fresh list on
 * each call and brackets the lookup with debug start and stop log entries. Their category joins
 * the ClassNameGetter result and the current method name.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using RT_LoggerInterfaces;
using PCBInterfaces;

namespace Melnotro.HealthChecker.DataSources
{
   [ExcludeFromCodeCoverage]
   public class HealthCheckLSMSource : IHealthCheckDataSource
   {
      private readonly IPCB_Board2 board;
      private readonly ILogger logger;

      public HealthCheckLSMSource(IPCB_Board2 argBoard, ILogger argLogger)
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

         var stack = board.GetState_MasterStack();

         // The 'as' cast stores null when the stack is not an IAgileObject, so the list still has
         // exactly one entry.
         result.Add(stack as IAgileObject);

         logger.LogStopProcess(logCategory, "", TLogLevel.TLOG_DEBUG);

         return result;
      }
   }
}
