/*
 * Handles navigation for pin-pair records: once the record's primitive is confirmed alive, it
 * opens the PCB navigator on the xSignal named by the record's description, with highlighting.
 */
using RT_ProductFeatureInterfaces;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public abstract class HealthCheckTraitPinPair : HealthCheckTraitPrimitive
    {
        /// <summary>
        /// Passed as the class name so the emptiness guard lets the call through; it is replaced by
        /// an empty string before it reaches the navigator.
        /// </summary>
        private const string UndefinedValue = "N/A";

        public HealthCheckTraitPinPair(IProductFeatures argProductFeatures, IPCB_Board argBoard)
            :base(argProductFeatures, argBoard)
        {
        }
        public override void NavigateTo(IPCB_HealthCheckRecord argRecord, int argPos)
        {
            var primitive = GetPrimitiveIfAvailable(argRecord);
            if (primitive == null)
                return;

            var record = argRecord as IPCB_HealthCheckPinPairRecord;
            NavigateToxSignal(Board as IPCB_Board2, UndefinedValue, record.GetDescription(), highlight: true);
        }

        private static void NavigateToxSignal(IPCB_Board2 currentBoard, string xsignalClassName, string xsignalName, bool highlight = false)
        {
            // A null board or an empty name stops here without opening the navigator.
            if (currentBoard == null || string.IsNullOrEmpty(xsignalClassName) || string.IsNullOrEmpty(xsignalName)) return;

            IPCBNavigatable navigable;
            if (CanNavigateToPcbNavigator(currentBoard, out navigable) && navigable != null)
                navigable.NavigateToxSignal(xsignalClassName == UndefinedValue ? string.Empty : xsignalClassName, xsignalName, highlight);
        }
    }
}
