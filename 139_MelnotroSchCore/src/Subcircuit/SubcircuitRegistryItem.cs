/*
 * Holds a list of subcircuit infos and a flag, false by default, recording whether vault items
 * were updated.
 */
using RT_CommonInterfaces;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Subcircuit
{
    public class SubcircuitRegistryItem()
    {
        public bool VaultItemsUpdated { get; set; } = false;

        public List<ISubcircuitInfo> Infos { get; } = new List<ISubcircuitInfo>();
    }
}
