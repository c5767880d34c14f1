using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation
{
    /// <summary>
    /// Represents an arc
    /// </summary>
    public struct ArcInfo
    {
        /// <summary>
        /// Initializes a new instance of the Melnotro.Designer.PcbDrawing.Importers.Implementation.ArcInfo struct.
        /// </summary>
        public ArcInfo(Point center, double angle1, double angle2, double radius, bool isLarge)
        {
            Center = center;
            Angle1 = angle1;
            Angle2 = angle2;
            Radius = radius;
            IsLarge = isLarge;
        }

        /// <summary>
        /// The center of the arc
        /// </summary>
        public Point Center;

        /// <summary>
        /// The starting angle
        /// </summary>
        public double Angle1;

        /// <summary>
        /// The ending angle
        /// </summary>
        public double Angle2;

        /// <summary>
        /// The radius of the arc
        /// </summary>
        public double Radius;

        /// <summary>
        /// True if the arc sweeps more than a half cirlce that is, 180 degree.
        /// </summary>
        public bool IsLarge;
    }
}
