/*
 * Handles navigation for micro-segment records: after the base class highlights the primitive, it
 * zooms to the first point of the segment chosen by argPos. Traits of this kind report themselves
 * fixable.
 */
using rt_basic;
using RT_PCB;
using RT_ProductFeatureInterfaces;
using Melnotro.HealthChecker.Converters;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public abstract class HealthCheckTraitMicrosegments : HealthCheckTraitPrimitivePoint
    {
        public HealthCheckTraitMicrosegments(IProductFeatures argProductFeatures, IPCB_Board argBoard)
            : base(argProductFeatures, argBoard)
        {
        }

        public override void NavigateTo(IPCB_HealthCheckRecord argRecord, int argPos)
        {
            IPCB_HealthCheckMicrosegmentsRecord record = argRecord as IPCB_HealthCheckMicrosegmentsRecord;
            if (!IsBoardAlive() || !RecordToIssuesConverterUtils.IsPrimitiveInBoardAlive(record.GetPrimitive()))
                return; // board can be already closed!

            base.NavigateTo(argRecord, argPos);

            // The point is shifted by the board through GetCoordWithOriginOffset and converted by
            // GetPointInMills, because ZoomToPoint writes its values with a mil unit.
            TCoordPoint melnotroCalculatedCoord = RecordToIssuesConverterUtils.GetCoordWithOriginOffset(record.GetSegment(argPos).FirstPoint, Board);
            ZoomToPoint(RecordToIssuesConverterUtils.GetPointInMills(melnotroCalculatedCoord));
        }

        public override bool IsFixable()
        {
            return true;
        }
    }
}
