// Stand-in for DevExpress.Pdf's printer settings (see the README's stand-ins): the printer settings the PDF viewer's
// page setup gives and its print takes (the system designer's print, 044).
using System.Drawing.Printing;

namespace DevExpress.Pdf
{
    public class PdfPrinterSettings
    {
        public PdfPrinterSettings()
            : this(new PrinterSettings())
        {
        }

        public PdfPrinterSettings(PrinterSettings settings)
        {
            Settings = settings;
        }

        /// <summary>
        /// The printer, pages and copies to print with.
        /// </summary>
        public PrinterSettings Settings { get; }
    }
}
