/*
 * Shelved-polygon record that only narrows the primitive to IPCB_Polygon2; its fixing comes from
 * the common-fixer base.
 */
namespace Melnotro.HealthChecker.Records
{
    using HealthChecks.Common;

    internal class HealthCheckShelvedPolygonRecord : HealthCheckPrimitiveRecordWithCommonFixerBase
    {
        public HealthCheckShelvedPolygonRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, 
            PCBInterfaces.IPCB_Polygon2 argPolygon, CommonFixer argCommonFixer)
            : base(argCheckId, argViolationsCount, argPolygon, argCommonFixer)
        {}
    }
}
