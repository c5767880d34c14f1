/*
 * Derives a comparison tolerance of one thousandth of a value, with a floor of 1e-14.
 */
namespace Melnotro.Edp.Search.Common.Interfaces.Utils;

public static class DoublePrecisionHelper
{
    private const double MinimalPrecision = 0.00000000000001;

    public static double GetPrecision(double value)
    {
        // For example, 5.0 gives 0.005. Zero, tiny and negative values all give 1e-14.
        var precision = value / 1000;
        return precision < MinimalPrecision ? MinimalPrecision : precision;
    }
}
