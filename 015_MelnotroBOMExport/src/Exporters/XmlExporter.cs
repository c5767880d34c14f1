/*
 * Registers the XML export with its name, description and the .xml extension. It reports the two
 * files that export writes: the requested .xml path and a sibling .xsl stylesheet.
 */
using System.Collections.Generic;
using System.IO;

namespace Melnotro.BOM.Export.Exporters
{
    internal sealed class XmlExporter : BomExporter<XmlExporterImpl>
    {
        public XmlExporter(string name, string description) : base(name, description, new[] {".xml"}, false, () => new XmlExporterImpl()) { }

        public override IEnumerable<string> GetOutputFileNames(IBomExportConfiguration configuration)
        {
            return new[]
            {
                GetOutputFileName(configuration, ".xml"), 
                GetOutputFileName(configuration, ".xsl")
            };
        }

        /// <summary>
        /// Only the last extension is replaced, so "out/bom.v2.xml" becomes "out/bom.v2.xsl".
        /// </summary>
        private static string GetOutputFileName(IBomExportConfiguration configuration, string extension)
        {
            return Path.ChangeExtension(configuration.OutputFile, extension);
        }
    }
}
