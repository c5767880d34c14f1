using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A document that gives back what it holds (handlers, viewers, caches) when the host asks,
    /// before it is closed or when memory runs low.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReleaseResources
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportReleaseResources();

        void ReleaseResources([MarshalAs(UnmanagedType.I1)] bool argForceRelease);
    }
}
