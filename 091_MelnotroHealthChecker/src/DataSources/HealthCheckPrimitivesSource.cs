/*
 * Collects all board primitives whose object type is in a given set. The constructor rejects a
 * null board or logger and an empty type set. GetData then walks the board with that filter and
 * logs a start, a count line and a stop at debug level, under a category that lists the types. The
 * board iterator is created and destroyed within each collection, so no iterator outlives a call.
 */
using System;
using System.Collections.Generic;

using RT_PCB;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using RT_LoggerInterfaces;
using PCBInterfaces;

namespace Melnotro.HealthChecker.DataSources
{
   [ExcludeFromCodeCoverage]
   public class HealthCheckPrimitivesSource : IHealthCheckDataSource
   {
      private readonly IPCB_Board2 board;
      private readonly ILogger logger;
      private readonly TObjectSet primTypes;

      public HealthCheckPrimitivesSource(IPCB_Board2 argBoard, ILogger argLogger, TObjectSet argPrimTypes)
      {
         board = argBoard;
         logger = argLogger;
         primTypes = argPrimTypes;

         if (board == null)
         {
            throw new ArgumentNullException(nameof(board));
         }

         if (logger == null)
         {
            throw new ArgumentNullException(nameof(logger));
         }

         if (primTypes.GetValues().Length == 0)
         {
            throw new ArgumentException(nameof(primTypes));
         }
      }

      public HealthCheckData GetData()
      {
         return new HealthCheckData(GetObjects());
      }

      private IList<IAgileObject> GetObjects()
      {
         // The category looks like "<class>.GetObjects(primTypes=A,B)", with the class part coming
         // from ClassNameGetter.
         string logCategory = $"{ClassNameGetter.Get(this)}.{MethodInfo.GetCurrentMethod().Name}({GetLoggerDescription()})";

         logger.LogStartProcess(logCategory, "", TLogLevel.TLOG_DEBUG);

         IList<IAgileObject> result = CollectPrimitivesToCheck(primTypes);

         logger.Debug($"{logCategory}.Count={result.Count}");

         logger.LogStopProcess(logCategory, "", TLogLevel.TLOG_DEBUG);

         return result;
      }

      private string GetLoggerDescription()
      {
         return "primTypes=" + GetPrimTypes();
      }

      private string GetPrimTypes()
      {
         string result = "";

         // Joins the set's values with commas and no trailing separator: values A, B, C give
         // "A,B,C", and a single value gives just "A".
         int length = primTypes.GetValues().GetLength(0);
         for (int i = 0; i < length; i++)
         {
            result += primTypes.GetValues()[i].ToString();

            if (i != length - 1)
            {
               result += ",";
            }
         }

         return result;
      }

      private IList<IAgileObject> CollectPrimitivesToCheck(TObjectSet argPrimTypes)
      {
         var result = new List<IAgileObject>();

         IPCB_BoardIterator iterator = board.BoardIterator_Create();

         try
         {
            iterator.AddFilter_ObjectSet(argPrimTypes);

            // Objects arrive in the order the board iterator yields them, and the loop ends at the
            // first null.
            IPCB_Primitive primitive = iterator.FirstPCBObject();

            while (primitive != null)
            {
               result.Add(primitive as IAgileObject);

               primitive = iterator.NextPCBObject();
            }
         }
         finally
         { 
            // Runs even when iteration throws, so the native iterator is released on every path.
            board.BoardIterator_Destroy(ref iterator);
         }

         return result;
      }
   }
}
