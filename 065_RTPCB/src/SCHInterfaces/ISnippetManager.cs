using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The schematic snippets manager (the data model's SnippetManager). The callers in the tree use
    /// only the class.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISnippetManager
    {
    }
}
