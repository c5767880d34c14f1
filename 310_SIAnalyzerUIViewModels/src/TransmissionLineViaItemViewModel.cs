/*
 * Adds via-specific values to the transmission line row by casting the shared model to a via
 * element on every read, so the model passed in must implement that interface.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;

namespace SIAnalyzer.UI.ViewModels
{
    public class TransmissionLineViaItemViewModel : TransmissionLineItemViewModel
    {
        public int HighLayerOrderIndex => ((ITransmissionLineViaElement)Model).LayerHighIndex;

        public string ViaTypeString => ((ITransmissionLineViaElement)Model).ViaTypeString;

        public TransmissionLineViaItemViewModel(ITransmissionLineElement model, INetConstraintsWrapperDataModel parentModel, ISIARepository repository) : base(model, parentModel, repository)
        {
        }
    }
}
