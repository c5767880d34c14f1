/*
 * Set of PCB documents, so adding an equal document again keeps a single entry.
 */
using System.Collections.Generic;

namespace KiCadLib.PCB
{
    internal class PCBDocumentList : HashSet<PCBDocument>
    {
    }
}
