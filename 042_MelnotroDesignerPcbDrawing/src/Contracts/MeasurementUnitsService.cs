// The drawing designer's own unit conversions, which no file of the tree held: written from its callers in this part (a
// point is 1/72 inch).
using System.ComponentModel.Composition;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    [Export(typeof(IMeasurementUnitsService))]
    public class MeasurementUnitsService : IMeasurementUnitsService
    {
        public const double PointsPerInch = 72.0;

        public static double PointsToInches(double points) => points / PointsPerInch;

        public double MmsToPoints(double mms) => mms / 25.4 * PointsPerInch;

        public double PointsToMms(double points) => PointsToInches(points) * 25.4;

        public double PointsToMils(double points) => PointsToInches(points) * 1000.0;
    }
}
