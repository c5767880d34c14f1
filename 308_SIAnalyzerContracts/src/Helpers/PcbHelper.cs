namespace SIAnalyzer.Contracts.Helpers;

/// <summary>
/// Board coordinate conversions: <see cref="MathHelper.InternalUnits"/> coordinates make a mil.
/// </summary>
public static class PcbHelper
{
    public static double CoordToMil(double v) => v / MathHelper.InternalUnits;

    public static double CoordToMillimeters(double v) => CoordToMil(v) * MathHelper.MMsInMil;
}
