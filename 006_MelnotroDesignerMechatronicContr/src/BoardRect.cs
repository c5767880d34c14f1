/*
 * Axis-aligned rectangle stored as a corner Location plus a Size, both BoardPoint, with inclusive
 * containment tests and in-place move and grow. RightBottom is derived as Location + Size in X and
 * Y and is the far corner both containment tests use. Translate and Inflate change the struct they
 * are called on, so calling them on a copy leaves the original untouched.
 */
using System;
using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    #region BoardRegion

    public struct BoardRect
    {
        #region Constructors

        public BoardRect(BoardPoint location, BoardPoint size)
        {
            this.location = location;
            this.size = size;
        }

        #endregion

        #region Fields

        private BoardPoint location;
        private BoardPoint size;

        #endregion

        #region Properties

        /// <summary>
        /// The default value, with both points at the origin.
        /// </summary>
        public static BoardRect EmptyBoardRect => default(BoardRect);

        public BoardPoint Location
        {
            get { return location; }
            set { location = value; }
        }

        public BoardPoint Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// The corner opposite Location; its Z is always 0 because only X and Y are passed.
        /// </summary>
        public BoardPoint RightBottom
        {
            get { return new BoardPoint(Location.X + Size.X, Location.Y + Size.Y); }
        }

        #endregion

        public static bool operator ==(BoardRect left, BoardRect right)
        {
            return left.Location == right.Location && left.Size== right.Size;
        }

        public static bool operator !=(BoardRect left, BoardRect right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            return this == ((BoardRect)obj);
        }

        /// <summary>
        /// XORs toAdd, shifted left by the running shift plus one wrapped bit, into the total, then
        /// advances shift modulo 32. With shift 0 the wrapped term reduces to toAdd itself because
        /// C# masks shift counts to five bits. The first value therefore goes in unchanged and the
        /// second is shifted by one.
        /// </summary>
        private static void AddToHashCode(ref int totalHashCode, int toAdd, ref int shift)
        {
            int intMax = 32; // This is a 32-bit int so each op is over 32 bits.
            int bitSize = 1;

            unchecked
            {
                totalHashCode ^= (toAdd << shift) | ((toAdd >> (intMax - shift)) & (bitSize << (shift - 1)));

                // Bit shifting is modulo intMax, and needs to be in [0, intMax).
                shift = (shift + 1) % intMax;
            }
        }

        public override int GetHashCode()
        {
            int shift = 0;
            int hashCode = 1;
            AddToHashCode(ref hashCode, Location.GetHashCode(), ref shift);
            AddToHashCode(ref hashCode, Size.GetHashCode(), ref shift);

            return hashCode;
        }

        public override string ToString()
        {
            return $"({Location}, {Size})";
        }

        public void Translate(BoardPoint value)
        {
            Location = new BoardPoint(Location.X + value.X, Location.Y + value.Y);
        }

        /// <summary>
        /// Grows the rectangle by value on every side. For example, Location (10, 10) and Size (20,
        /// 20) inflated by (2, 3) become Location (8, 7) and Size (24, 26); negative values shrink
        /// it.
        /// </summary>
        public void Inflate(BoardPoint value)
        {
            Location = new BoardPoint(Location.X - value.X, Location.Y - value.Y);
            Size = new BoardPoint(Size.X + 2 * value.X, Size.Y + 2 * value.Y);
        }

        /// <summary>
        /// Edges are inclusive, so a point lying exactly on RightBottom counts as inside.
        /// </summary>
        public bool Contains(BoardPoint value)
        {
            return Location.X <= value.X && Location.Y <= value.Y && RightBottom.X >= value.X &&
                   RightBottom.Y >= value.Y;
        }

        /// <summary>
        /// Checking the two opposite corners is enough for axis-aligned rectangles with
        /// non-negative size.
        /// </summary>
        public bool Contains(BoardRect value)
        {
            return this.Contains(value.Location) && this.Contains(value.RightBottom);
        }
    }

    #endregion
}
