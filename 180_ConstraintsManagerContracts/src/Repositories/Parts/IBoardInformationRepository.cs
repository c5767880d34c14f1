/*
 * Queries for board data used by the constraint model: signal layers, predefined layers, the
 * default layer sub-scope, layer stackups, impedance profiles with their count, pad/via templates
 * and a board identifier, plus one invalidation call for board changes. Every member carries
 * [IgnoreTrackModification].
 */
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Repositories.Attributes;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IBoardInformationRepository
{
    [IgnoreTrackModification]
    IReadOnlyList<ILayerData> GetSignalLayers();

    [IgnoreTrackModification]
    ILayerData GetDefaultLayerSubScope();

    [IgnoreTrackModification]
    IReadOnlyList<ILayerData> GetPredefinedLayers();

    [IgnoreTrackModification]
    ILayerData GetPredefinedLayer(LayerType layerType);

    [IgnoreTrackModification]
    IReadOnlyList<ILayerStackData> GetLayerStakups();

    /// <summary>
    /// The type parameter is nullable and defaults to null, so callers may omit it entirely.
    /// </summary>
    [IgnoreTrackModification]
    IReadOnlyList<IImpedanceProfileData> GetImpedances(ImpedanceProfileType? type = null);

    [IgnoreTrackModification]
    int GetImpedanceCount();

    [IgnoreTrackModification]
    IReadOnlyList<IPadViaTemplateData> GetPadViaTemplates();

    [IgnoreTrackModification]
    void InvalidateAfterBoardChange();

    [IgnoreTrackModification]
    string GetBoardId();
}
