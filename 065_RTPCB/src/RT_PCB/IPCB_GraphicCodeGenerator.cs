/*
 * Declares a COM interface that turns input text into QR or Data Matrix data strings, returning a
 * width through an out int, and checks whether text is accepted for Data Matrix.
 */
using Basic;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("DEC74B92-664D-4635-B1B1-752CDD1ECDB7")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GraphicCodeGenerator
    {
        string GetQrDataString([In] string argDataToQr, out int argDataStringWidth);

        string GetDataMatrixDataString([In] string argDataToDataMatrix, out int argDataStringWidth);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidDataMatrixString([In] string argDataToDataMatrix);
    }
}
