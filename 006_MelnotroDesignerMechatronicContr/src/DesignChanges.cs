/*
 * Wraps an array of change items. Clone copies each item with DesignChangeItem.Clone and requires
 * Items to be non-null.
 */
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class DesignChanges
    {
        public DesignChangeItem[] Items { get; set; }

        public DesignChanges Clone()
        {
            return new DesignChanges()
            {
                Items = Items.Select(x => x.Clone()).ToArray()
            };
        }
    }
}
