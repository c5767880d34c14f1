/*
 * Guesses a series element type from a designator. A letter F, R or L followed by digits anywhere
 * in the text, in either case, marks a fuse, resistor or inductor, tested in that order; null or
 * unmatched designators count as components.
 */
using PDNAnalyzer.UI.Enums;
using System.Text.RegularExpressions;

namespace PDNAnalyzer.UI.Helpers;

internal static class ElementTypeHelper
{
    /// <summary>
    /// The patterns are unanchored, so a designator such as "UF3" also counts as a fuse.
    /// </summary>
    private static readonly Regex fusePattern = new Regex(@"F\d+", RegexOptions.IgnoreCase);
    private static readonly Regex resistorPattern = new Regex(@"R\d+", RegexOptions.IgnoreCase);
    private static readonly Regex inductorPattern = new Regex(@"L\d+", RegexOptions.IgnoreCase);

    public static SeriesElementType GetElementTypeByDesignator(string designator)
    {
        if (designator == null)
        {
            return SeriesElementType.Component;
        }

        if (fusePattern.IsMatch(designator))
        {
            return SeriesElementType.Fuse;
        }
        if(resistorPattern.IsMatch(designator)) 
        {
            return SeriesElementType.Resistor;
        }
        if(inductorPattern.IsMatch(designator)) 
        {
            return SeriesElementType.Inductor;
        }

        return SeriesElementType.Component;
    }
}
