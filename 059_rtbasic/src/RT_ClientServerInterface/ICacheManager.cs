using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A server that keeps data cached on this machine: the size of what it keeps, in bytes, and
    /// clearing it (the host's component search cache, the comments module).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICacheManager
    {
        long GetCacheSize();

        void ClearCache();
    }
}
