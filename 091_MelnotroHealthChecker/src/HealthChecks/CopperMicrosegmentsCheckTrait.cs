/*
 * Describes the copper microsegment check: Create returns a new CopperMicrosegmentsCheck, and the
 * description is the copper category string. Records are turned into representations by the
 * microsegment converter, which takes only the record and the board, with no message or category
 * label.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_ProductFeatureInterfaces;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class CopperMicrosegmentsCheckTrait : HealthCheckTraitMicrosegments
    {
        public CopperMicrosegmentsCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard) : base(
            argProductFeatures, argBoard) { }

        public override IHealthCheck Create()
        {
            return new CopperMicrosegmentsCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.MicroSegmentsCopperCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(
            IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            return new HealthCheckMicrosegmentsRecordConverter(argHealthCheckRecord, Board);
        }
    }
}
