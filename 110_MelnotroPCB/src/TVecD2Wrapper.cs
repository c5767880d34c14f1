using System;

namespace Melnotro.Pcb
{
    /// <summary>
    /// A two-dimensional vector on doubles: added to another, or scaled to a length along its own
    /// direction (a zero vector points along +x).
    /// </summary>
    public struct TVecD2Wrapper
    {
        public double x;
        public double y;

        public TVecD2Wrapper(double ax, double ay)
        {
            x = ax;
            y = ay;
        }

        public static TVecD2Wrapper operator +(TVecD2Wrapper a, TVecD2Wrapper b) => new TVecD2Wrapper(a.x + b.x, a.y + b.y);

        public TVecD2Wrapper SetLen(double aLength)
        {
            var length = Math.Sqrt(x * x + y * y);
            return length == 0 ? new TVecD2Wrapper(aLength, 0) : new TVecD2Wrapper(x * aLength / length, y * aLength / length);
        }
    }
}
