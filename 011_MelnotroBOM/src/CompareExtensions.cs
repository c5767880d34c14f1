using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM
{
    /// <summary>
    /// What a comparison of two BOMs asks of each side's manager.
    /// </summary>
    public static class CompareExtensions
    {
        /// <summary>
        /// Turns off auto grouping, clears the group order and includes alternatives, so each side
        /// of a comparison is laid out the same way.
        /// </summary>
        public static void SetManagerOptionsForCompare(this IBomManager bomManager)
        {
            bomManager.Options.AutoGroup = false;
            bomManager.Options.GroupOrder.Set(string.Empty);
            bomManager.Options.IncludeAlternatives = true;
        }

        /// <summary>
        /// The parameters the two BOMs are compared by: those both show (names match ignoring
        /// case), in the order the first shows them.
        /// </summary>
        public static IEnumerable<string> GetCompareParameters(this IBomManager bomManager, IBomManager bomManagerForCompare)
        {
            var other = new HashSet<string>(bomManagerForCompare.Options.VisibleOrder.Select(column => column.Item1), StringComparer.OrdinalIgnoreCase);
            return bomManager.Options.VisibleOrder.Select(column => column.Item1).Where(other.Contains).ToList();
        }
    }
}
