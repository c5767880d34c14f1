/*
 * Extends a processed result section for vias, which span two layers. The bottom layer is stored
 * as the base layer name and the top layer in its own property; geometry and results are handled
 * by the base class.
 */
using System.Collections.Generic;
using System.Windows;
using ClipperLib;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    internal class ProcessedResultSectionVia : ProcessedResultSection
    {
        public string LayerNameTop { get; }

        /// <summary>
        /// Alias of the base layer name, which both constructors fill with the bottom layer.
        /// </summary>
        public string LayerNameBottom => LayerName;

        public ProcessedResultSectionVia(
            IResultSectionKey resultSectionKey,
            IEnumerable<IPoint> points,
            double widthMeters,
            string layerNameBottom,
            string layerNameTop,
            int boardXOrigin,
            int boardYOrigin,
            IImpedanceResultInternal impedanceResult,
            IDelayResultInternal delayResult) :
            base(resultSectionKey, points, widthMeters, layerNameBottom, boardXOrigin, boardYOrigin, impedanceResult, delayResult)
        {
            LayerNameTop = layerNameTop;
        }

        /// <summary>
        /// Clone path: takes geometry already in internal units and forwards it unchanged to the
        /// base clone constructor.
        /// </summary>
        protected ProcessedResultSectionVia(
            IResultSectionKey resultSectionKey,
            IImpedanceResultInternal impedanceResult,
            IDelayResultInternal delayResult,
            IEnumerable<IntPoint> pointsInt,
            IEnumerable<Vector> pointsFloating,
            IEnumerable<double> accumulatedLength,
            double width,
            string layerNameBottom,
            string layerNameTop) :
            base(resultSectionKey, impedanceResult, delayResult, pointsInt, pointsFloating, accumulatedLength, width, layerNameBottom)
        {
            LayerNameTop = layerNameTop;
        }

        public override ProcessedResultSection GetCopyWithAdditionalDelay(double additionalDelay)
        {
            // Overrides the base copy so the result stays a via and keeps its top layer; the base
            // version would build a plain section and drop LayerNameTop. The same concrete
            // DelayResult cast applies.
            var copy = new ProcessedResultSectionVia(
                ResultSectionKey,
                ImpedanceResult,
                new DelayResult((DelayResult)DelayResult, additionalDelay),
                PointsInt,
                PointsFloating,
                AccumulatedLength,
                Width,
                LayerName,
                LayerNameTop);

            return copy;
        }
    }
}
