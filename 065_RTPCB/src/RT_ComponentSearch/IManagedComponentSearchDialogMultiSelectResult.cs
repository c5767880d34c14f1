using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// The components chosen in a multi-select managed component search dialog. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IManagedComponentSearchDialogMultiSelectResult
    {
    }
}
