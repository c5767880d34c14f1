using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// The host's interface of the callback of the variant parameters of a part (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_VariantParameterCallback
    {
        void Invoke([MarshalAs(UnmanagedType.BStr)] string argParameterName, [MarshalAs(UnmanagedType.BStr)] string argVariantValue);
    }
}
