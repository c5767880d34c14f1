/*
 * Wraps a fixed snapshot of entries as an ISdEntryList and hands out AdapterFactory adapters one
 * index at a time.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    public class EntryList : ISdEntryList
    {
        private readonly BaseEntry[] entries;

        public EntryList(IEnumerable<BaseEntry> entries)
        {
            // Nulls are dropped and the rest are copied into an array. Later changes to the source
            // sequence are not seen, and indexes count only the non-null entries.
            this.entries = entries.Where(e => e != null).ToArray();
        }

        public int GetCount()
        {
            return entries.Length;
        }

        public ISdEntry Get(int argIndex)
        {
            // An index outside 0..GetCount()-1 throws IndexOutOfRangeException from the array
            // access.
            return AdapterFactory.GetAdapter<ISdEntry>(entries[argIndex]);
        }
    }
}
