// Stand-in for DevExpress.XtraPdfViewer's PDF viewer control (see the README's stand-ins): the members the system
// designer's print (044) calls. It holds the document it loads; no user sits at the stand-in, so its page setup
// dialog is answered as cancelled (null), and it has no PDF renderer, so a print sends nothing to a printer.
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Pdf;

namespace DevExpress.XtraPdfViewer
{
    public class PdfViewer : Control
    {
        /// <summary>
        /// The file of the loaded document; null before a document is loaded.
        /// </summary>
        public string DocumentFilePath { get; private set; }

        public void LoadDocument(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("The PDF document does not exist.", path);
            DocumentFilePath = path;
        }

        /// <summary>
        /// The page setup dialog; null when it is cancelled, as it is at the stand-in.
        /// </summary>
        public PdfPrinterSettings ShowPrintPageSetupDialog() => null;

        public void Print() => Print(new PdfPrinterSettings());

        public void Print(PdfPrinterSettings printerSettings)
        {
            if (DocumentFilePath == null)
                throw new InvalidOperationException("No document is loaded.");
        }
    }
}
