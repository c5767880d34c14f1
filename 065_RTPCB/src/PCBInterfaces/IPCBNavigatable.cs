using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    /// <summary>
    /// The PCB navigator view (a board document's view "PCBNavigator"): it shows and highlights an
    /// xSignal of a class, or a from-to of a net.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBNavigatable
    {
        void NavigateToxSignal([MarshalAs(UnmanagedType.BStr)] string argClassName, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.I1)] bool argHighlight);

        void NavigateToFromTo([MarshalAs(UnmanagedType.BStr)] string argNet, [MarshalAs(UnmanagedType.BStr)] string argFrom, [MarshalAs(UnmanagedType.BStr)] string argTo, [MarshalAs(UnmanagedType.I1)] bool argHighlight);
    }
}
