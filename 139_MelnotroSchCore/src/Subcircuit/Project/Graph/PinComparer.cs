/*
 * Orders pins by pin id, ignoring case, and then by ascending node index. Indices come from a list
 * search and are -1 or greater, so the subtraction cannot overflow.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Subcircuit.Project.Graph
{
    class PinComparer : IComparer<PinInfo>
    {
        public int Compare(PinInfo pin1, PinInfo pin2)
        {
            var compareResult = System.StringComparer.OrdinalIgnoreCase.Compare(pin1.PinId, pin2.PinId);
            if (compareResult != 0)
            {
                return compareResult;
            }

            return pin1.NodeIndex - pin2.NodeIndex;
        }
    }
}
