using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// The SVN provider, which the SVN database libraries check their working folders out with.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISVNVcsProvider : IVcsProvider
    {
    }
}
