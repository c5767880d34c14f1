/*
 * Writes the bill of materials as a CSV file by creating the output file and its directories, then
 * writing a quoted preamble and column row, followed by one quoted row per schema component, all
 * through one writer that is closed with the stream.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Export.SimpleBOM
{
    //
    // Generate a very simple real CSV file somewhat similar to the Excel BOM.
    //
    // The template mechanism does not apply and OutputFile is always a CSV.
    //
    internal sealed class SimpleCsvExporterImpl : BomExporterAsyncImpl
    {
        public override async Task<string[]> ExportAsync()
        {
            using (FileStream stream = Melnotro.BOM.FileUtils.CreateWithDirectories(Configuration.OutputFile))
            using (StreamWriter writer = new StreamWriter(stream))
            {
                await WriteHeader(writer, Manager.Schema).ConfigureAwait(false);
                await WriteData(writer, Manager.Schema).ConfigureAwait(false);

                // The single path written is the whole result, since no template adds files.
                return new string[] { Configuration.OutputFile };
            }
        }

        public override bool SupportsTemplate => false;

        private async Task WriteHeader(TextWriter writer, IBomSchema schema)
        {
            // This column order must match the field order built in WriteData, where Pattern takes
            // Footprint and Components takes Designator.
            const string columns = "\"Comment\",\"Pattern\",\"Quantity\",\"Components\",\"Description\"\r\n\r\n";

            var preamble = $"\"Bill of Material for {schema.DocumentFileName}\"\r\n" +
                           $"\"On {schema.CreatedAt.ToShortDateString()} at {schema.CreatedAt.ToLongTimeString()}\"\r\n\r\n";

            var header = preamble + columns;

            await writer.WriteLineAsync(header).ConfigureAwait(false);
        }

        private async Task WriteData(TextWriter writer, IBomSchema schema)
        {
            foreach (var component in schema.Components)
            {
                // Doubling embedded quotes keeps each value inside its quoted field, so 10"x
                // becomes "10""x"; a null parameter becomes an empty field.
                var comment     = component.Parameters.StrValue["Comment"]?.Replace("\"", "\"\"");
                var designator  = component.Parameters.StrValue["Designator"]?.Replace("\"", "\"\"");
                var description = component.Parameters.StrValue["Description"]?.Replace("\"", "\"\"");
                var footprint   = component.Parameters.StrValue["Footprint"]?.Replace("\"", "\"\"");

                var line = $"\"{comment}\",\"{footprint}\",\"{component.Quantity}\",\"{designator}\",\"{description}\"";

                await writer.WriteLineAsync(line).ConfigureAwait(false);
            }
        }
    }
}
