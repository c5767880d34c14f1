/*
 * Processed elements for vias: a single via carries its high layer, via type and the keys of its
 * sub-sections. A stacked via adds the ordered list of result sections it spans. Both build on the
 * plain processed element, which keeps the first layer and the main section key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    internal class ProcessedTransmissionLineViaElement : ProcessedTransmissionLineElement, ITransmissionLineViaElement
    {
        private readonly List<IResultSectionKey> subSectionKeys;

        [JsonConstructor]
        public ProcessedTransmissionLineViaElement(
            string netId, string name,
            NetItemType itemType, 
            string layerName, int layerIndex,
            string layerHighName, int layerHighIndex,
            string viaTypeString,
            IResultSectionKey resultSectionKey,
            IEnumerable<IResultSectionKey> subSectionKeys) : base(netId, name, itemType, layerName, layerIndex, resultSectionKey)
        {
            // Copying into a list enumerates the incoming sequence once, so a lazy source such as
            // a SelectMany is evaluated here and later changes to a source list are not seen.
            this.subSectionKeys = new List<IResultSectionKey>(subSectionKeys);
            LayerHighName = layerHighName;
            LayerHighIndex = layerHighIndex;
            ViaTypeString = viaTypeString;
        }

        public string LayerHighName { get; }

        public int LayerHighIndex { get; }

        /// <summary>
        /// Exposed as a plain sequence over the internal list, without a copy.
        /// </summary>
        public IEnumerable<IResultSectionKey> SubSectionKeys => subSectionKeys;

        public string ViaTypeString { get;}
    }

    internal class ProcessedTransmissionLineStackedViaElement : ProcessedTransmissionLineViaElement
    {
        private readonly List<IResultSectionKey> stackedViaSections;

        public IReadOnlyList<IResultSectionKey> StackedViaSections => stackedViaSections;

        public ProcessedTransmissionLineStackedViaElement(
            string netId, string name,
            NetItemType itemType,
            string layerName, int layerIndex,
            string layerHighName, int layerHighIndex,
            string viaTypeString,
            IResultSectionKey resultSectionKey,
            IEnumerable<IResultSectionKey> subSectionKeys,
            List<IResultSectionKey> stackedViaSections) : 
            base(netId, name, itemType,
                layerName, layerIndex,
                layerHighName, layerHighIndex, viaTypeString,
                resultSectionKey, subSectionKeys)
        {
            // Stored as given, unlike the sub-section keys, so the element shares the caller's
            // list instance.
            this.stackedViaSections = stackedViaSections;
        }
    }
}
