/*
 * Splits a transmission line's stack into the electric layers above and below its signal layer and
 * puts both lists in a context. The preference picks one of four abstract strategies, which fill
 * in that context. Afterwards this class always writes the chosen reference ids and their signed
 * distances back to the data model. A subclass only decides the references and never writes them
 * itself.
 */
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    /// <summary>
    /// Corrects the reference layers of a transmission line: the electric layers of its stack
    /// above its signal layer are the available top references (nearest last), those below the
    /// bottom ones (nearest first). The corrected references are written to the data model with
    /// their distances in electric layers (negative above, positive below).
    /// </summary>
    public abstract class TransmissionLineCorrectorBase : StackupEntityCorrectorBase, ITransmissionLineCorrector
    {
        public TransmissionLineCorrectorBase(IStackupDocumentInternal document)
            : base(document)
        { }

        /// <summary>
        /// Used when no preference is given. Every strategy must leave TopRefLayerId, BotRefLayerId
        /// and both indexes set in the context, because they are read right after it returns.
        /// </summary>
        protected abstract void CorrectTransmissionLine(TransmissionLineCorrectorContext context);
        protected abstract void CorrectTransmissionLineToKeepTopRef(TransmissionLineCorrectorContext context);
        protected abstract void CorrectTransmissionLineToKeepBotRef(TransmissionLineCorrectorContext context);
        protected abstract void CorrectTransmissionLineToResetLayerRef(TransmissionLineCorrectorContext context);

        public void CorrectTransmissionLine(StackupDataModel stackupDataModel, ITransmissionLine transmissionLine,
            TransmissionLineCorrectorPreference preference, bool resetLayerRef)
        {
            var id = transmissionLine.Id;
            // A stack with no layer info gives an empty list, so both candidate lists come out
            // empty.
            var electricLayers = stackupDataModel.Stackup.GetLayerStackInfo(id.StackId)?.ElectricLayers ?? new List<ILayer>();
            // The index is negative when the signal layer is not among the electric layers; then
            // neither side offers a candidate.
            int signalIndex = electricLayers.FirstIndexWhere(l => l.Id == id.LayerId);
            var topRefLayers = signalIndex < 0 ? new List<ILayer>() : electricLayers.Take(signalIndex).ToList();
            var botRefLayers = signalIndex < 0 ? new List<ILayer>() : electricLayers.Skip(signalIndex + 1).ToList();

            var context = new TransmissionLineCorrectorContext(stackupDataModel, topRefLayers, botRefLayers, id);
            // A reset request wins over any preference.
            switch (resetLayerRef ? TransmissionLineCorrectorPreference.ResetLayerRef : preference)
            {
                case TransmissionLineCorrectorPreference.NoPreference:
                    CorrectTransmissionLine(context);
                    break;
                case TransmissionLineCorrectorPreference.KeepTopRef:
                    CorrectTransmissionLineToKeepTopRef(context);
                    break;
                case TransmissionLineCorrectorPreference.KeepBottomRef:
                    CorrectTransmissionLineToKeepBotRef(context);
                    break;
                case TransmissionLineCorrectorPreference.ResetLayerRef:
                    CorrectTransmissionLineToResetLayerRef(context);
                    break;
                default:
                    // Reached only for values outside the four named cases, because a reset is
                    // always mapped to a named case first.
                    throw new Exception($"Unknown transmission line correction preference: {preference}");
            }

            // All three values are written even if a strategy left them unchanged.
            stackupDataModel.UpdateTransmissionLineTopRefLayerId(id, context.TopRefLayerId);
            stackupDataModel.UpdateTransmissionLineBottomRefLayerId(id, context.BotRefLayerId);
            // For example, with four top candidates, TopRefLayerIndex 3 (the layer just above)
            // gives 3 - 4 = -1. BotRefLayerIndex 0 (the layer just below) gives 0 + 1 = 1.
            stackupDataModel.UpdateTransmissionLineRefMetrics(id,
                context.TopRefLayerIndex - topRefLayers.Count,
                context.BotRefLayerIndex + 1);
        }
    }
}
