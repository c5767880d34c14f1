using System;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// A bending line of a rigid-flex board: the line between its two points, the fold order,
    /// the bend radius and angle, and the names of the board regions it bends.
    /// </summary>
    public class BendingLine : ICloneable
    {
        public BendingLine()
        {
        }

        public BendingLine(BoardPoint startPoint, BoardPoint endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public BoardPoint StartPoint { get; set; }

        public BoardPoint EndPoint { get; set; }

        public int FoldIndex { get; set; }

        public int Radius { get; set; }

        public double Angle { get; set; }

        public List<string> AffectedRegions { get; set; }

        /// <summary>
        /// The format filled with the line's start ({0}) and end ({1}) points.
        /// </summary>
        public string FormatBoardLine(string format)
        {
            return string.Format(format, StartPoint, EndPoint);
        }

        public object Clone()
        {
            return new BendingLine(StartPoint, EndPoint)
            {
                FoldIndex = FoldIndex,
                Radius = Radius,
                Angle = Angle,
                AffectedRegions = AffectedRegions == null ? null : new List<string>(AffectedRegions)
            };
        }
    }
}
