using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a board's extended interface given as an argument.
    /// </summary>
    public static class IPCB_BoardExHelper
    {
        public static IPCB_FullComponents GetState_FullComponents(IPCB_BoardEx board) => board.GetState_FullComponents();
    }
}
