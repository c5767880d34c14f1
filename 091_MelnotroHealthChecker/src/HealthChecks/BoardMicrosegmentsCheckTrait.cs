/*
 * Framework entry for the board-region microsegment check. It creates the check and returns its
 * category description text.
 */
namespace Melnotro.HealthChecker.HealthChecks
{
    using Converters;
    using PCB = RT_PCB;
    using Common;

    public class BoardMicrosegmentsCheckTrait : HealthCheckTraitMicrosegments
    {
        public BoardMicrosegmentsCheckTrait(RT_ProductFeatureInterfaces.IProductFeatures argProductFeatures, PCB.IPCB_Board argBoard)
            : base(argProductFeatures, argBoard)
        {}

        public override IHealthCheck Create() => new BoardMicrosegmentsCheck();

        public override string GetHealthCheckDescription() => Strings.MicroSegmentsBoardCategory;

        /// <summary>
        /// Records are shown through the shared microsegments converter, which also gets the board
        /// so the segments can be placed in context.
        /// </summary>
        public override PCB.IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(PCB.IPCB_HealthCheckRecord argHealthCheckRecord) =>
            new HealthCheckMicrosegmentsRecordConverter(argHealthCheckRecord, Board);
    }
}
