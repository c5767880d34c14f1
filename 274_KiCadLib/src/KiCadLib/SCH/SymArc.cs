/*
 * Holds a symbol arc, built either from a V5 token line, which carries the center, radius and
 * angles directly, or from three points, from which these are computed. CalculateArcFrom3Points
 * runs the circumcenter step and then the angle step. The angle step uses the bend direction found
 * from the cross product of two chords.
 */
using SDKImporter.Common.Geometry;
using SDKImporter.Common.Tokenize;
using System;
using System.Collections.Generic;
using System.Windows;
using Vector = System.Windows.Vector;

namespace KiCadLib.SCH
{
    internal class SymArc : SymDrawingBase
    {
        public Pt Position { get; set; }
        public double Radius { get; set; }
        /// <summary>
        /// In degrees; the V5 line stores tenths of a degree, so 900 becomes 90.0.
        /// </summary>
        public double ArcStart { get; set; }
        public double ArcEnd { get; set; }

        private enum ArcDirection
        {
            Unkwnown,
            Clockwise,
            CounterClockwise
        }

        public Pt Start { get; set; }
        /// <summary>
        /// The constructor does not create this point, so it stays null until set, and while it is
        /// null CalculateArcFrom3Points does nothing.
        /// </summary>
        public Pt Middle { get; set; }
        public Pt End { get; set; }

        public SymArc()
        {
            Position = new Pt(0, 0);
            Start = new Pt(0, 0);
            End = new Pt(0, 0);
        }

        /// <summary>
        /// Needs at least 14 tokens, else returns null. After the key, the tokens are center X and
        /// Y, radius, start and end angles, unit, alternate, pen size, fill, then start X and Y and
        /// end X and Y.
        /// </summary>
        public static SymArc CreateFromTokenList(List<Token> tokens)
        {
            if (tokens.Count < 14)
            {
                return null;
            }

            SymArc drawing = new SymArc
            {
                Position =
                {
                    X = tokens[1].IntValue,
                    Y = tokens[2].IntValue
                },
                Radius = tokens[3].IntValue,
                ArcStart = tokens[4].IntValue / 10.0,
                ArcEnd = tokens[5].IntValue / 10.0,
                UnitNumber = tokens[6].IntValue,
                AlternateNumber = tokens[7].IntValue,
                PenSize = tokens[8].IntValue,
                Fill = GetFillType(tokens[9].Value),
                Start =
                {
                    X = tokens[10].IntValue,
                    Y = tokens[11].IntValue
                },
                End =
                {
                    X = tokens[12].IntValue,
                    Y = tokens[13].IntValue
                }
            };

            return drawing;
        }

        /// <summary>
        /// Does nothing when a positive radius is already known or when any of the three points is
        /// missing.
        /// </summary>
        public void CalculateArcFrom3Points()
        {
            if (Radius > 0)
            {
                return;
            }

            if (Start == null || Middle == null || End == null)
            {
                return;
            }

            CalculatePositionAndRadiusFrom3Points();
            CalculateAngles();
        }

        /// <summary>
        /// Finds the circle through the three points. For the points (1,0), (0,1) and (-1,0), the
        /// divisor is -4 and both numerators are 0, which gives center (0,0) and radius 1. When the
        /// divisor is near zero the points lie on a line, and Position and Radius are left as they
        /// were.
        /// </summary>
        private void CalculatePositionAndRadiusFrom3Points()
        {
            Pt p1 = Start;
            Pt p2 = Middle;
            Pt p3 = End;
            var temp = 2 * (p1.X - p3.X) * (p3.Y - p2.Y) + 2 * (p2.X - p3.X) * (p1.Y - p3.Y);
            if (Math.Abs(temp) < 0.001) // points aligned, cannot be solved
            {
                return;
            }

            var temp1 = Math.Pow(p1.X, 2) - Math.Pow(p3.X, 2) + Math.Pow(p1.Y, 2) - Math.Pow(p3.Y, 2);
            var temp2 = Math.Pow(p3.X, 2) - Math.Pow(p2.X, 2) + Math.Pow(p3.Y, 2) - Math.Pow(p2.Y, 2);
            var temp_x = temp1 * (p3.Y - p2.Y) + temp2 * (p3.Y - p1.Y);
            var temp_y = temp1 * (p2.X - p3.X) + temp2 * (p1.X - p3.X);
            var x = temp_x / temp;
            var y = temp_y / temp;
            var deltaX = x - p1.X;
            var deltaY = y - p1.Y;
            var radius = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
            this.Position = new Pt(x, y);
            this.Radius = radius;
        }

        /// <summary>
        /// For a clockwise arc the start and end points are swapped, so the stored angles always
        /// follow the counterclockwise order of the points.
        /// </summary>
        private void CalculateAngles()
        {
            Pt start = Start;
            Pt end = End;
            if (GetDirection() == ArcDirection.Clockwise)
            {
                Pt tempEnd = end;
                end = start;
                start = tempEnd;
            }

            this.ArcStart = GeometryUtils.CartesianAngle(start.X - Position.X, start.Y - Position.Y);
            this.ArcEnd = GeometryUtils.CartesianAngle(end.X - Position.X, end.Y - Position.Y);
        }

        /// <summary>
        /// The sign of the cross product of the start-to-middle and start-to-end vectors shows
        /// which way the arc bends. For the points (1,0), (0,1) and (-1,0), it is 2, so the arc
        /// counts as counterclockwise. A zero result, from points on a line, also counts as
        /// counterclockwise.
        /// </summary>
        private ArcDirection GetDirection()
        {
            Point start = new Point(Start.X, Start.Y);
            Point middle = new Point(Middle.X, Middle.Y);
            Point end = new Point(End.X, End.Y);
            Vector v1 = middle - start;
            Vector v2 = end - start;
            return (Vector.CrossProduct(v1, v2) < 0) ? ArcDirection.Clockwise : ArcDirection.CounterClockwise;
        }
    }
}
