/*
 * Runs the correction of one drill span. A context is built for the span, and the abstract step
 * chosen by the preference sets its type and its start and stop layers. Those three values are
 * written to the data model, then the symmetry step runs and its result is written as well.
 * Derived classes supply every step; this base fixes their order and the writes.
 */
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    /// <summary>
    /// Corrects a drill span in the way its preference asks (as <see cref="ViaSpanCorrectorBase"/>
    /// does a via span), then its symmetry, and writes the result to the data model.
    /// </summary>
    public abstract class DrillSpanCorrectorBase : StackupEntityCorrectorBase, IDrillSpanCorrector
    {
        public DrillSpanCorrectorBase(IStackupDocumentInternal document)
            : base(document)
        { }

        protected abstract void CorrectDrillSpan(DrillSpanCorrectorContext context);
        protected abstract void CorrectDrillSpanToKeepType(DrillSpanCorrectorContext context);
        protected abstract void CorrectDrillSpanToKeepLayers(DrillSpanCorrectorContext context);
        protected abstract void CorrectDrillSpanToKeepStartLayer(DrillSpanCorrectorContext context);
        protected abstract void CorrectDrillSpanToKeepStopLayer(DrillSpanCorrectorContext context);
        protected abstract void CorrectDrillSpanSymmetry(DrillSpanCorrectorContext context);

        public void CorrectDrillSpan(StackupDataModel stackupDataModel, DrillSpanId drillSpanId, DrillSpanCorrectorPreference preference)
        {
            // Carries the span's type, start and stop layer ids and symmetry between the chosen
            // step, the symmetry step and the model updates.
            var context = new DrillSpanCorrectorContext(stackupDataModel, drillSpanId);

            switch (preference)
            {
                case DrillSpanCorrectorPreference.NoPreference:
                    CorrectDrillSpan(context);
                    break;
                case DrillSpanCorrectorPreference.KeepType:
                    CorrectDrillSpanToKeepType(context);
                    break;
                case DrillSpanCorrectorPreference.KeepLayers:
                    CorrectDrillSpanToKeepLayers(context);
                    break;
                case DrillSpanCorrectorPreference.KeepStartLayer:
                    CorrectDrillSpanToKeepStartLayer(context);
                    break;
                case DrillSpanCorrectorPreference.KeepStopLayer:
                    CorrectDrillSpanToKeepStopLayer(context);
                    break;
                default:
                    // An unknown preference throws before anything is written, so the span is left
                    // unchanged.
                    throw new Exception($"Unknown drill span correction preference: {preference}");
            }
            // All three values are written whether or not the chosen step changed them.
            stackupDataModel.UpdateDrillSpanType(drillSpanId, context.Type);
            stackupDataModel.UpdateDrillSpanStartLayerId(drillSpanId, context.StartLayerId);
            stackupDataModel.UpdateDrillSpanStopLayerId(drillSpanId, context.StopLayerId);

            // Runs after the type and layers are in the model, so the symmetry step works on the
            // corrected span.
            CorrectDrillSpanSymmetry(context);
            stackupDataModel.UpdateDrillSpanIsSymmetric(drillSpanId, context.IsSymmetric);
        }
    }
}
