using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// The host's list of managed component identifiers, read by index.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IManagedComponentIdentifierList
    {
        int GetCount();
        ManagedComponentIdentifier GetItem([In] int index);
    }
}
