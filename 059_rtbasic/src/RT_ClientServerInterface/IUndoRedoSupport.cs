using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A document whose undo and redo the host runs through the document's own commands: it names
    /// the commands (`Server:Command`) that the host's Undo and Redo run.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUndoRedoSupport
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommandName_Undo();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommandName_Redo();
    }
}
