/*
 * Tracks, per integer y coordinate, a free interval bounded on the left by PutAtStart and on the
 * right by PutAtEnd, then reports the largest amount by which any row's start has passed its end.
 * Rows are created lazily, open on the side not yet limited.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    internal class OverlapChecker
    {
        private readonly Dictionary<int, AvailableSpace> spaceByYCoordinate = new Dictionary<int, AvailableSpace>();
        private class AvailableSpace
        {
            int Start { get; set; } = int.MinValue;
            int End { get; set; } = int.MaxValue;

            public static AvailableSpace CreateInfiniteAtEnd(int start)
            {
                return new AvailableSpace { Start = start };
            }

            public static AvailableSpace CreateInfiniteAtStart(int end)
            {
                return new AvailableSpace { End = end };
            }

            /// <summary>
            /// Only tightens the interval: the start moves right when the new value is larger,
            /// returning true; otherwise nothing changes and false is returned.
            /// </summary>
            public bool TryLimitAtStart(int start)
            {
                if(Start < start)
                {
                    Start = start;
                    return true;
                }
                return false;
            }

            public bool TryLimitAtEnd(int end)
            {
                if (End > end)
                {
                    End = end;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Positive only when the limits cross, e.g. start 100 and end 80 give 20.
            /// </summary>
            public int MissingSpace => Start > End
                ? Start - End
                : 0;
        }
        public bool PutAtStart(int y, int start)
        {
            if (spaceByYCoordinate.TryGetValue(y, out var availableSpace))
                return availableSpace.TryLimitAtStart(start);

            spaceByYCoordinate.Add(y, AvailableSpace.CreateInfiniteAtEnd(start));
            return true;
        }

        public bool PutAtEnd(int y, int end)
        {
            if (spaceByYCoordinate.TryGetValue(y, out var availableSpace))
                return availableSpace.TryLimitAtEnd(end);

            spaceByYCoordinate.Add(y, AvailableSpace.CreateInfiniteAtStart(end));
            return true;
        }

        /// <summary>
        /// Enumerable.Max throws InvalidOperationException when no row has been recorded, so at
        /// least one Put call must come first.
        /// </summary>
        public int MaxOverlap() => spaceByYCoordinate.Max(i => i.Value.MissingSpace);
    }
}
