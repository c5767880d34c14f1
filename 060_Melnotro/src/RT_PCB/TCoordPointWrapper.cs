using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A point laid over the native TCoordPoint, as TCoordRectWrapper is laid over TCoordRect: x and
    /// y alias Value.x and Value.y, so the wrapper passes wherever the native point is expected.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct TCoordPointWrapper : IEquatable<TCoordPointWrapper>
    {
        [FieldOffset(0)]
        public int x;
        [FieldOffset(4)]
        public int y;

        [FieldOffset(0)]
        public TCoordPoint Value;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static implicit operator TCoordPointWrapper(TCoordPoint a)
        {
            return new TCoordPointWrapper() { Value = a };
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static implicit operator TCoordPoint(TCoordPointWrapper a)
        {
            return a.Value;
        }

        public static TCoordPointWrapper FactoryCreate(int x, int y)
        {
            return new TCoordPointWrapper() { x = x, y = y };
        }

        public static TCoordPointWrapper operator -(TCoordPointWrapper a) => FactoryCreate(-a.x, -a.y);

        public static TCoordPointWrapper operator -(TCoordPointWrapper a, TCoordPointWrapper b) => FactoryCreate(a.x - b.x, a.y - b.y);

        public static TCoordPointWrapper operator +(TCoordPointWrapper a, TCoordPointWrapper b) => FactoryCreate(a.x + b.x, a.y + b.y);

        /// <summary>
        /// Swaps x and y, then negates the new x: (x, y) becomes (-y, x), a quarter turn
        /// anticlockwise about the origin.
        /// </summary>
        public void SwapXYChangeSignX()
        {
            var oldX = x;
            x = -y;
            y = oldX;
        }

        /// <summary>
        /// Swaps x and y, then negates the new y: (x, y) becomes (y, -x), a quarter turn clockwise
        /// about the origin.
        /// </summary>
        public void SwapXYChangeSignY()
        {
            var oldX = x;
            x = y;
            y = -oldX;
        }

        public bool Equals(TCoordPointWrapper other) => x == other.x && y == other.y;

        public override bool Equals(object obj) => obj is TCoordPointWrapper other && Equals(other);

        public override int GetHashCode() => unchecked(x * 397 ^ y);

        public static bool operator ==(TCoordPointWrapper a, TCoordPointWrapper b) => a.Equals(b);

        public static bool operator !=(TCoordPointWrapper a, TCoordPointWrapper b) => !a.Equals(b);
    }
}
