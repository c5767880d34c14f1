using System;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// A bending line of a rigid-flex board: the board line between its two points, the fold
    /// order, the bend radius and angle, and the names of the board regions it bends.
    /// </summary>
    public class BendingLine : BoardLine
    {
        public BendingLine(BoardPoint startPoint, BoardPoint endPoint) : base(startPoint, endPoint)
        {
        }

        protected BendingLine(BendingLine other) : base(other)
        {
            FoldIndex = other.FoldIndex;
            Radius = other.Radius;
            Angle = other.Angle;
            AffectedRegions = other.AffectedRegions == null ? null : new List<string>(other.AffectedRegions);
        }

        protected override object CloneCore()
        {
            return new BendingLine(this);
        }

        public int FoldIndex { get; set; }

        public int Radius { get; set; }

        public double Angle { get; set; }

        public List<string> AffectedRegions { get; set; }

        public bool HasAffectedRegions() => AffectedRegions != null && AffectedRegions.Count > 0;

        /// <summary>
        /// The format filled with the line's start ({0}) and end ({1}) points.
        /// </summary>
        public string FormatBoardLine(string format)
        {
            return string.Format(format, StartPoint, EndPoint);
        }
    }
}
