/*
 * Component-wise arithmetic returning new TLocation values; e.g. MoveBy on (5,7) by (2,-3) gives
 * (7,4).
 */
using rt_basic;

namespace Melnotro.Sch.Base.Extensions
{
    public static class TLocationExtensions
    {
        public static TLocation Subtract(this TLocation location, TLocation other)
        {
            return new TLocation { X = location.X - other.X, Y = location.Y - other.Y };
        }

        public static TLocation MoveBy(this TLocation loc, int dx, int dy)
        {
            return new TLocation { X = loc.X + dx, Y = loc.Y + dy };
        }
    }
}
