/*
 * Answers queries about a stackup and declares no edits. It builds stack info; produces auto and
 * display names for stacks, layers, via spans, drill spans and impedance profiles; and supplies
 * default layer types, materials and layer data. Via and drill span queries list the span types
 * and start and stop layers available for a stack. Transmission-line queries list the reference
 * layers and calculation modes for a given line and return its default data and a coated layer.
 */
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.Services;

public interface IStackupInfoService
{
    ILayerStackInfo CreateLayerStackInfo(IStackup stackup, Guid stackId);

    string GetLayerStackDisplayName(Guid stackId, bool template = false);

    Guid GetDefaultIsolationLayerTypeId();

    Guid GetDefaultIsolationCoreLayerTypeId();

    IEntity GetDefaultLayerMaterial(IStackup stackup, LayerId layerId);

    ILayerData GetDefaultLayerData(IStackup stackup, LayerId layerId);

    /// <summary>
    /// stackId and positionBase are optional and default to null and false, so a call with only a
    /// layer id is valid.
    /// </summary>
    string GetLayerAutoName(LayerId layerId, Guid? stackId = null, bool positionBase = false);

    string GetLayerDisplayName(LayerId layerId);

    string GetSharedLayerName(LayerId layerId, Guid? stackId);

    IEnumerable<ViaSpanType> GetAvailableViaSpanTypesForStack(Guid stackId);

    IEnumerable<ILayer> GetAvailableViaSpanStartStopLayersForStack(Guid stackId);

    /// <summary>
    /// There are two overloads of each span auto name: one takes a span id, the other a stack id
    /// plus span data. autoNameType picks the part of the name to produce and defaults to Full.
    /// </summary>
    string GetViaSpanAutoName(ViaSpanId viaSpanId, LayerSpanAutoNameType autoNameType = LayerSpanAutoNameType.Full);

    string GetViaSpanAutoName(Guid stackId, IViaSpanData viaSpan, LayerSpanAutoNameType autoNameType = LayerSpanAutoNameType.Full);

    string GetViaSpanDisplayName(ViaSpanId viaSpanId);

    IEnumerable<DrillSpanType> GetAvailableDrillSpanTypesForStack(Guid stackId);

    IEnumerable<ILayer> GetAvailableDrillSpanStartStopLayersForStack(Guid stackId);

    string GetDrillSpanAutoName(DrillSpanId drillSpanId, LayerSpanAutoNameType autoNameType = LayerSpanAutoNameType.Full);

    string GetDrillSpanAutoName(Guid stackId, IDrillSpanData drillSpan, LayerSpanAutoNameType autoNameType = LayerSpanAutoNameType.Full);

    string GetDrillSpanDisplayName(DrillSpanId drillSpanId);

    string GetImpedanceProfileAutoName(Guid impedanceProfileId);

    string GetImpedanceProfileDisplayName(Guid impedanceProfileId);

    IEnumerable<ILayer> GetAvailableTopReferenceLayers(TransmissionLineId transmissionLineId);

    IEnumerable<ILayer> GetAvailableBottomReferenceLayers(TransmissionLineId transmissionLineId);

    IEnumerable<TLCalculationMode> GetAvailableCalculationModes(TransmissionLineId transmissionLineId);

    ITransmissionLineData GetDefaultTransmissionLineData(TransmissionLineId transmissionLineId);

    ILayer GetAvailableCoatedLayer(TransmissionLineId transmissionLineId);
}
