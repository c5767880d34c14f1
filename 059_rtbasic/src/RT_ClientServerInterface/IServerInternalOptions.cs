using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>A server module that hands the host the options it keeps (its options reader).</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerInternalOptions
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        object Internal_GetOptionsManager();
    }
}
