/*
 * Produces an HTML file by running the base XML export next to the requested output and then
 * applying the generated XSL stylesheet to the generated XML. The requested path is swapped for an
 * .xml path only for the base export and is restored in a finally block, even if the export fails.
 * The intermediate XML and XSL files are then deleted, so only the HTML path is returned.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Xsl;

namespace Melnotro.BOM.Export.Exporters
{
    internal sealed class HtmlExporterImpl : XmlExporterImpl
    {
        public override string[] Export()
        {
            var orgOutputFile = Configuration.OutputFile;

            // For a requested "bom.html" the base export writes "bom.xml" and, beside it,
            // "bom.xsl".
            Configuration.OutputFile = Path.ChangeExtension(orgOutputFile, ".xml");

            try
            {
                var generatedFilePaths = base.Export();

                // First throws if no returned path matches the swapped .xml path.
                var xmlFilePath = generatedFilePaths.First(fn => string.Equals(fn, Configuration.OutputFile, StringComparison.OrdinalIgnoreCase));

                var xslFilePath = generatedFilePaths.First(fn => string.Equals(Path.GetExtension(fn), ".xsl", StringComparison.OrdinalIgnoreCase));

                TransformToHtmlFile(xmlFilePath, xslFilePath, orgOutputFile);

                generatedFilePaths.ForEach(File.Delete);
            }
            finally
            {
                // Restoring here keeps the configuration unchanged for the caller, whether the
                // transform succeeds or throws.
                Configuration.OutputFile = orgOutputFile;
            }

            // After the restore this is the originally requested HTML path.
            return new[] {Configuration.OutputFile};
        }

        public override Task<string[]> ExportAsync()
        {
            return Task<string[]>.Factory.StartNew(Export);
        }

        private static void TransformToHtmlFile(string xmlFilePath, string xslFilePath, string htmlFilePath)
        {
            var xslt = new XslCompiledTransform();

            xslt.Load(xslFilePath);

            // DTD parsing is enabled because the XML carries an internal DTD subset, and a null
            // resolver stops any external resources from being fetched.
            using var xmlReader = new XmlTextReader(xmlFilePath) {DtdProcessing = DtdProcessing.Parse, XmlResolver = null};

            using var writer = new XmlTextWriter(htmlFilePath, System.Text.Encoding.UTF8) {Formatting = Formatting.Indented, Indentation = 2, IndentChar = ' '};

            // The doctype is written before the transform output, so the HTML starts with
            // <!DOCTYPE html>.
            writer.WriteDocType("html", null, null, null);
                
            xslt.Transform(xmlReader, writer);
        }
    }
}
