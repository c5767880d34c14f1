using System.Runtime.InteropServices;

namespace RT_XLibrariesInterfaces
{
    /// <summary>
    /// The host's provider of the type metadata of a library's entities, which an SDK entity may name (part 101's layers name
    /// none); no caller reads its members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IXLibTypeMetadataProvider : IXLibObject
    {
    }
}
