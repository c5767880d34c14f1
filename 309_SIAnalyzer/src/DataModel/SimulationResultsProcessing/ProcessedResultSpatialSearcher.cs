using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RBush;
using SIAnalyzer.DataModel.Spatial;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
     /// <summary>
    /// Class that being initialized with processed result sections, indexes these sections according to their spatial information
    /// and provides methods to search the section for a closest result given a spatial point
    /// </summary>
    internal class ProcessedResultSpatialSearcher
    {
        private readonly RBush<ResultSegmentSpatial> resultSegmentSpatialRBush = new RBush<ResultSegmentSpatial>();

        public ProcessedResultSpatialSearcher(IEnumerable<ProcessedResultSection> processedResultSections)
        {
            // Insert all item sections to the bush
            foreach (var processedResultSection in processedResultSections)
            {
                // Ignore if pin
                if (processedResultSection.ResultSectionKey.IsPin())
                {
                    // Pins get no segments, so queries never return a pin section.
                    continue;
                }

                // Get a list of the points in floating representation
                var polylineFloating = processedResultSection.PointsInt.Select(ip => new Vector(ip.X, ip.Y)).ToList();
                if (processedResultSection.ResultSectionKey.IsVia())
                {
                    // Duplicate the single via point to create a segment
                    polylineFloating.Add(polylineFloating[0]);
                }

                if (polylineFloating.Count < 2)
                {
                    // Empty sections and single-point sections that are not vias yield no segment
                    // and are left out of the index.
                    continue;
                }
                var allSegmentsSpatials = GetResultSegmentSpatials(processedResultSection, polylineFloating);

                resultSegmentSpatialRBush.BulkLoad(allSegmentsSpatials);
            }
        }

        public bool TryGetDelaySecAtPoint(Vector queryPt, out (double delay, Vector pt, ProcessedResultSection processedResultSection) result, Func<ResultSegmentSpatial, bool> filter)
        {
            var closestSegment = SpatialSearchHelper.SpatialSearchForClosestSegment(resultSegmentSpatialRBush, queryPt, out var ratio, filter);
            if (closestSegment == null)
            {
                result = default;
                return false;
            }
            if (closestSegment.IsPoint)
            {
                // A point segment has no length to interpolate along, so the section's end delay
                // is used.
                result = (closestSegment.ProcessedResultSection.DelayResult.EndDelaySec, closestSegment.StartPt, closestSegment.ProcessedResultSection);
            }
            else
            {
                var accumLengths = closestSegment.ProcessedResultSection.AccumulatedLength;
                var delays = closestSegment.ProcessedResultSection.DelayResult;

                // ratio is the position along the found segment, from 0 at its start to 1 at its
                // end.
                var accumSubLength = (closestSegment.EndPt - closestSegment.StartPt).Length * ratio;
                // Must start at the beginning of the segment and then add the small distance to the ratio point
                var ratioPt = closestSegment.EndPt - closestSegment.StartPt;
                ratioPt.Normalize();
                ratioPt *= accumSubLength;
                ratioPt += closestSegment.StartPt;

                var currentAccumLength = accumLengths[closestSegment.StartPtIndex] + accumSubLength;
                var totalAccumLength = accumLengths[accumLengths.Count - 1];
                // Delay grows linearly with length. For example, with accumulated lengths 0, 5, 11
                // and the query at ratio 0.5 on the second segment, the length is 5 + 3 = 8,
                // giving 8/11 of the own delay.
                var linearDelay = currentAccumLength / totalAccumLength * delays.OwnDelaySec;

                // When the signal runs against the point order, delay is counted back from the end
                // delay instead of forward from the start delay.
                var delayToPt = delays.SignalDirectionIsReversed
                    ? delays.EndDelaySec - linearDelay
                    : delays.StartDelaySec + linearDelay;

                result = (delayToPt, ratioPt, closestSegment.ProcessedResultSection);
            }

            return true;
        }

        public bool TryGetImpedanceAtPoint(Vector queryPt, out (double impedance, Vector pt, ProcessedResultSection processedResultSection) result, Func<ResultSegmentSpatial, bool> filter)
        {
            var closestSegment = SpatialSearchHelper.SpatialSearchForClosestSegment(resultSegmentSpatialRBush, queryPt, out var ratio, filter);
            if (closestSegment == null)
            {
                result = default;
                return false;
            }
            if (closestSegment.IsPoint)
            {
                result = (closestSegment.ProcessedResultSection.ImpedanceResult.Impedance, closestSegment.StartPt, closestSegment.ProcessedResultSection);
            }
            else
            {
                var impedance = closestSegment.ProcessedResultSection.ImpedanceResult;
                
                var accumSubLength = (closestSegment.EndPt - closestSegment.StartPt).Length * ratio;
                // Must start at the beginning of the segment and then add the small distance to the ratio point
                var ratioPt = closestSegment.EndPt - closestSegment.StartPt;
                ratioPt.Normalize();
                ratioPt *= accumSubLength;
                ratioPt += closestSegment.StartPt;
                
                // Impedance is a single value per section, so only the projected point depends on
                // the query.
                result = (impedance.Impedance, ratioPt, closestSegment.ProcessedResultSection);
            }

            return true;
        }

        private IEnumerable<ResultSegmentSpatial> GetResultSegmentSpatials(ProcessedResultSection processedResultSection, List<Vector> polylineFloating)
        {
            // Segment i-1 runs from point i-1 to point i. Its start index is later used to read
            // AccumulatedLength.
            for (var i = 1; i < polylineFloating.Count; ++i)
            {
                // The ResultSegmentSpatial is the class that contains the data we want to index for spatial search
                yield return new ResultSegmentSpatial(
                    processedResultSection,
                    (i - 1),
                    polylineFloating[i - 1],
                    polylineFloating[i]);
            }
        }
    }
}
