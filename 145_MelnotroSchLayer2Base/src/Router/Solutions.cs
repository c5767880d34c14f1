/*
 * Maps (x, y) grid points to their Solution and creates a default entry on first lookup, so
 * reading a point also adds it.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Layer2Base.Router
{
    public class Solutions
    {
        private readonly Dictionary<(int, int), Solution> dp = new Dictionary<(int, int), Solution>();

        internal Solution Get(int x, int y)
        {
            if (!dp.TryGetValue((x, y), out var solution))
            {
                dp[(x, y)] = solution = new Solution();
            }
            return solution;
        }

        public void Clear()
        {
            dp.Clear();
        }

        /// <summary>
        /// Returns the live dictionary, not a copy.
        /// </summary>
        public Dictionary<(int, int), Solution> GetSolutionPoints()
        {
            return dp;
        }
    }
}
