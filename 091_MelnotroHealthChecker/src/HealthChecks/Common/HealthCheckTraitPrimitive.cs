/*
 * Handles navigation for records that carry a single board primitive: it resolves the primitive
 * only while the board and the primitive are still alive, and highlights it on the board.
 */
using RT_PCB;
using RT_ProductFeatureInterfaces;
using RT_Workspace;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public abstract class HealthCheckTraitPrimitive : HealthCheckTraitBase
    {
        public HealthCheckTraitPrimitive(IProductFeatures argProductFeatures, IPCB_Board argBoard)
            : base(argProductFeatures, argBoard)
        {
        }

        public override bool IsNavigatable()
        {
            return true;
        }
        public override void NavigateTo(IPCB_HealthCheckRecord argRecord, int argPos)
        {
            var primitive = GetPrimitiveIfAvailable(argRecord);
            if (primitive == null)
                return;

            // The method set is applied empty first, then the primitive is added to the highlight
            // list, and then the set is applied again with panel and selection highlighting.
            Board.SetState_Navigate_HighlightObjectList(default(THighlightMethodSet), true);
            Board.AddObjectToHighlightObjectList(primitive);

            var methods = new THighlightMethodSet(
                THighlightMethod.eHighlightViaPanelsInPrefContext,
                THighlightMethod.eHighlightViaSelection);
            Board.SetState_Navigate_HighlightObjectList(methods, true);
        }

        /// <summary>
        /// Returns null when the board is gone, when the record holds no primitive, or when the
        /// primitive is no longer on a live board; callers stop on null.
        /// </summary>
        protected IPCB_Primitive GetPrimitiveIfAvailable(IPCB_HealthCheckRecord argRecord)
        {
            if (!IsBoardAlive())
                return null;

            IPCB_HealthCheckPrimitiveRecord healthCheckPrimitiveRecord = argRecord as IPCB_HealthCheckPrimitiveRecord;
            if (healthCheckPrimitiveRecord == null)
                return null;

            IPCB_Primitive primitive = healthCheckPrimitiveRecord.GetPrimitive();
            if (!Converters.RecordToIssuesConverterUtils.IsPrimitiveInBoardAlive(primitive))
                return null; // board can be already closed!

            return primitive;
        }
    }
}
