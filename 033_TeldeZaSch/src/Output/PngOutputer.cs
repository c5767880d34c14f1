/*
 * Exports a schematic document as a PNG preview within a maximum width and height read from the
 * report config, and records the file in the results. A missing or non-integer size parameter is
 * logged and ends the call with nothing written or recorded. The image goes to a Png subfolder of
 * the output path. An exception from the export is logged, and the file name is still added to the
 * results.
 */
using TeldeZa.Contracts.Report;
using RT_Comparison.Interfaces;
using Rt_Schematic;
using System;
using System.IO;
#nullable enable

namespace TeldeZa.Sch.Output
{
    internal class PngOutputer
    {        
        private readonly SchEnvironment environment;

        public PngOutputer(SchEnvironment environment)
        {
            this.environment = environment;
        }

        private bool GetParameterAsInt(OutputConfig config, string paramName, out int value)
        {
            // A missing parameter leaves the value at Int32.MinValue and a failed parse leaves it
            // at 0; callers use the value only when true is returned.
            value = Int32.MinValue;
            string paramValue;
            if (!config.GetParameterValue(paramName, out paramValue))
            {
                this.environment.LogWarn("Parameter not found: " + paramName);
                return false;
            }

            var success = Int32.TryParse(paramValue, out value);
            if (!success)
            {
                this.environment.LogError("Parameter " + paramName + " is not an integer: " + paramValue);
                return false;
            }

            this.environment.LogInfo($"{paramName}={value}");
            return true;
        }        

        public void Output(string svgFileName, 
            ISch_Document schDocument, 
            string documentName, 
            OutputConfig config, 
            OutputResults results)
        {
            this.environment.LogInfo($"Export the {documentName} to PNG...");

            int maxPreviewWidth;
            bool success = GetParameterAsInt(config, "MaxPreviewWidth", out maxPreviewWidth);
            if (!success)
                return;
            int maxPreviewHeight;
            success = GetParameterAsInt(config, "MaxPreviewHeight", out maxPreviewHeight);
            if (!success)
                return;

            var subFolder = Path.Combine(config.OutputPath, "Png");
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(subFolder);
            // Example: prefix R1 and document Main.SchDoc give the file R1.Main.SchDoc.png in the
            // Png subfolder.
            var pngFileName = Path.Combine(subFolder, $"{config.FilePrefix}.{documentName}.png");

            // The export settings reach the server as the text of the serialized ParameterList,
            // with the size limits added as float values.
            DXP.ParameterList parameters = new DXP.ParameterList();
            parameters.AddParameter("Format", "PNG");
            parameters.AddParameter("FileName", pngFileName);
            parameters.AddParameter("MaxImageWidth", (float)maxPreviewWidth);
            parameters.AddParameter("MaxImageHeight", (float)maxPreviewHeight);
            try
            {
                this.environment.SchServer.ExportSchObject(schDocument, parameters.ToString());
            }
            catch (Exception e)
            {
                this.environment.LogError($"Cannot export the preview: {e}");
            }

            // The path is recorded after the try block, so it is added even when the export threw.
            results.AddOutputFile(TCMP_OutputFileFormat.Png, pngFileName);
            this.environment.LogInfo($"Export completed.");
        }
    }
}
