using System.Linq;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a board's extended interface given as an argument.
    /// </summary>
    public static class IPCB_BoardExHelper
    {
        public static IPCB_FullComponents GetState_FullComponents(IPCB_BoardEx board) => board.GetState_FullComponents();

        /// <summary>
        /// The set goes to the host as its bit set.
        /// </summary>
        public static void SetState_Navigate_HighlightObjectListEx(IPCB_BoardEx board, EDP.THighlightMethodSet argHighlightMethods, bool argClearExisting, bool argHighBoardOutline, bool argClearExistingHighlights, bool argFullUpdate) =>
            board.SetState_Navigate_HighlightObjectListEx(new RT_Workspace.THighlightMethodSet(argHighlightMethods.ToArray()), argClearExisting, argHighBoardOutline, argClearExistingHighlights, argFullUpdate);
    }
}
