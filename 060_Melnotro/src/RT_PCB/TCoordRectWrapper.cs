/*
 * Views one rectangle's 16 bytes through several overlapping sets of field names and a TCoordRect
 * value, and adds rectangle algebra on top. Two implicit conversions move between the wrapper and
 * TCoordRect, so either can be passed where the other is expected. CorrectPoints puts the smaller
 * coordinate in Left/Bottom and the larger in Right/Top; the factory, Inflate and the binary
 * operators call it before or after their arithmetic. Empty results are returned as the
 * CreateEmpty sentinel, which union, intersection and subtraction test for and pass through.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Basic;
using Melnotro.Core.FormsInterop;
using Melnotro.Core.Runtime.Interfaces;
using System.Runtime.Loader;
using System.Diagnostics.CodeAnalysis;

namespace RT_PCB
{
    /// <summary>
    /// Every field below uses an explicit offset, so they all share storage: writing Left also
    /// changes x1 and lx, which start at the same byte, and the group of three names at each offset
    /// describes one coordinate.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct TCoordRectWrapper : IEquatable<TCoordRectWrapper>
    {
        // Make the TCoordRect struct as memory layout compatible for TCoordRect.
        // The addresses and types cannot change. Don't forget to add anything relevant here if we find members in TCoordRect we wish to use elsewhere.

        [FieldOffset(0)] // Byte offset of 0
        public int Left;  /*aka x1*/
        [FieldOffset(4)] // Byte offset 4
        public int Bottom; /*aka y1*/
        [FieldOffset(8)] // Etc
        public int Right;  /*aka x2*/
        [FieldOffset(12)]
        public int Top;    /*aka y2*/

        // duplicate members
        [FieldOffset(0)]
        public int x1; // aka Left
        [FieldOffset(4)]
        public int y1; // aka Bottom
        [FieldOffset(8)]
        public int x2; // aka Right
        [FieldOffset(12)]
        public int y2; // aka Top

        // duplicate members
        [FieldOffset(0)]
        public int lx; // aka Left
        [FieldOffset(4)]
        public int ly; // aka Bottom
        [FieldOffset(8)]
        public int hx; // aka Right
        [FieldOffset(12)]
        public int hy; // aka Top

        /// <summary>
        /// Location1 starts at byte 0, where Left/Bottom are, and Location2 starts at byte 8, where
        /// Right/Top are; RotateBy reads them as the lower-left and upper-right corners.
        /// </summary>
        [FieldOffset(0)]
        public TCoordPoint Location1;

        [FieldOffset(8)]
        public TCoordPoint Location2;

        // The actual data we have to adjust us for.
        [FieldOffset(0)]
        public TCoordRect Value;


        /// <summary>
        /// Wrapping sets only Value, which starts at byte 0, so the alias fields read the same
        /// bytes with no further copying.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static implicit operator TCoordRectWrapper(TCoordRect a)
        {
            return new TCoordRectWrapper() { Value = a };
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static implicit operator TCoordRect(TCoordRectWrapper a)
        {
            return a.Value;
        }

        /// <summary>
        /// A rectangle of zero width or height already counts as empty, because the test uses
        /// &lt;=: (0,0,0,5) is Empty. An inverted rectangle such as (5,0,1,3) is Empty as well.
        /// </summary>
        public bool Empty { [MethodImpl(MethodImplOptions.AggressiveInlining)] get { return (Value.hx <= Value.lx || Value.hy <= Value.ly); } }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TCoordRectWrapper CreateEmpty()
        {
            // The high corner is set far below the low corner, so Empty is true. Negating the
            // sentinel with unary minus stays within int range, because -(int.MinValue + 1) is
            // int.MaxValue.
            TCoordRectWrapper aRect = new TCoordRectWrapper();

            aRect.Value.lx = int.MaxValue;
            aRect.Value.ly = int.MaxValue;
            aRect.Value.hx = int.MinValue + 1;
            aRect.Value.hy = int.MinValue + 1;
            return aRect;
        }

        /// <summary>
        /// Returns the plain TCoordRect through the implicit conversion. Arguments in either order
        /// give the same rectangle: (10,20,0,5) becomes Left 0, Bottom 5, Right 10, Top 20.
        /// </summary>
        public static TCoordRect FactoryCreate(int left, int bottom, int right, int top)
        {
            //  left and bottom: lx, ly
            //  right and top:   hx, hy
            TCoordRectWrapper aRect = new TCoordRectWrapper();
            aRect.Value.lx = left;
            aRect.Value.ly = bottom;
            aRect.Value.hx = right;
            aRect.Value.hy = top;
            
            aRect.CorrectPoints();
            return aRect;
        }

        /// <summary>
        /// Swaps each axis on its own when it is inverted, so (5,0,1,3) becomes (1,0,5,3); an axis
        /// that is already ordered is left unchanged.
        /// </summary>
        public void CorrectPoints()
        {
            int temp;

            if (Value.Top < Value.Bottom)
            {
                temp = Value.Top;
                Value.Top = Value.Bottom;
                Value.Bottom = temp;
            }
            if (Value.Right < Value.Left)
            {
                temp = Value.Right;
                Value.Right = Value.Left;
                Value.Left = temp;
            }
        }
        /// <summary>
        /// The bounds are inclusive, so points on the edge count as inside.
        /// </summary>
        public bool IsPointInside(int x, int y)
        {
            return ((x >= lx && x <= hx && y >= ly && y <= hy));
        }

        /// <summary>
        /// A negative delta shrinks the rectangle, and CorrectPoints stops it from turning inside
        /// out: (0,0,4,4) with delta -3 first gives (3,3,1,1), which is then swapped to (1,1,3,3).
        /// </summary>
        public void Inflate(int delta)
        {
            Value.Left -= delta;
            Value.Bottom -= delta;
            Value.Right += delta;
            Value.Top += delta;

            CorrectPoints();
        }
        /// <summary>
        /// Works on a copy of this struct, so the caller's rectangle stays as it was and only aRect
        /// grows or shrinks.
        /// </summary>
        public void Inflate(int delta, out TCoordRectWrapper aRect)
        {
            aRect = this;
            aRect.Inflate(delta);
        }

        /// <summary>
        /// Rectangles that only touch edges count as intersecting, because the tests use strict
        /// &gt;. The inputs are not normalized here, so callers pass rectangles that are already
        /// corrected.
        /// </summary>
        public static bool RectsIntersect(TCoordRectWrapper a, TCoordRectWrapper b)
        {
            if (a.Value.Left > b.Value.Right)
            {
                return false;
            }
            if (b.Value.Left > a.Value.Right)
            {
                return false;
            }

            if (a.Value.Bottom > b.Value.Top)
            {
                return false;
            }
            if (b.Value.Bottom > a.Value.Top)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the rectangle with the axis-aligned bounding box of its four rotated corners,
        /// so for angles that are not multiples of a right angle the box grows.
        /// </summary>
        public void RotateBy(TCoordPointWrapper PivotPt, double Angle)
        {
            TCoordPointWrapper LB, LT, RT, RB;

            // From C++ TRect::RotateBy
            this.RotateBy(PivotPt, Angle, out LB, out LT, out RT, out RB);
            this.Value.x1 = Math.Min(LB.x, Math.Min(LT.x, Math.Min(RT.x, RB.x)));
            this.Value.y1 = Math.Min(LB.y, Math.Min(LT.y, Math.Min(RT.y, RB.y)));
            this.Value.x2 = Math.Max(LB.x, Math.Max(LT.x, Math.Max(RT.x, RB.x)));
            this.Value.y2 = Math.Max(LB.y, Math.Max(LT.y, Math.Max(RT.y, RB.y)));
        }

        /// <summary>
        /// All four corners are taken from the rectangle before rotation, and each one is rotated
        /// about PivotPt on its own; this rectangle is not changed.
        /// </summary>
        public void RotateBy(TCoordPointWrapper PivotPt, double Angle,
                                               out TCoordPointWrapper LB, out TCoordPointWrapper LT,
                                               out TCoordPointWrapper RT, out TCoordPointWrapper RB)
        {
            // From C++ TRect::RotateBy
            LB = this.Location1;
            LT = TCoordPointWrapper.FactoryCreate(this.Left, this.Top);
            RT = this.Location2;
            RB = TCoordPointWrapper.FactoryCreate(this.Right, this.Bottom);


            LB = RT_GeometryUtils.RotateCoordsAroundXY(LB, PivotPt, Angle);
            LT = RT_GeometryUtils.RotateCoordsAroundXY(LT, PivotPt, Angle);
            RT = RT_GeometryUtils.RotateCoordsAroundXY(RT, PivotPt, Angle);
            RB = RT_GeometryUtils.RotateCoordsAroundXY(RB, PivotPt, Angle);
        }

        /// <summary>
        /// True when the width or the height is zero, which includes a single point.
        /// </summary>
        public readonly bool IsSegment()
        {
            return (Value.x1 == Value.x2) || (Value.y1 == Value.y2);
        }

        public bool IsPointOnOrIn(TCoordPointWrapper Pt)
        {
            return (Pt.x >= Left && Pt.y >= Bottom && Pt.x <= Right && Pt.y <= Top);
        }

        public TCoordPointWrapper CenterPoint()
        {
            // Integer division truncates toward zero: (1,1,4,4) gives centre (2,2), and x from -3
            // to 0 gives -1.
            return new TCoordPointWrapper() { x = (Left + Right) / 2, y = (Bottom + Top) / 2 };
        }

        public static TCoordRectWrapper operator +(TCoordRectWrapper a, TCoordRectWrapper b)
        { // Sum, the union of rectangles
            // Empty operands are ignored in the union. When both are empty, the result is the
            // canonical sentinel and not either input.
            if (a.Empty && b.Empty)
            {
                return TCoordRectWrapper.CreateEmpty();
            }
            if (a.Empty)
            {
                return b;
            }
            if (b.Empty)
            {
                return a;
            }

            // After normalizing, the union is the smallest rectangle that covers both: (0,0,2,2) +
            // (1,1,5,3) gives (0,0,5,3).
            TCoordRectWrapper aCorrectedA = a;
            aCorrectedA.CorrectPoints();

            TCoordRectWrapper aCorrectedB = b;
            aCorrectedB.CorrectPoints();
            TCoordRectWrapper aResult = new TCoordRectWrapper();

            aResult.Value.Left = Math.Min(aCorrectedA.Value.Left, aCorrectedB.Value.Left);
            aResult.Value.Bottom = Math.Min(aCorrectedA.Value.Bottom, aCorrectedB.Value.Bottom);
            aResult.Value.Right = Math.Max(aCorrectedA.Value.Right, aCorrectedB.Value.Right);
            aResult.Value.Top = Math.Max(aCorrectedA.Value.Top, aCorrectedB.Value.Top);

            return aResult;
        }

        public static TCoordRectWrapper operator *(TCoordRectWrapper a, TCoordRectWrapper b)
        {
            // Intersect
            if (a.Empty || b.Empty)
            {
                // The inputs are tested for Empty before CorrectPoints runs, so an inverted input
                // also produces the sentinel here.
                return TCoordRectWrapper.CreateEmpty();
            }

            TCoordRectWrapper aCorrectedA = a;
            aCorrectedA.CorrectPoints();

            TCoordRectWrapper aCorrectedB = b;
            aCorrectedB.CorrectPoints();

            // Takes the larger lows and the smaller highs: (0,0,4,4) * (2,2,6,6) gives (2,2,4,4).
            // Disjoint inputs, or inputs that only touch, give a result that is Empty.
            TCoordRectWrapper aResult = new TCoordRectWrapper();
            aResult.Value.Left = Math.Max(aCorrectedA.Value.Left, aCorrectedB.Value.Left);
            aResult.Value.Bottom = Math.Max(aCorrectedA.Value.Bottom, aCorrectedB.Value.Bottom);
            aResult.Value.Right = Math.Min(aCorrectedA.Value.Right, aCorrectedB.Value.Right);
            aResult.Value.Top = Math.Min(aCorrectedA.Value.Top, aCorrectedB.Value.Top);
            if (aResult.Empty)
            {
                aResult = TCoordRectWrapper.CreateEmpty();
            }

            return aResult;
        }

        public static TCoordRectWrapper operator -(TCoordRectWrapper a, TCoordRectWrapper b)
        {
            // Substraction of rectangles, The result is a rectangle
            TCoordRectWrapper aCorrectedA = a;
            aCorrectedA.CorrectPoints();

            TCoordRectWrapper aCorrectedB = b;
            aCorrectedB.CorrectPoints();

            // The checks run after normalizing, so an inverted A is first reordered and tested for
            // Empty only afterwards.
            if (aCorrectedA.Empty)
                return TCoordRectWrapper.CreateEmpty();
            if (aCorrectedB.Empty)
                return aCorrectedA;

            // Edge-touching rectangles pass this test, but their intersection is Empty, so the
            // next check returns A unchanged.
            if (!RectsIntersect(aCorrectedA, aCorrectedB))
                return aCorrectedA;

            TCoordRectWrapper aIntersectRect = aCorrectedA * aCorrectedB;

            if (aIntersectRect.Empty)
                return aCorrectedA;

            else if (aIntersectRect.Value.Left <= aCorrectedA.Value.Left &&
                     aIntersectRect.Value.Right >= aCorrectedA.Value.Right &&
                     aIntersectRect.Value.Bottom <= aCorrectedA.Value.Bottom &&
                     aIntersectRect.Value.Top >= aCorrectedA.Value.Top)
            {
                return TCoordRectWrapper.CreateEmpty();
            }

            // The result is always a single rectangle inside A. On each axis, A is trimmed only
            // when the overlap reaches exactly one of its edges: A (0,0,10,10) minus B
            // (5,-1,12,11) has overlap (5,0,10,10) and gives (0,0,5,10). A corner overlap trims
            // both axes: A minus (5,5,15,15) gives (0,0,5,5).
            TCoordRectWrapper aResult = aCorrectedA;
            if (aIntersectRect.Value.Left <= aCorrectedA.Value.Left && aIntersectRect.Value.Right < aCorrectedA.Value.Right)
            {
                aResult.Value.Left = aIntersectRect.Value.Right;
            }
            else if (aIntersectRect.Value.Right >= aCorrectedA.Value.Right && aIntersectRect.Value.Left > aCorrectedA.Value.Left)
            {
                aResult.Value.Right = aIntersectRect.Value.Left;
            }

            if (aIntersectRect.Value.Bottom <= aCorrectedA.Value.Bottom && aIntersectRect.Value.Top < aCorrectedA.Value.Top)
            {
                aResult.Value.Bottom = aIntersectRect.Value.Top;
            }
            else if (aIntersectRect.Value.Top >= aCorrectedA.Value.Top && aIntersectRect.Value.Bottom > aCorrectedA.Value.Bottom)
            {
                aResult.Value.Top = aIntersectRect.Value.Bottom;
            }

            aResult.CorrectPoints();
            if (aResult.Empty)
                return TCoordRectWrapper.CreateEmpty();
            return aResult;
        }

        /// <summary>
        /// Unary plus returns the operand unchanged.
        /// </summary>
        public static TCoordRectWrapper operator +(TCoordRectWrapper a)
        {
            return a;
        }
        
        /// <summary>
        /// Each coordinate is negated without swapping, so (1,2,3,4) becomes (-1,-2,-3,-4), which
        /// is Empty until CorrectPoints is called.
        /// </summary>
        public static TCoordRectWrapper operator -(TCoordRectWrapper a)
        {
            TCoordRectWrapper aResult = new TCoordRectWrapper();

            aResult.Value.lx = -a.Value.lx;
            aResult.Value.ly = -a.Value.ly;
            aResult.Value.hx = -a.Value.hx;
            aResult.Value.hy = -a.Value.hy;

            return aResult;
        }

        /// <summary>
        /// Compares the raw coordinates with no normalization. Two empty rectangles with different
        /// coordinates, such as the CreateEmpty sentinel and an all-zero rectangle, are therefore
        /// not equal.
        /// </summary>
        public static bool operator ==(TCoordRectWrapper a, TCoordRectWrapper b)
        {
            return a.Value.lx == b.Value.lx &&
                   a.Value.ly == b.Value.ly &&
                   a.Value.hx == b.Value.hx &&
                   a.Value.hy == b.Value.hy;
        }

        public static bool operator !=(TCoordRectWrapper a, TCoordRectWrapper b)
        {
            return !(a == b);
        }

        // For IEquatable
        public bool Equals(TCoordRectWrapper other)
        {
            // Delegates to == so that both ways of comparing agree.
            return this == other;
        }

        // For IEquatable
        public override bool Equals(object obj)
        {
            // Pattern matching
            if (obj is TCoordRectWrapper)
            {
                TCoordRectWrapper other = (TCoordRectWrapper)obj;
                return this.Equals(other);
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // Hashes the same four coordinates that == compares, so rectangles that are equal
            // always have equal hash codes.
            return HashCode.Combine(Value.lx, Value.ly, Value.hx, Value.hy);
        }
    }

}
