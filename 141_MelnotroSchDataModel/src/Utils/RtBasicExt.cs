/*
 * Exposes one shared TLocation at X = 0, Y = 0 for reuse.
 */
using rt_basic;

namespace Melnotro.Sch.DataModel.Utils
{
    public static class RtBasicExt
    {
        public static readonly TLocation EmptyLocation = new() { X = 0, Y = 0 };
    }
}
