using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// What the host creates by name to get the client's internal options.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternalOptionsFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IInternalOptions GetInternalOptions();
    }
}
