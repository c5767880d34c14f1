/*
 * Turns one simulated result section into board geometry plus its impedance and delay results. The
 * public constructor shifts the section's metre coordinates into internal integer points offset by
 * the board origin. It also derives floating copies of those points and the running length along
 * them. Copies with extra delay reuse that geometry through the protected constructor and replace
 * only the delay result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ClipperLib;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    internal class ProcessedResultSection
    {
        /// <summary>
        /// Lazy: each point is converted and offset only when enumerated, so the constructor's
        /// ToList runs it once. The board origin is added after the metre conversion, so it must
        /// already be in internal units.
        /// </summary>
        private static IEnumerable<IntPoint> ConvertPointsToInternalCoordinates(IEnumerable<IPoint> polyline, int boardXOrigin, int boardYOrigin)
        {
            foreach (var p in polyline)
            {
                var x = MathHelper.FromMetersToInternalCoords(p.X) + boardXOrigin;
                var y = MathHelper.FromMetersToInternalCoords(p.Y) + boardYOrigin;

                yield return new IntPoint(x, y);
            }
        }

        /// <summary>
        /// Returns, for each vertex, the path length from the first vertex, in the input's units.
        /// For (0,0), (3,4), (3,10) the result is 0, 5, 11; an empty polyline gives an empty list.
        /// </summary>
        private static IReadOnlyList<double> GetPolylineAccumulatedLength(IReadOnlyList<Vector> polyline)
        {
            var result = new List<double>(polyline.Count);
            if (polyline.Any())
            {
                // The first point is at 0
                result.Add(0);

                // Go from the second point and sum
                for (var i = 1; i < polyline.Count; ++i)
                {
                    var distance = result.Last() + (polyline[i] - polyline[i - 1]).Length;

                    result.Add(distance);
                }
            }

            return result;
        }

        public ProcessedResultSection(
            IResultSectionKey resultSectionKey,
            IEnumerable<IPoint> points,
            double widthMeters,
            string layerName,
            int boardXOrigin,
            int boardYOrigin,
            IImpedanceResultInternal impedanceResult,
            IDelayResultInternal delayResult)
        {
            ResultSectionKey = resultSectionKey;
            Width = MathHelper.FromMetersToInternalCoords(widthMeters);
            LayerName = layerName;
            ImpedanceResult = impedanceResult;
            DelayResult = delayResult;
            PointsInt = ConvertPointsToInternalCoordinates(points, boardXOrigin, boardYOrigin).ToList();
            // The floating points come from the already converted integer points, so both lists
            // hold the same rounded coordinates and the accumulated lengths are in internal units.
            PointsFloating = PointsInt.Select(ip => new Vector(ip.X, ip.Y)).ToList();
            AccumulatedLength = GetPolylineAccumulatedLength(PointsFloating);
        }

        // Protected constructor for cloning, used when additional delay is added
        // In this case the only difference in all the properties is the delay
        protected ProcessedResultSection(
            IResultSectionKey resultSectionKey,
            IImpedanceResultInternal impedanceResult,
            IDelayResultInternal delayResult,
            IEnumerable<IntPoint> pointsInt,
            IEnumerable<Vector> pointsFloating,
            IEnumerable<double> accumulatedLength,
            double width,
            string layerName)
        {
            ResultSectionKey = resultSectionKey;
            ImpedanceResult = impedanceResult;
            DelayResult = delayResult;
            // ToList makes fresh lists, so the copy shares no list instance with its source. Width
            // arrives already in internal units and is not converted again.
            PointsInt = pointsInt.ToList();
            PointsFloating = pointsFloating.ToList();
            AccumulatedLength = accumulatedLength.ToList();
            Width = width;
            LayerName = layerName;
        }

        public virtual ProcessedResultSection GetCopyWithAdditionalDelay(
            double additionalDelay)
        {
            // Geometry, layer and impedance carry over; only the delay is rebuilt from the current
            // one plus additionalDelay. The cast requires DelayResult to be the concrete
            // DelayResult type.
            var copy = new ProcessedResultSection(
                ResultSectionKey,
                ImpedanceResult,
                new DelayResult((DelayResult)DelayResult, additionalDelay),
                PointsInt,
                PointsFloating,
                AccumulatedLength,
                Width,
                LayerName);

            return copy;
        }

        public IReadOnlyList<IntPoint> PointsInt { get; }

        public IReadOnlyList<Vector> PointsFloating { get;  }

        public IReadOnlyList<double> AccumulatedLength { get; }

        public IResultSectionKey ResultSectionKey { get; }

        public double Width { get; }

        public string LayerName { get; }

        public IImpedanceResultInternal ImpedanceResult { get; }

        public IDelayResultInternal DelayResult { get; }

        /// <summary>
        /// False when the section has no vertices.
        /// </summary>
        public bool IsValid => PointsInt.Any();
    }
}
