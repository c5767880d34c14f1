/*
 * Describes the zero-area region check: it creates ZeroAreaRegionsCheck, shows records with the
 * primitive converter, and navigates by highlighting the region and zooming to a corner of its
 * bounding rectangle.
 */
using rt_basic;
using RT_PCB;
using RT_ProductFeatureInterfaces;
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class ZeroAreaRegionsCheckTrait : HealthCheckTraitPrimitivePoint
    {
       public ZeroAreaRegionsCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
            : base(argProductFeatures, argBoard)
        {
        }

        public override IHealthCheck Create()
        {
            return new ZeroAreaRegionsCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.ZeroAreaRegionsCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            // Highlighting is off in the converter, because NavigateTo highlights through the base
            // class instead.
            return new HealthCheckBasePrimitiveRecordConverter(argHealthCheckRecord, Board, Strings.ZeroAreaRegionIssueMessage,
                /* display Location */ true, /* highlight primitive */ false, /* zoom into Location */ true);
        }

        public override void NavigateTo(IPCB_HealthCheckRecord argRecord, int argPos)
        {
            // The record must be a primitive record; navigation stops if the board or the region
            // is gone.
            IPCB_HealthCheckPrimitiveRecord healthCheckPrimitiveRecord = argRecord as IPCB_HealthCheckPrimitiveRecord;
            if (!IsBoardAlive() || !RecordToIssuesConverterUtils.IsPrimitiveInBoardAlive(healthCheckPrimitiveRecord.GetPrimitive()))
                return; // board can be already closed!

            base.NavigateTo(argRecord, argPos);

            // Unlike the polygon trait, the zoom target is the bounding rectangle's Location1
            // rather than the primitive's centre, copied into a coordinate point field by field.
            TCoordPoint coord = default(TCoordPoint);
            TLocation location = healthCheckPrimitiveRecord.GetPrimitive().BoundingRectangle().Location1;
            coord.x = location.X;
            coord.y = location.Y;

            // Shifted with the board origin helper and turned into mils, which is what ZoomToPoint
            // expects.
            TCoordPoint melnotroCalculatedCoord = RecordToIssuesConverterUtils.GetCoordWithOriginOffset(coord, Board);
            ZoomToPoint(RecordToIssuesConverterUtils.GetPointInMills(melnotroCalculatedCoord));
        }

        public override bool IsFixable()
        {
            return true;
        }
    }
}
