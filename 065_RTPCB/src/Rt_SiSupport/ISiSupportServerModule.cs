using System.Runtime.InteropServices;

namespace Rt_SiSupport
{
    /// <summary>
    /// Host interface of the signal integrity support server module ("SiSupport"): it reads a pin
    /// model from its parameter text.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISiSupportServerModule
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISiPinModel CreateSiPinModel([In, MarshalAs(UnmanagedType.BStr)] string argParameters);
    }
}
