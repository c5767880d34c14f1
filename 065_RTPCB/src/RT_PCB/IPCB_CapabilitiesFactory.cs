/*
 * Declares a COM interface whose single call returns the supported texture file formats as an
 * IStrings interface pointer.
 */
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_PCB
{
    [ComVisible(true)]
    [Guid("6723426E-C0E6-4B00-A757-56DB32755E3F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CapabilitiesFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IStrings GetSupportedTextureFileFormats();
    }
}
