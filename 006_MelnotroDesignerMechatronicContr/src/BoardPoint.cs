/*
 * Integer 3D point value type with component-wise arithmetic, a "(X, Y, Z)" string form that Parse
 * reads back, and helpers for nearness, distance and mirroring. Equality compares all three
 * coordinates, while IsCloseTo and GetHashCode use only X and Y. Every operation returns a new
 * point rather than changing the one it is called on.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    #region BoardPoint

    [DataContract]
    public struct BoardPoint
    {
        public const int CloseToEpsilon = 20;
        #region Constructors

        public BoardPoint(int x, int y, int z = 0)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public BoardPoint(BoardPoint other)
            : this()
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        /// <summary>
        /// Null or empty input gives the origin. Otherwise the first "(x, y)" or "(x, y, z)" group
        /// in the text is used, so "Pos (10, -5) end" gives (10, -5, 0); text with no such group
        /// also gives the origin.
        /// </summary>
        public static BoardPoint Parse(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                var defaultPoint = new BoardPoint(0, 0, 0);
                return defaultPoint;
            }

            int x = 0, y = 0, z = 0;
            // try to be more restrictive in deciding what is a point
            // For example BoardZRange methods currently uses y property as z value
            // and is reading its string repesentation as if it was board point.
            const string locationPattern = @"\(\s*([-+]?\d{1,11})\s*,\s*([-+]?\d{1,11})(?:\s*,\s*([-+]?\d{1,11}))?\s*\)";

            var matches = Regex.Matches(s, locationPattern);
            foreach(Match match in matches)
            {
                // A pattern with three capture groups always reports four groups, so this holds on
                // the first match and the loop stops there. A missing optional third group has an
                // empty value, which TryParse turns into z = 0.
                if (match.Groups.Count > 3)
                {
                    // Up to eleven digits are allowed, so a value outside int range fails TryParse
                    // and becomes 0 instead of throwing.
                    int.TryParse(match.Groups[1].Value, out x);
                    int.TryParse(match.Groups[2].Value, out y);
                    int.TryParse(match.Groups[3].Value, out z);
                    break; // got it
                }
            }

            var point = new BoardPoint(x, y, z);
            return point;
        }

        #endregion

        #region Properties

        [DataMember]
        public int X { get; set; }

        [DataMember]
        public int Y { get; set; }

        [DataMember]
        public int Z { get; set; }

        #endregion


        public static bool operator ==(BoardPoint left, BoardPoint right)
        {
            return (left.X == right.X) && (left.Y == right.Y) && (left.Z == right.Z);
        }

        public static BoardPoint operator -(BoardPoint left, BoardPoint right)
        {
            int x = left.X - right.X;
            int y = left.Y - right.Y;
            int z = left.Z - right.Z;
            return new BoardPoint(x, y, z);
        }

        public static BoardPoint operator +(BoardPoint left, BoardPoint right)
        {
            int x = left.X + right.X;
            int y = left.Y + right.Y;
            int z = left.Z + right.Z;
            return new BoardPoint(x, y, z);
        }

        /// <summary>
        /// X and Y are divided directly, so a zero in right.X or right.Y throws
        /// DivideByZeroException; only Z falls back to 0.
        /// </summary>
        public static BoardPoint operator /(BoardPoint left, BoardPoint right)
        {
            int x = left.X / right.X;
            int y = left.Y / right.Y;
            int z = right.Z != 0 ? left.Z / right.Z : 0;
            return new BoardPoint(x, y, z);
        }

        /// <summary>
        /// Dividing by zero returns the point unchanged, so (9, 6, 3) / 0 stays (9, 6, 3), while
        /// (9, 6, 3) / 2 gives (4, 3, 1) by integer truncation.
        /// </summary>
        public static BoardPoint operator /(BoardPoint left, int value)
        {
            if (value == 0)
            {
                return left;
            }
            int x = left.X / value;
            int y = left.Y / value;
            int z = left.Z / value;
            return new BoardPoint(x, y, z);
        }

        public static bool operator !=(BoardPoint left, BoardPoint right)
        {
            return !(left == right);
        }

        public static BoardPoint Translate(BoardPoint src, int tx, int ty, int tz = 0)
        {
            return new BoardPoint(src.X + tx, src.Y + ty, src.Z + tz);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is BoardPoint))
            {
                return false;
            }

            return this == (BoardPoint)obj;
        }

        /// <summary>
        /// X and Y are each compared through AreClose with the given epsilon; Z plays no part.
        /// </summary>
        public bool IsCloseTo(BoardPoint b, int epsilon = CloseToEpsilon)
        {
            return X.AreClose(b.X, epsilon) && Y.AreClose(b.Y, epsilon);
        }

        public double Distance(BoardPoint b)
        {
            // Euclidean distance over all three axes, e.g. (0, 0, 0) to (3, 4, 0) is 5.
            return Math.Sqrt(Math.Pow(X - b.X, 2) + Math.Pow(Y - b.Y, 2) + Math.Pow(Z - b.Z, 2));
        }

        /// <summary>
        /// Only X and Y feed the hash, which stays consistent with == because equal points always
        /// have equal X and Y.
        /// </summary>
        public override int GetHashCode()
        {
            int shift = 0;
            int hashCode = 1;
            hashCode.AddToHashCode(X.GetHashCode(), ref shift);
            hashCode.AddToHashCode(Y.GetHashCode(), ref shift);
            return hashCode;
        }

        public override string ToString()
        {
            return $"({X}, {Y}, {Z})";
        }

        #region Useful points

        /// <summary>
        /// Sentinel built from the int extremes; each access builds a fresh value, so compare it
        /// with ==.
        /// </summary>
        public static BoardPoint NoPoint
        {
            get { return new BoardPoint(int.MinValue, int.MaxValue, 0); }
        }

        public static BoardPoint Zero
        {
            get { return new BoardPoint(0, 0, 0); }
        }

        #endregion

        /// <summary>
        /// Negates X and Y but keeps Z, a half turn in the plane; MirrorAgainstYAxis negates X
        /// only.
        /// </summary>
        public BoardPoint Inversed()
        {
            return new BoardPoint(-X, -Y, Z);
        }

        /// <summary>
        /// Lowers Z by deltaZ, e.g. Z 10 buried by 3 gives 7.
        /// </summary>
        public BoardPoint Buried(int deltaZ)
        {
            return new BoardPoint(X, Y, Z - deltaZ);
        }

        public BoardPoint MirrorAgainstYAxis()
        {
            return new BoardPoint(-X, Y, Z);
        }
    }

    #endregion
}
