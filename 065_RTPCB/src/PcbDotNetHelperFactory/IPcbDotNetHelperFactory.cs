using System.Runtime.InteropServices;

namespace PcbDotNetHelperFactory
{
    /// <summary>
    /// Made by the board editor's native library (see Base.PcbDotNetHelpers.Factory); creates
    /// editor objects for .NET code.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPcbDotNetHelperFactory
    {
        /// <summary>
        /// A new empty board that belongs to no document.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Board CreateBoard();

        /// <summary>
        /// A new empty list of pad/via templates to drag onto the board editor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PadViaLibraryDragDrop.IDragDropPadViaTemplateList CreateDragDropPadViaTemplateList();
    }
}
