namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// Constants of the contour maker's geometry: pi, the square root of two and the eight regular
    /// directions (east, then counter-clockwise every 45 degrees; diagonals as unit steps on both
    /// axes).
    /// </summary>
    public static class GeomUtils
    {
        public const double Pi = System.Math.PI;
        public static readonly double Sqrt2 = System.Math.Sqrt(2);

        public static readonly (int x, int y)[] RegularDir =
        {
            (1, 0), (1, 1), (0, 1), (-1, 1), (-1, 0), (-1, -1), (0, -1), (1, -1)
        };
    }
}
