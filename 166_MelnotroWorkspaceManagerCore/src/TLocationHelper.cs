/*
 * Creates TLocation values from X and Y, and compares two of them by both coordinates.
 */
using rt_basic;

namespace Melnotro.WorkspaceManager.Core
{
    public static class TLocationHelper
    {
        public static TLocation CreateLocation(int x, int y)
        {
            TLocation loc;
            loc.X = x;
            loc.Y = y;
            return loc;
        }

        /// <summary>Two locations are equal when both coordinates are.</summary>
        public static bool LocationEquals(TLocation a, TLocation b)
        {
            return a.X == b.X && a.Y == b.Y;
        }
    }
}
