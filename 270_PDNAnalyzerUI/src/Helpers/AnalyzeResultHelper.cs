/*
 * Maps a percentage to a result level: under 90 is Ok, 90 up to just under 100 is Warning, and
 * anything else, including NaN, is Error.
 */
using PDNAnalyzer.UI.Enums;

namespace PDNAnalyzer.UI.Helpers;

internal static class AnalyzeResultHelper
{
    internal static AnalyzeResult GetResultFromPercentage(double percentage)
    {
        if (percentage < 90)
            return AnalyzeResult.Ok;
        else if (percentage >= 90 && percentage < 100)
            return AnalyzeResult.Warning;
        else
            return AnalyzeResult.Error;
    }
}
