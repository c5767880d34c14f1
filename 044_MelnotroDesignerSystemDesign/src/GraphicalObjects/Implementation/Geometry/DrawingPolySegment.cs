using System;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    /// <summary>
    /// A segment of a region's outline: a line from its point, or an arc about its center with its
    /// radius from the first to the second angle.
    /// </summary>
    public class DrawingPolySegment : ICloneable
    {
        public PolySegmentKind Kind { get; set; }

        public Point Point { get; set; }

        public Point Center { get; set; }

        public double Radius { get; set; }

        public double Angle1 { get; set; }

        public double Angle2 { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Gives the target this segment's geometry (undo and redo of a segment's change).
        /// </summary>
        public void CopyTo(DrawingPolySegment target)
        {
            target.Kind = Kind;
            target.Point = Point;
            target.Center = Center;
            target.Radius = Radius;
            target.Angle1 = Angle1;
            target.Angle2 = Angle2;
        }
    }
}
