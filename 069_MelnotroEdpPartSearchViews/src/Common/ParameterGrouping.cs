/*
 * Holds parameter names grouped under keys and merges further groupings in without creating
 * duplicates.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.PartSearch.Views.Common
{
    public class ParameterGrouping
    {
        public IDictionary<string, IList<string>> Groups { get; set; }

        /// <summary>The number of the grid's columns shown with this grouping (the compare view sets it).</summary>
        public int VisibleColumnCount { get; set; }

        public static ParameterGrouping CreateEmpty()
        {
            return new ParameterGrouping
            {
                Groups = new Dictionary<string, IList<string>>()
            };
        }

        /// <summary>
        /// Groups must not be null, which CreateEmpty ensures. Existing order is kept and new
        /// values are appended: {A:[x]} merged with {A:[x,y], B:[z]} gives {A:[x,y], B:[z]}.
        /// Repeats within the addition are skipped too.
        /// </summary>
        public void Merge(IDictionary<string, IList<string>> addition)
        {
            foreach (var kv in addition)
            {
                var key = kv.Key;

                if (!Groups.ContainsKey(key))
                {
                    Groups[key] = new List<string>();
                }

                foreach (var val in kv.Value)
                {
                    if (!Groups[key].Contains(val))
                    {
                        Groups[key].Add(val);
                    }
                }
            }
        }
    }
}
