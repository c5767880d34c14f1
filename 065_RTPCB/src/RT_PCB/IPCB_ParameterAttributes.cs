using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The named attributes the host keeps on a board parameter (such as whether it was imported).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ParameterAttributes
    {
        void SetAttribute([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
