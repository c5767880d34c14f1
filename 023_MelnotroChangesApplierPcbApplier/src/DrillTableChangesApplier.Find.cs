using System.Linq;
using TeldeZa.Helpers;
using PCBInterfaces;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal partial class DrillTableChangesApplier
    {
        /// <summary>
        /// The board's drill table with the handle, or null.
        /// </summary>
        private IPCB_DrillTableSU FindDrillTableByHandle(string handle)
        {
            return DestinationBoard.GetBoardObjects2(null, prim => prim is IPCB_DrillTableSU && PcbHandles.GetHandle(prim) == handle)
                .FirstOrDefault() as IPCB_DrillTableSU;
        }
    }
}
