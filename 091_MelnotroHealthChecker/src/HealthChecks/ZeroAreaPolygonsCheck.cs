/*
 * Flags polygons whose computed area is exactly zero, and records each one as a zero-area polygon
 * record holding the polygon.
 */
using rt_basic;
using RT_PCB;
using Melnotro.HealthChecker.Records;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class ZeroAreaPolygonsCheck: HealthCheckPrimitiveBase
    {
        /// <summary>
        /// Same flow as the base Check, but with the zero-area polygon record type.
        /// </summary>
        public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive)) return null;

            int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
            if (violationsCount <= 0) return null;

            return new HealthCheckZeroAreaPolygonRecord(HealthCheckId(), violationsCount, argPrimitive as IPCB_Primitive);
        }

        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckZeroAreaPolygons;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.Polygons.ZeroArea";
        }

        protected override bool IsTypeForCheck(IAgileObject argPrimitive)
        {
            return argPrimitive is IPCB_Polygon;
        }

        protected override int GetViolationsCount(IAgileObject argPrimitive, IHealthCheckCommonContext /*no need here*/ argContext, IHealthCheckUniqueContext argUniqueContext)
        {
            // The polygon is read through IPCB_AreaCalculation, so a polygon without that
            // interface would make the cast null and the call throw; any non-zero area counts as
            // no violation.
            return (argPrimitive as IPCB_AreaCalculation).GetState_Area() == 0 ? 1 : 0;
        }
    }
}
