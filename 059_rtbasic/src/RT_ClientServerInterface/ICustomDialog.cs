using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A dialog the host creates by name and runs: Invoke shows it and answers the host's result
    /// code; the parameter string goes in and may come back changed.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICustomDialog
    {
        int Invoke([MarshalAs(UnmanagedType.BStr)] ref string argParams);
    }
}
