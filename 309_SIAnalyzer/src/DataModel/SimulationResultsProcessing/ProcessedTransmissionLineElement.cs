/*
 * Immutable transmission line element that ties a net element's identity and layer to the result
 * section holding its simulation results.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    internal class ProcessedTransmissionLineElement : ITransmissionLineElement
    {
        /// <summary>
        /// Json.NET uses this constructor on deserialization, matching its parameters to the
        /// serialized property names.
        /// </summary>
        [JsonConstructor]
        public ProcessedTransmissionLineElement(
            string netId, string name,
            NetItemType itemType, 
            string layerName, int layerIndex,
            IResultSectionKey resultSectionKey)
        {
            ItemType = itemType;
            ResultSectionKey = resultSectionKey;
            LayerName = layerName;
            LayerIndex = layerIndex;
            Name = name;
            NetId = netId;
        }

        public string NetId { get; }

        public string Name { get; }

        public string LayerName { get; }

        public int LayerIndex { get; }

        public NetItemType ItemType { get; }

        /// <summary>
        /// Constant true and excluded from serialized JSON, so it is never read back on
        /// deserialization.
        /// </summary>
        [JsonIgnore]
        public bool HasResults => true;

        public IResultSectionKey ResultSectionKey { get; }
    }
}
