/*
 * Formats doubles as invariant-culture SVG numbers with one or two decimals.
 */
using System.Globalization;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

public static class SvgXmlExtensions
{
    /// <summary>
    /// 2 gives "2.0", 0.123 gives ".12", zero gives ".0".
    /// </summary>
    private const string SvgNumberFormat = "#.0#;-#.0#;.0";
    public static string ToSvgString(this double value) => value
        .ToString(SvgNumberFormat, CultureInfo.InvariantCulture);
}
