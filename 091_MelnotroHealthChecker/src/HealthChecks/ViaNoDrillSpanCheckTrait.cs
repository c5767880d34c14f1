/*
 * Describes the via-without-drill-span check: it creates ViaNoDrillSpanCheck and shows records
 * with the base primitive converter. Navigation comes from HealthCheckTraitPrimitive, which
 * highlights the via without zooming, and the trait is not fixable.
 */
using RT_PCB;
using RT_ProductFeatureInterfaces;
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class ViaNoDrillSpanCheckTrait : HealthCheckTraitPrimitive
    {
        public ViaNoDrillSpanCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
            : base(argProductFeatures, argBoard)
        {
        }

        public override IHealthCheck Create()
        {
            return new ViaNoDrillSpanCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.ViaWithoutDrillSpanCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            // Unlike the zero-area traits, this trait turns highlighting on in the converter.
            return new HealthCheckBasePrimitiveRecordConverter(argHealthCheckRecord, Board, Strings.ViaWithoutDrillSpanIssueMessage,
                /* display Location */ true, /* highlight primitive */ true, /* zoom into Location */ true);
        }
    }
}
