using System.Runtime.InteropServices;

namespace RT_XLibrariesInterfaces
{
    /// <summary>
    /// The host's provider of the entities of a library, which an SDK entity may name (part 101's layers name
    /// none); no caller reads its members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IXLibEntityProvider : IXLibObject
    {
    }
}
