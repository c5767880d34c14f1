using System.Runtime.InteropServices;

namespace Rt_SiSupport
{
    /// <summary>
    /// Host interface of a signal integrity pin model: the pin it is for, its technology and its
    /// input and output models.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISiPinModel
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTechnology();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModel();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetInputModel();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputModel();
    }
}
