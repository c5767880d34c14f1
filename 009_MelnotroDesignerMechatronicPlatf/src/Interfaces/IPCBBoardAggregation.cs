/*
 * Holds an IPCB_Board and an IPCB_BoardEx2 reference as two settable properties.
 */
using PCB;

namespace Melnotro.Designer.Mechatronic.Platform.Interfaces
{
    public interface IPCBBoardAggregation
    {
        IPCB_Board PcbBoard { get; set; }

        IPCB_BoardEx2 PcbBoardEx2 { get; set; }
    }
}
