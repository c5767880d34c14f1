/*
 * Describes the graphics microsegment check: Create returns a new GraphicsMicrosegmentsCheck, the
 * description is the mechanical-graphics category string, and records use the same microsegment
 * converter as the copper variant.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_ProductFeatureInterfaces;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class GraphicsMicrosegmentsCheckTrait : HealthCheckTraitMicrosegments
    {
        public GraphicsMicrosegmentsCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard) : base(
            argProductFeatures, argBoard) { }

        public override IHealthCheck Create()
        {
            return new GraphicsMicrosegmentsCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.MicroSegmentsGraphicsMechanicalCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            return new HealthCheckMicrosegmentsRecordConverter(argHealthCheckRecord, Board);
        }

        /// <summary>
        /// Returning true marks this check as one offered only in debug mode.
        /// </summary>
        public override bool IsDebugModeOnly()
        {
            return true;
        }
    }
}
