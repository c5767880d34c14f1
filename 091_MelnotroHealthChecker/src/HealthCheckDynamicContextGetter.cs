/*
 * Builds per-check context objects from the board passed at construction. Only checks that
 * implement IDynamicContextGetter get a context; for every other check Get returns null. A null
 * board is rejected with ArgumentNullException.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using System;

namespace Melnotro.HealthChecker
{
    public class HealthCheckDynamicContextGetter : IHealthCheckDynamicContextGetter
    {
        private readonly PCBInterfaces.IPCB_Board2 board;

        public HealthCheckDynamicContextGetter(PCBInterfaces.IPCB_Board2 argBoard)
        {
            board = argBoard;
            if (board == null)
            {
                throw new ArgumentNullException(nameof(board));
            }
        }

        public IHealthCheckCommonContext Get(IHealthCheck argHealthCheck)
        {
            if (!(argHealthCheck is IDynamicContextGetter))
            {
                return null;
            }
            return (argHealthCheck as IDynamicContextGetter).Get(board);
        }
    }
}
