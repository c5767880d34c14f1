/*
 * Saves a schematic document in SVG format to an Svg subfolder of the output path, named from the
 * file prefix and the document name, records the file in the results and returns its path for the
 * PNG export.
 */
using TeldeZa.Contracts.Report; 
using RT_Comparison.Interfaces;
using Rt_Schematic;
using System;
using System.IO;
#nullable enable

namespace TeldeZa.Sch.Output
{
    internal class SvgOutputer
    {
        private readonly SchEnvironment environment;

        public SvgOutputer(SchEnvironment environment)
        {
            this.environment = environment;
        }

        public string Output(ISch_Document schDocument, string documentName, OutputConfig config, OutputResults results)
        {
            var subFolder = Path.Combine(config.OutputPath, "Svg");
            Directory.CreateDirectory(subFolder);
            var svgFileName = Path.Combine(subFolder, $"{config.FilePrefix}.{documentName}.svg");
            // Errors from saving are not caught here and reach the caller.
            this.environment.SchServer.SaveSchDocument(
                schDocument,
                svgFileName,
                FileFormatHelper.GetFileFormatDescription(TCMP_OutputFileFormat.Svg));
            results.AddOutputFile(TCMP_OutputFileFormat.Svg, svgFileName);
            return svgFileName;
        }
    }
}
