/*
 * Flags regions that pass RegionCheckUtils.IsUserRegion and whose area is exactly zero, recording
 * each one as a zero-area region record holding the region.
 */
using RT_PCB;
using Melnotro.HealthChecker.Records;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class ZeroAreaRegionsCheck: HealthCheckPrimitiveBase
    {
        public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive)) return null;

            int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
            if (violationsCount <= 0) return null;

            // Same flow as the base Check, but with the zero-area region record type.
            return new HealthCheckZeroAreaRegionRecord(HealthCheckId(), violationsCount, argPrimitive as IPCB_Primitive);
        }

        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckZeroAreaRegions;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.Regions.ZeroArea";
        }

        protected override bool IsTypeForCheck(IAgileObject argPrimitive)
        {
            return argPrimitive is IPCB_Region2;
        }

        protected override int GetViolationsCount(IAgileObject argPrimitive, IHealthCheckCommonContext /*no need here*/ argContext, IHealthCheckUniqueContext argUniqueContext)
        {
            IPCB_Region2 region = argPrimitive as IPCB_Region2;
            // Polygon-related and teardrop regions count as no violation, whatever their area.
            if (!RegionCheckUtils.IsUserRegion(region))
                return 0;
            // A user region with area 0 gives 1, and the same region with any other area gives 0.
            return  region.GetState_Area() == 0 ? 1 : 0;
        }
    }
}
