using System.Runtime.InteropServices;

namespace ObjectClassHash_intf
{
    /// <summary>
    /// The host's string-keyed hash map.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStringHashMapImplementation
    {
    }
}
