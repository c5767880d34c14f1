using System.Runtime.InteropServices;

namespace StringListContainer_intf
{
    /// <summary>
    /// The host's list of strings (the member classes of an object class cluster).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStringListContainerImplementation
    {
    }
}
