/*
 * Integer point helpers that translate and then rotate counter-clockwise about the origin, fold
 * angles into the range [0, 360), and measure Euclidean distance.
 */
using System.Drawing;

namespace Melnotro.Plugins.ReuseTopology;

internal static class GeometryExtensions
{
    /// <param name="point">原坐标点</param>
    /// <param name="moveBy">以原坐标系方向的偏移</param>
    /// <param name="rotationDegrees">按照逆时针旋转指定角度</param>
    /// <returns>坐标系整体旋转rotationDegrees，original点的坐标</returns>
    public static Point MoveByAndRotate(this Point point, Point moveBy, double rotationDegrees = 0)
    {
        int tempX = point.X + moveBy.X;
        int tempY = point.Y + moveBy.Y;
        // Normalizing first lets equivalent angles reach the exact branches, e.g. -270 and 450
        // both become 90.
        rotationDegrees = NormalizeAngle(rotationDegrees);

        // Exact quarter turns swap and negate coordinates with no trigonometry or rounding; e.g.
        // (3,4) at 90 gives (-4,3) and at 270 gives (4,-3).
        if (rotationDegrees == 0)
        {
            return new Point(tempX, tempY);
        }
        if (rotationDegrees == 90)
        {
            return new Point(-tempY, tempX);
        }
        if (rotationDegrees == 180)
        {
            return new Point(-tempX, -tempY);
        }
        if (rotationDegrees == 270)
        {
            return new Point(tempY, -tempX);
        }
        // Any other angle uses the standard rotation matrix and rounds each coordinate to the
        // nearest integer, so a small error is possible.
        double rotationRadians = (rotationDegrees / 180.0) * Math.PI;
        int x = (int)Math.Round(tempX * Math.Cos(rotationRadians) - tempY * Math.Sin(rotationRadians));
        int y = (int)Math.Round(tempX * Math.Sin(rotationRadians) + tempY * Math.Cos(rotationRadians));

        return new Point(x, y);
    }

    public static double NormalizeAngle(this double rotationDegrees)
    {
        // C# % keeps the dividend's sign, so -90 % 360 is -90 and the next step turns it into 270;
        // 720 becomes 0.
        rotationDegrees = rotationDegrees % 360;
        if (rotationDegrees < 0)
        {
            rotationDegrees += 360;
        }
        return rotationDegrees;
    }

    public static double DistanceeTo(this Point point1, Point point2)
    {
        double dx = (double)point1.X - point2.X;
        double dy = (double)point1.Y - point2.Y;
        // dx*dx is double arithmetic, so large differences do not overflow.
        return Math.Sqrt(dx * dx + dy * dy);
    }
}
