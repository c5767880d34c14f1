/*
 * Holds unit ratios based on the inch and converts millimetres to points at 96 points per inch.
 */
using System;
using System.Windows;

using Basic;

using RT_PCB;

namespace Melnotro.Designer.SdDrawing.Implementation.Math;

public static class MeasurementUnitsConverter
{
    private const double MmsInInch = 25.4;
    private const double MilsInInch = 1000;
    private const double CoordsInMil = 10000;
    private const double CoordsInInch = 10000000;
    private const double PointsInInch = 96;
    private const double PdfPtsInInch = 72;
    public  const double PointsInMm = PointsInInch / MmsInInch;

    /// <summary>
    /// Example: 25.4 mm is one inch, so 96 points.
    /// </summary>
    public static double MmsToPoints(double mms) => mms / MmsInInch * PointsInInch;
}
