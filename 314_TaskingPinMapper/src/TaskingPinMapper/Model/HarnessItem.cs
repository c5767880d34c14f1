/*
 * A named harness and its entries; the entry list is created once, and only the reference is
 * read-only.
 */
using System.Collections.Generic;

namespace TaskingPinMapper.Model
{
    public class HarnessItem
    {
        public string Name { get; set; }
        public List<HarnessEntryItem> Entries
        {
            get { return entries; }
        }

        List<HarnessEntryItem> entries = new List<HarnessEntryItem>();
    }
}
