using System.Linq;
using TeldeZa.Helpers;
using PCBInterfaces;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

internal partial class LayerStackTableChangesApplier
{
    /// <summary>
    /// The board's layer stack table with the handle, or null.
    /// </summary>
    private IPCB_LayerStackTable FindLayerStackTableByHandle(string handle)
    {
        return DestinationBoard.GetBoardObjects2(null, prim => prim is IPCB_LayerStackTable && PcbHandles.GetHandle(prim) == handle)
            .FirstOrDefault() as IPCB_LayerStackTable;
    }
}
