/*
 * Builds the shared health check context for a given board.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using PCBInterfaces;

namespace Melnotro.HealthChecker
{
    public interface IDynamicContextGetter
    {
        IHealthCheckCommonContext Get(IPCB_Board2 board);
    }
}
