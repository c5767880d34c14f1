using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Lets the user choose a storage path for documents of a kind; the path changes only when one was chosen.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStorageBrowserDialog
    {
        bool Run(string documentKind, ref string path);
    }
}
