using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// The host list of recently used files. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRecentFilesManager
    {
        /// <summary>The path of the recent project in the slot; empty past the last one.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRecentProjectPath(int argIndex);
    }
}
