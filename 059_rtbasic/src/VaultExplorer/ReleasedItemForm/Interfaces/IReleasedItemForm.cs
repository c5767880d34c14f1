using System.Runtime.InteropServices;

namespace VaultExplorer.ReleasedItemForm.Interfaces
{
    /// <summary>
    /// The host's form for a released vault item.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReleasedItemForm
    {
    }
}
