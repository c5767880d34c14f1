using System;
using System.Text.RegularExpressions;
using CSharpPlugin.PCBLoad.Board.Utils;
using ProtoBuf;

namespace CSharpPlugin.PCBLoad.Board.Items
{
    /// <summary>
    ///     Describes 3D point.
    /// </summary>
    [ProtoContract]
    public struct BoardPoint
    {
        //*************************************************************
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public BoardPoint(int x, int y, int z = 0)
        {
            // The struct is cleared before the auto-properties are assigned.
            this = default;
            X = x;
            Y = y;
            Z = z;
        }

        //*************************************************************
        /// <summary>
        /// Parses string representation of a BoardPoint.
        /// </summary>
        /// <param name="s">String: "(x, y, z)".</param>
        /// <returns>Extracted BoardPoint instance.</returns>
        public static BoardPoint Parse(string s)
        {
            var x = 0;
            var y = 0;
            var z = 0;
            // Accepts "(x, y)" or "(x, y, z)" with optional signs and up to 11 digits; only the
            // first match is used.
            foreach (Match m in Regex.Matches(s, @"\(\s*([-+]?\d{1,11})\s*,\s*([-+]?\d{1,11})(?:\s*,\s*([-+]?\d{1,11}))?\s*\)"))
            {
                // A match always holds four groups because the z group is still counted when it is
                // absent, so this check never skips a match.
                if (m.Groups.Count > 3)
                {
                    // Values that fit the pattern but overflow int, such as 99999999999, parse to
                    // 0; an absent z also gives 0.
                    int.TryParse(m.Groups[1].Value, out x);
                    int.TryParse(m.Groups[2].Value, out y);
                    int.TryParse(m.Groups[3].Value, out z);
                    break;
                }
            }
            // Input with no match yields (0, 0, 0), not NoPoint.
            return new BoardPoint(x, y, z);
        }

        //*************************************************************
        /// <summary>
        /// Creates a new translate point, given a source point and translation amounts.
        /// </summary>
        /// <param name="src">Source point.</param>
        /// <param name="tx">Translation amount in X direction.</param>
        /// <param name="ty">Translation amount in Y direction.</param>
        /// <param name="tz">Translation amount in Z direction.</param>
        public static BoardPoint Translate(BoardPoint src, int tx, int ty, int tz = 0)
        {
            // Translation uses unchecked int addition, so values near the int limits wrap around.
            return new BoardPoint(src.X + tx, src.Y + ty, src.Z + tz);
        }

        //*************************************************************
        /// <summary>
        /// Calculates a central point between two other points. Z coordinate is ignored.
        /// </summary>
        /// <param name="pointA">First point.</param>
        /// <param name="pointB">Second point.</param>
        /// <returns>Center point between two input points.</returns>
        public static BoardPoint GetCenter(BoardPoint pointA, BoardPoint pointB)
        {
            // Integer division truncates toward zero: the center of (1, 0) and (2, 0) is (1, 0),
            // and the center of (-1, 0) and (-2, 0) is (-1, 0). The sum can overflow before it is
            // halved.
            return new BoardPoint((pointA.X + pointB.X) / 2,
                (pointA.Y + pointB.Y) / 2,
                0);
        }

        //*************************************************************
        #region Public fields
        /// <summary>
        /// X coordinate.
        /// </summary>
        [ProtoMember(1)]
        public int X { get; set; }
        /// <summary>
        /// Y coordinate.
        /// </summary>
        [ProtoMember(2)]
        public int Y { get; set; }
        /// <summary>
        /// Z coordinate.
        /// </summary>
        [ProtoMember(3)]
        public int Z { get; set; }
        #endregion //Public fields

        //*************************************************************
        #region Operators overloading
        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(BoardPoint left, BoardPoint right)
        {
            // Equality compares all three coordinates, unlike IsCloseTo and GetHashCode, which use
            // only X and Y.
            return left.X == right.X && left.Y == right.Y && left.Z == right.Z;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(BoardPoint left, BoardPoint right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Implements the + operator.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static BoardPoint operator +(BoardPoint left, BoardPoint right)
        {
            return new BoardPoint(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }
        #endregion //Operators overloading

        //*************************************************************
        #region Overridden Object methods
        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (!(obj is BoardPoint point))
                return false;
            return this == point;
        }

        /// <summary>
        /// Determines whether the current point is close to another target point.
        /// </summary>
        /// <param name="b">The b.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns></returns>
        public bool IsCloseTo(BoardPoint b, int epsilon = 20)
        {
            // Only X and Y are compared, so points on different layers can count as close.
            return MathUtilities.AreClose(X, b.X, epsilon) &&
                   MathUtilities.AreClose(Y, b.Y, epsilon);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            var inter = 0;
            var hash = 1;

            // Z is left out of the hash. Points equal under == always share a hash, but points
            // that differ only in Z collide.
            MathUtilities.AddToHashCode(ref hash, X.GetHashCode(), ref inter);
            MathUtilities.AddToHashCode(ref hash, Y.GetHashCode(), ref inter);

            return hash;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // This output is the form that Parse reads back.
            return $"({X}, {Y}, {Z})";
        }
        #endregion //Overridden Object methods

        //*************************************************************
        #region Static and composite properties
        /// <summary>
        /// The point indicating absence of valid coordinates.
        /// </summary>
        public static BoardPoint NoPoint => new BoardPoint(Int32.MinValue, Int32.MaxValue, 0);
        #endregion //Static and composite properties

        //*************************************************************
        #region Public methods
        /// <summary>
        /// Returns the lowest coordinates of two points.
        /// </summary>
        /// <param name="pt">The pt.</param>
        public BoardPoint Min(BoardPoint pt)
        {
            // Each axis is taken separately, so the result can be a point that neither input
            // holds; this gives the low corner of a bounding box.
            return new BoardPoint(Math.Min(X, pt.X), Math.Min(Y, pt.Y), Math.Min(Z, pt.Z));
        }

        /// <summary>
        /// Returns the highest coordinates of two points.
        /// </summary>
        /// <param name="pt">The pt.</param>
        public BoardPoint Max(BoardPoint pt)
        {
            return new BoardPoint(Math.Max(X, pt.X), Math.Max(Y, pt.Y), Math.Max(Z, pt.Z));
        }

        /// <summary>
        /// Returns the inversed coordinates of the point.
        /// </summary>
        public BoardPoint Inversed()
        {
            // Only X and Y are negated and Z is kept, which mirrors the point about the Z axis.
            // Negating int.MinValue leaves it unchanged.
            return new BoardPoint(-X, -Y, Z);
        }

        /// <summary>
        /// Returns the new point positoned down by applying deltaZ
        /// </summary>
        /// <param name="deltaZ">difference between primary and secondary side height</param>
        public BoardPoint Buried(int deltaZ)
        {
            // Lowers the point by deltaZ; a negative deltaZ raises it.
            return new BoardPoint(X, Y, Z - deltaZ);
        }
        #endregion
    }
}
