/*
 * Picks, among several processed results, the hit nearest to a query point by squared distance,
 * with the same filter applied to each. The first result yielding a hit is always taken. A later
 * hit replaces it only when strictly closer, so ties keep the earlier one.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using SIAnalyzer.Contracts.DataModel.HeatMap;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

internal static class ResultAtPointCombinedSearchHelper
{
    public static bool TryGetResultAtPoint(this IEnumerable<IProcessedResultInternal> processedResults, Vector queryPt, HeatMapType heatmapType,
        out (double value, Vector pt, ProcessedResultSection section) result, out int resultFoundIndex, Func<ResultSegmentSpatial, bool> filter)
    {
        double minDist = double.PositiveInfinity;
        result = default;
        resultFoundIndex = -1;

        int i = 0;
        foreach (IProcessedResultInternal resultSegmentPair in processedResults)
        {
            if (resultSegmentPair.TryGetResultAtPoint(queryPt, heatmapType, out (double Value, Vector Pt, ProcessedResultSection SectionKey) q, filter))
            {
                double dist = (queryPt - q.Pt).LengthSquared;

                if (dist < minDist)
                {
                    minDist = dist;
                    result = q;
                    resultFoundIndex = i;
                }

                i++;
            }
        }

        // With no hit, result stays default and the index -1, so the method returns false.
        return resultFoundIndex >= 0;
    }
}
