using SIAnalyzer.DataModel.Spatial;
using System.Windows;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    /// <summary>
    /// An <see cref="ISegmentSpatial"/> for a result section in the simulation results
    /// </summary>
    internal class ResultSegmentSpatial : PolylineSegmentSpatialBase
    {
        public ProcessedResultSection ProcessedResultSection { get;  }

        /// <summary>
        /// Is this segment a point or does it have some length?
        /// </summary>
        public bool IsPoint => StartPt == EndPt;

        public ResultSegmentSpatial(ProcessedResultSection processedResultSection, int startPtIndex, Vector startPt, Vector endPt) : 
            base(startPtIndex, startPt, endPt)
        {
            ProcessedResultSection = processedResultSection;
        }
    }
}
