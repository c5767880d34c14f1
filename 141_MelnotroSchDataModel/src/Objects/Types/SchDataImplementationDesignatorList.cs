/*
 * Holds an ordered list of designator strings with index, count and add access. Assign replaces
 * the contents with a copy of each string from another list, and ExportToString joins them with
 * commas. Duplicates and nulls are kept as given.
 */
using System.Collections.Generic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects.Types
{
    /// <summary>
    /// The implementation designators a map definer maps its interface designator to.
    /// </summary>
    class SchDataImplementationDesignatorList : ISchDataImplementationDesignatorList
    {
        private readonly List<string> values = new List<string>();

        public string GetValue(int argIndex)
        {
            // An index outside 0 to count minus 1 throws ArgumentOutOfRangeException from the List
            // indexer.
            return values[argIndex];
        }

        public int GetCount()
        {
            return values.Count;
        }

        public void Assign(ISchDataImplementationDesignatorList argSource)
        {
            // Clearing first makes Assign a replacement rather than an append.
            values.Clear();
            for (int i = 0; i < argSource.GetCount(); i++)
            {
                values.Add(argSource.GetValue(i));
            }
        }

        public void Add(string argValue)
        {
            values.Add(argValue);
        }

        public void Clear()
        {
            values.Clear();
        }

        /// <summary>
        /// The designators joined with ",".
        /// </summary>
        public string ExportToString()
        {
            // For example, A1 and B2 export as A1,B2, and an empty list exports as an empty
            // string.
            return string.Join(",", values);
        }
    }
}
