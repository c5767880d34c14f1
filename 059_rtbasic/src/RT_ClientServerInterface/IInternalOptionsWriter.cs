using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Writes new values of the registered internal options by name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternalOptionsWriter
    {
    }
}
