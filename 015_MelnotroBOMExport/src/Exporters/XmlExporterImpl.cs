/*
 * Builds one BomGrid from the manager and writes it twice: first as an XSL stylesheet beside the
 * output file, then as the XML data that links to that stylesheet. Both paths are returned.
 */
using System.IO;
using System.Threading.Tasks;

namespace Melnotro.BOM.Export.Exporters
{
    internal class XmlExporterImpl : BomExporterImpl
    {
        public override string[] Export()
        {
            var grid = new BomGrid(Manager);

            // The stylesheet shares the output file's name with an .xsl extension, so the XML can
            // link to it by file name alone.
            var xslFilePath = Path.ChangeExtension(Configuration.OutputFile, ".xsl");

            using (var stream = FileUtils.CreateWithDirectories(xslFilePath)) 
            using (var writer = new XslGridWriter(stream, grid)) 
            { 
                writer.WriteDocument();
            } 

            using (var stream = FileUtils.CreateWithDirectories(Configuration.OutputFile)) 
            using (var writer = new XmlGridWriter(stream, grid, xslFilePath)) 
            { 
                writer.WriteDocument();
            } 

            // HtmlExporterImpl finds the XML by this path and the stylesheet by its .xsl extension
            // in this array.
            return new []{ Configuration.OutputFile, xslFilePath };
        }

        public override Task<string[]> ExportAsync()
        {
            return Task<string[]>.Factory.StartNew(Export);
        }

        public override bool SupportsTemplate => false;
    }
}
