/*
 * Describes the zero-area polygon check: it creates ZeroAreaPolygonsCheck, shows records with the
 * primitive converter, and navigates by highlighting the polygon and zooming to its centre.
 */
using rt_basic;
using RT_PCB;
using RT_ProductFeatureInterfaces;
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class ZeroAreaPolygonsCheckTrait : HealthCheckTraitPrimitivePoint
    {
       public ZeroAreaPolygonsCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
            : base(argProductFeatures, argBoard)
        {
        }

        public override IHealthCheck Create()
        {
            return new ZeroAreaPolygonsCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.ZeroAreaPolygonsCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            // Highlighting is off in the converter, because NavigateTo below does its own through
            // the base class.
            return new HealthCheckBasePrimitiveRecordConverter(argHealthCheckRecord, Board, Strings.ZeroAreaPolygonIssueMessage,
                /* display Location */ true, /* highlight primitive */ false, /* zoom into Location */ true);
        }

        public override void NavigateTo(IPCB_HealthCheckRecord argRecord, int argPos)
        {
            // The record must be a primitive record, since GetPrimitive is called on the cast
            // result; the liveness check comes before any board work.
            IPCB_HealthCheckPrimitiveRecord healthCheckPrimitiveRecord = argRecord as IPCB_HealthCheckPrimitiveRecord;
            if (!IsBoardAlive() || !RecordToIssuesConverterUtils.IsPrimitiveInBoardAlive(healthCheckPrimitiveRecord.GetPrimitive()))
                return; // board can be already closed!

            // Highlights the polygon first; the zoom that follows centres the view on it.
            base.NavigateTo(argRecord, argPos);

            // Takes the centre of the primitive, shifts it with the board origin helper, and
            // converts it to mils for ZoomToPoint.
            TCoordPoint coord = RecordToIssuesConverterUtils.GetCenterCoordFromPrimitive(healthCheckPrimitiveRecord.GetPrimitive());
            TCoordPoint melnotroCalculatedCoord = RecordToIssuesConverterUtils.GetCoordWithOriginOffset(coord, Board);
            ZoomToPoint(RecordToIssuesConverterUtils.GetPointInMills(melnotroCalculatedCoord));
        }

        public override bool IsFixable()
        {
            return true;
        }
    }
}
