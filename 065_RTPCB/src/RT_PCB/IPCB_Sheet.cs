/*
 * Declares getters and setters for the sheet's origin, size, visibility and lock flag. As an
 * IUnknown-based interface, its members are reached by slot in declaration order.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The board's sheet, from IPCB_Board.GetState_PCBSheet. Position and size are in board
    /// coordinates.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Sheet
    {
        /// <summary>
        /// Positions and sizes are plain ints, and the interface itself places no range or sign
        /// limit on them.
        /// </summary>
        int GetState_SheetX();

        void SetState_SheetX(int argValue);

        int GetState_SheetY();

        void SetState_SheetY(int argValue);

        int GetState_SheetWidth();

        void SetState_SheetWidth(int argValue);

        int GetState_SheetHeight();

        void SetState_SheetHeight(int argValue);

        /// <summary>
        /// Flags cross as single bytes rather than the interop default boolean size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowSheet();

        void SetState_ShowSheet([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockSheet();

        void SetState_LockSheet([MarshalAs(UnmanagedType.I1)] bool argValue);

        void UpdateSheetPosition();
    }
}
