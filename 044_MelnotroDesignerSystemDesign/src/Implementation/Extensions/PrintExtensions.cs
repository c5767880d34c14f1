/*
 * Prints a PDF viewer's document through DXP.PrintUtils.PrintWithLongPathSupport. It passes the
 * underlying printer settings and a callback that runs the viewer's own Print.
 */
using DevExpress.Pdf;
using DevExpress.XtraPdfViewer;

namespace Melnotro.Designer.SystemDesign.Implementation.Extensions
{
    internal static class PrintExtensions
    {
        public static void PrintWithLongPathSupport(this PdfViewer pdfViewer, PdfPrinterSettings printerSettings)
        {
            DXP.PrintUtils.PrintWithLongPathSupport(printerSettings.Settings, () => pdfViewer.Print(printerSettings));
        }
    }
}
