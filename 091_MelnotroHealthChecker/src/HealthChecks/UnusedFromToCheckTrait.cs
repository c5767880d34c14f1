/*
 * Describes the unused from-to check: it creates UnusedFromToCheck, builds its record
 * representation, and navigates by opening the PCB navigator on the from-to's net and pads. It
 * derives straight from HealthCheckTraitBase, so its navigation does no primitive highlighting of
 * its own.
 */
using rt_basic;
using RT_PCB;
using PCBInterfaces;
using RT_ProductFeatureInterfaces;
using Melnotro.HealthChecker.HealthChecks.Common;


namespace Melnotro.HealthChecker.HealthChecks
{
    public class UnusedFromToCheckTrait: HealthCheckTraitBase
    {
        public override IHealthCheck Create()
        {
            return new UnusedFromToCheck();
        }
        public override string GetHealthCheckDescription()
        {
            return Strings.UnusedFromTosCategory;
        }
        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(
            IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            return new Converters.HealthCheckFromToRecordConverter(argHealthCheckRecord, Board, Strings.UnusedFromToMessage);
        }
        public override void NavigateTo(IPCB_HealthCheckRecord argRecord, int argPos)
        {
            if (!IsBoardAlive()) return; // e.g. it can be called after board closing

            // The record must be a from-to record, and its primitive is checked against the live
            // board before any of its fields are read.
            IPCB_Primitive primitive = (argRecord as IPCB_HealthCheckFromToRecord).GetPrimitive();
            if (!Converters.RecordToIssuesConverterUtils.IsPrimitiveInBoardAlive(primitive))
                return;

            var fromTo = primitive as IPCB_FromTo;

            string fromToNet = fromTo.GetState_NetName();
            string from = fromTo.GetState_FromPad();
            string to = fromTo.GetState_ToPad();
            // The board is passed as IPCB_Board2; if it does not implement that interface, the
            // navigation call returns at once.
            NavigateToFromTo(Board as IPCB_Board2, fromToNet, from, to, highlight: true);
        }
        public override bool IsNavigatable()
        {
            return true;
        }
        public override bool IsFixable()
        {
            return true;
        }
        /// <summary>
        /// Needs no trait instance; a null board, or an empty net, from pad or to pad, makes it do
        /// nothing.
        /// </summary>
        public static void NavigateToFromTo(IPCB_Board2 currentBoard, string fromToNet, string from, string to,
                                                   bool highlight = false)
        {
            if (currentBoard == null || string.IsNullOrEmpty(fromToNet) || string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to)) return;

            IPCBNavigatable navigable;
            if (CanNavigateToPcbNavigator(currentBoard, out navigable) && navigable != null)
                navigable.NavigateToFromTo(fromToNet, from, to, highlight);
        }

        public UnusedFromToCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
            : base(argProductFeatures, argBoard)
        {
        }
    }
}
