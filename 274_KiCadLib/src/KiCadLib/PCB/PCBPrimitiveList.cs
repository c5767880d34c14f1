/*
 * Ordered list of primitives, used as a container's contents.
 */
using System.Collections.Generic;

namespace KiCadLib.PCB
{
    internal class PCBPrimitiveList : List<PCBPrimitive>
    {
    }
}
