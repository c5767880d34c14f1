/*
 * Runs one via span correction. It builds a context from the data model and lets exactly one
 * abstract strategy, chosen by the preference, adjust it. It then writes the resulting type and
 * start and stop layers back to the model, runs the symmetry step, and writes that result too.
 * Subclasses change only the context; the model is updated here alone.
 */
using System;

using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    public abstract class ViaSpanCorrectorBase : StackupEntityCorrectorBase, IViaSpanCorrector
    {
        public ViaSpanCorrectorBase(IStackupDocumentInternal document)
            : base(document)
        { }

        protected abstract void CorrectViaSpan(ViaSpanCorrectorContext context);
        protected abstract void CorrectViaSpanToKeepType(ViaSpanCorrectorContext context);
        protected abstract void CorrectViaSpanToKeepLayers(ViaSpanCorrectorContext context);
        protected abstract void CorrectViaSpanToKeepStartLayer(ViaSpanCorrectorContext context);
        protected abstract void CorrectViaSpanToKeepStopLayer(ViaSpanCorrectorContext context);
        /// <summary>
        /// Called for every preference, after the chosen strategy, so it sees the corrected type
        /// and layers.
        /// </summary>
        protected abstract void CorrectViaSpanSymmetry(ViaSpanCorrectorContext context);

        public void CorrectViaSpan(StackupDataModel stackupDataModel,
            ViaSpanId viaSpanId,
            ViaSpanCorrectorPreference preference)
        {
            var context = new ViaSpanCorrectorContext(stackupDataModel, viaSpanId);

            switch (preference)
            {
                case ViaSpanCorrectorPreference.NoPreference:
                    CorrectViaSpan(context);
                    break;
                case ViaSpanCorrectorPreference.KeepType:
                    CorrectViaSpanToKeepType(context);
                    break;
                case ViaSpanCorrectorPreference.KeepLayers:
                    CorrectViaSpanToKeepLayers(context);
                    break;
                case ViaSpanCorrectorPreference.KeepStartLayer:
                    CorrectViaSpanToKeepStartLayer(context);
                    break;
                case ViaSpanCorrectorPreference.KeepStopLayer:
                    CorrectViaSpanToKeepStopLayer(context);
                    break;
                default:
                    // Any other value throws before the model is touched, so no partial update
                    // happens.
                    throw new Exception($"Unknown via span correction preference: {preference}");
            }
            // The context values are written even when the strategy left them unchanged.
            stackupDataModel.UpdateViaSpanType(viaSpanId, context.Type);
            stackupDataModel.UpdateViaSpanStartLayerId(viaSpanId, context.StartLayerId);
            stackupDataModel.UpdateViaSpanStopLayerId(viaSpanId, context.StopLayerId);
            stackupDataModel.UpdateViaSpanType(viaSpanId, context.Type);

            // after correcting type and start/stop layers via correctors, correct symmetry
            CorrectViaSpanSymmetry(context);
            stackupDataModel.UpdateViaSpanIsSymmectric(viaSpanId, context.IsSymmetric);
        }

    }
}
