/*
 * Defines how drawing inputs are mapped: zoom scaling and its reverse, point mapping, and rotation
 * of single and arc angles.
 */
using System.Windows;

namespace Melnotro.GeometryMaker
{
    public interface IDrawTransform
    {
        double ReverseZoom(double value);
        double ApplyZoom(double value);
        Point ApplyCoord(double x, double y);
        Point ApplyCoord(Point point);

        void ApplyCoordXY(ref double x, ref double y);

        void ApplyRotation(ref double angle);
        void ApplyArcRotation(ref double angle1, ref double angle2);
    }
}
