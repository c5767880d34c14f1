/*
 * Contract for correcting one transmission line's reference layers in the data model. In
 * TransmissionLineCorrectorBase, resetLayerRef overrides whatever preference is passed.
 */
using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    public interface ITransmissionLineCorrector
    {
        void CorrectTransmissionLine(StackupDataModel stackupDataModel, ITransmissionLine transmissionLine,
            TransmissionLineCorrectorPreference preference, bool resetLayerRef);
    }
}
