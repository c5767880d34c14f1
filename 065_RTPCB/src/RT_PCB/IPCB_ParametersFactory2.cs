using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The parameters factory that also gives a primitive's parameters without any variant applied.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ParametersFactory2 : IPCB_ParametersFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PrimitiveParameters CreatePrimitiveParametersWithoutVariant([MarshalAs(UnmanagedType.Interface)] [In] IPCB_Primitive argPrimitive);
    }
}
