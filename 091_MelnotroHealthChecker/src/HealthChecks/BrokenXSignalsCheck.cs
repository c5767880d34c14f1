/*
 * Flags each broken pin pair. Check first filters to IPCB_PinPair, counts one violation when the
 * pin pair reports itself broken, and wraps that count in a pin-pair record. Any other primitive,
 * or an intact pin pair, yields null, so callers get a record only for a problem.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using Melnotro.HealthChecker.Records;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class BrokenXSignalsCheck : HealthCheckBase
    {
        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckBrokenXSignals;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.xSignalsBroken";
        }

        public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive))
                return null;
            
            int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
            if (violationsCount <= 0)
                return null;
            
            { return new HealthCheckPinPairRecord(HealthCheckId(), violationsCount, argPrimitive as IPCB_PinPair, null); }
        }

        protected override bool IsTypeForCheck(IAgileObject argPrimitive)
        {
            return argPrimitive is IPCB_PinPair;
        }

        protected override int GetViolationsCount(IAgileObject argPrimitive, IHealthCheckCommonContext argContext, IHealthCheckUniqueContext argUniqueContext)
        {
            // Callers reach this only after IsTypeForCheck, so the cast is taken to succeed; the
            // count is therefore 0 or 1.
            if ((argPrimitive as IPCB_PinPair).GetState_IsBroken())
                return 1;
            return 0;
        }
    }
}
