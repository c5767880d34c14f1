/*
 * Live stackup model. It hides the data-level Stacks, ImpedanceProfiles, Branches,
 * TransmissionLines and StackTemplates with live counterparts of the same names, adds a default
 * stack, and offers layer, span and transmission line lookups. Transmission lines sit in a hashed
 * collection keyed by TransmissionLineId, while every other member collection is a list keyed by
 * Guid.
 */
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager
{
    public interface IStackup : IStackupData
    {
        ILayerStack DefaultStack { get; }

        IReadOnlyHashedList<System.Guid, ILayerStack> Stacks { get; }

        IReadOnlyHashedList<System.Guid, IImpedanceProfile> ImpedanceProfiles { get; }

        IReadOnlyHashedList<System.Guid, IBranch> Branches { get; }

        IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLine> TransmissionLines { get; }

        IReadOnlyHashedList<System.Guid, ILayerStack> StackTemplates { get; }

        /// <summary>
        /// Layer stack info is fetched either for one stack Guid or as a collection keyed by stack
        /// Guid.
        /// </summary>
        ILayerStackInfo GetLayerStackInfo(System.Guid stackId);

        IReadOnlyHashedCollection<System.Guid, ILayerStackInfo> GetLayerStackInfos();

        /// <summary>
        /// GetLayer and GetDefaultLayer both take a LayerId rather than a Guid.
        /// </summary>
        ILayer GetLayer(LayerId layerId);

        ILayer GetDefaultLayer(LayerId layerId);

        /// <summary>
        /// skipDisabled has no default on GetDefaultLayers, GetLayersAbove and GetLayersBelow, but
        /// defaults to true on GetLayersOfStack, GetLayerAbove and GetLayerBelow; filter defaults
        /// to null in all of them.
        /// </summary>
        IEnumerable<ILayer> GetDefaultLayers(bool skipDisabled, System.Func<ILayer, bool> filter = null);

        IEnumerable<ILayer> GetLayersOfStack(System.Guid stackId, bool skipDisabled = true, System.Func<ILayer, bool> filter = null);

        IEnumerable<ILayer> GetLayersAbove(LayerId layerId, bool skipDisabled, System.Func<ILayer, bool> filter = null);

        ILayer GetLayerAbove(LayerId layerId, bool skipDisabled = true, System.Func<ILayer, bool> filter = null);

        IEnumerable<ILayer> GetLayersBelow(LayerId layerId, bool skipDisabled, System.Func<ILayer, bool> filter = null);

        ILayer GetLayerBelow(LayerId layerId, bool skipDisabled = true, System.Func<ILayer, bool> filter = null);

        /// <summary>
        /// Span lookups take the typed ids ViaSpanId and DrillSpanId.
        /// </summary>
        IViaSpan GetViaSpan(ViaSpanId viaSpanId);

        IDrillSpan GetDrillSpan(DrillSpanId drillSpanId);

        /// <summary>
        /// Every transmission line lookup here takes a TransmissionLineId, except
        /// GetEnabledTransmissionLines, which takes nothing.
        /// </summary>
        ITransmissionLine GetActualTransmissionLine(TransmissionLineId transmissionLineId);

        ITransmissionLine GetRelatedTransmissionLinePlating(TransmissionLineId transmissionLineId);

        IEnumerable<ITransmissionLine> GetEnabledTransmissionLines();

        TLConfig GetTransmissionLineConfiguration(TransmissionLineId transmissionLineId);

        ITransmissionLine GetSymmetricTransmissionLine(TransmissionLineId transmissionLineId);
    }
}
