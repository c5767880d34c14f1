/*
 * Converts unprocessed transmission line elements into processed ones for a given net, choosing
 * the via variant from the result section key. Single vias get their sub-section keys from the
 * simulation result; stacked vias merge the sub-section keys of every section they span.
 */
using System.Collections.Generic;
using System.Linq;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.DataModel.Objects;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    internal class ProcessedTransmissionLineElementFactory
    {
        public ProcessedTransmissionLineElement Create(
            string netId,
            TransmissionLineElement notProcessedElement, IResultSectionKey resultSectionKey, ISimulationResult simResult)
        {
            // The via decision uses the key, not the element, so a via key requires the element to
            // be a TransmissionLineViaElement or the casts below throw.
            if (resultSectionKey.IsVia())
            {
                return new ProcessedTransmissionLineViaElement(
                    netId,
                    notProcessedElement.Name, notProcessedElement.ItemType,
                    notProcessedElement.LayerName, notProcessedElement.LayerIndex,
                    ((TransmissionLineViaElement)notProcessedElement).LayerHighName,
                    ((TransmissionLineViaElement)notProcessedElement).LayerHighIndex,
                    ((TransmissionLineViaElement)notProcessedElement).ViaTypeString,
                    resultSectionKey, simResult.GetViaSubSectionKeys(resultSectionKey));
            }

            return new ProcessedTransmissionLineElement(
                netId,
                notProcessedElement.Name, notProcessedElement.ItemType,
                notProcessedElement.LayerName, notProcessedElement.LayerIndex,
                resultSectionKey);
        }

        /// <summary>
        /// The first key becomes the element's main result section key, so the list must hold at
        /// least one key. Sub-section keys are concatenated in key order, and the list itself is
        /// kept by the element as its stacked sections.
        /// </summary>
        public ProcessedTransmissionLineElement CreateStackedVia(
            string netId,
            TransmissionLineElement notProcessedElement, List<IResultSectionKey> resultSectionKeys,
            ISimulationResult simResult)
        {
            return new ProcessedTransmissionLineStackedViaElement(
                netId,
                notProcessedElement.Name, notProcessedElement.ItemType,
                notProcessedElement.LayerName, notProcessedElement.LayerIndex,
                ((TransmissionLineViaElement)notProcessedElement).LayerHighName,
                ((TransmissionLineViaElement)notProcessedElement).LayerHighIndex,
                ((TransmissionLineViaElement)notProcessedElement).ViaTypeString,
                resultSectionKeys[0],
                resultSectionKeys.SelectMany(simResult.GetViaSubSectionKeys),
                resultSectionKeys);
        }
    }
}
