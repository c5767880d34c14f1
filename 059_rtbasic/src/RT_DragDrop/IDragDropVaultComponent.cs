using System.Runtime.InteropServices;

namespace RT_DragDrop
{
    /// <summary>
    /// A component dragged from a vault: a library component whose symbol is loaded from the
    /// vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropVaultComponent : IDragDropLibraryComponent
    {
    }
}
