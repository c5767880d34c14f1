using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The services a document gets from its stackup technology: the features, importer, validators,
/// info service, editors and transmission line calculator (null where the technology has none).
/// </summary>
public interface IStackupDocumentServicesProvider : IDisposable
{
    event EventHandler DocumentServicesChanged;

    IFeaturesProvider FeaturesProvider { get; }

    void NegotiateFeatureSet(NegotiateFeatureSetEventArgs e);

    void OnFeatureSetChanged();

    IStackupImporter? StackupImporter { get; }

    IValidatorProvider? StackupValidatorProvider { get; }

    IStackupInfoService? StackupInfoService { get; }

    IStackupDocumentEditorInternal DocumentEditor { get; }

    IStackupEditorInternal? StackupEditor { get; }

    ILayerStackEditorInternal? LayerStackEditor { get; }

    ILayerEditorInternal? LayerEditor { get; }

    IViaSpanEditorInternal? ViaSpanEditor { get; }

    IDrillSpanEditorInternal? DrillSpanEditor { get; }

    IImpedanceProfileEditorInternal? ImpedanceProfileEditor { get; }

    ITransmissionLineEditorInternal? TransmissionLineEditor { get; }

    ITransmissionLineCalculator? TransmissionLineCalculator { get; }

    IBoardEditorInternal? BoardEditor { get; }

    IStackupIntegrationServicesProvider? IntegrationServicesProvider { get; }
}
