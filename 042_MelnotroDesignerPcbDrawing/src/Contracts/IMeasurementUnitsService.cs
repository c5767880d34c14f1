// The drawing designer's own measurement units service, which the designer hands its parts through composition: written from
// its callers in this part (the document measures in points).
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public interface IMeasurementUnitsService
    {
        double MmsToPoints(double mms);

        double PointsToMms(double points);

        double PointsToMils(double points);
    }
}
