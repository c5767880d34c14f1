/*
 * Supplies the board itself as the only object to check. GetData wraps it in a new one-element
 * list on each call, after the constructor has rejected a null board.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;
using PCBInterfaces;

namespace Melnotro.HealthChecker.DataSources
{
   [ExcludeFromCodeCoverage]
   public class HealthCheckBoardSource : IHealthCheckDataSource
   {
      private readonly IPCB_Board2 board;

      public HealthCheckBoardSource(IPCB_Board2 argBoard)
      {
         board = argBoard;

         if (board == null)
         {
            throw new ArgumentNullException(nameof(board));
         }
      }

      public HealthCheckData GetData()
      {
         return new HealthCheckData(new List<IAgileObject>{board as IAgileObject});
      }
   }
}
