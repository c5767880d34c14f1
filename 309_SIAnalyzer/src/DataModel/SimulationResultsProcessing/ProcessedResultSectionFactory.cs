/*
 * Builds a processed result section for one result section key, pulling its vertices, width and
 * layer names from the simulation result and its impedance and delay results from the two lookups.
 */
using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    internal class ProcessedResultSectionFactory
    {
        public ProcessedResultSection Create(
            IResultSectionKey resultSection,
            ISimulationResult simulationResult,
            int boardXOrigin, int boardYOrigin,
            IReadOnlyDictionary<IResultSectionKey, IImpedanceResultInternal> impedanceResultLookup,
            IReadOnlyDictionary<IResultSectionKey, IDelayResultInternal> delayResultLookup)
        {
            // Via sections become the via subclass, which keeps the bottom layer as the base layer
            // name and also the top layer; every other section kind gets a single layer name.
            if (resultSection.IsVia())
            {
                return new ProcessedResultSectionVia(
                    resultSection,
                    simulationResult.GetSectionVertices(resultSection), 
                    simulationResult.GetSectionWidth(resultSection), 
                    simulationResult.GetViaSectionBottomLayerName(resultSection),
                    simulationResult.GetViaSectionTopLayerName(resultSection),
                    boardXOrigin, boardYOrigin,
                    impedanceResultLookup[resultSection], delayResultLookup[resultSection]);
            }
            
            // Both lookups are indexed directly, so each must hold an entry for the key; there is
            // no fallback when one is absent.
            return new ProcessedResultSection(
                resultSection,
                simulationResult.GetSectionVertices(resultSection),
                simulationResult.GetSectionWidth(resultSection),
                simulationResult.GetSectionLayerName(resultSection),
                boardXOrigin,
                boardYOrigin,
                impedanceResultLookup[resultSection], delayResultLookup[resultSection]);
        } 
    }
}
