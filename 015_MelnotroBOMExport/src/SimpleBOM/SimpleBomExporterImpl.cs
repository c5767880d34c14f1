/*
 * Writes a fixed-width plain-text bill of materials to the configured output file. The file has a
 * title block with the schema's document name and creation time, a column heading row, and then
 * rows for each schema component. ExportAsync writes the header before the data through one shared
 * StreamWriter and returns the single path it wrote. A group component lists its members'
 * designators, wrapped onto indented continuation lines that stay inside the Components column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Export.SimpleBOM
{
    /// <summary>
    /// Class SimpleBomExporterImpl
    /// </summary>
    internal sealed class SimpleBomExporterImpl : BomExporterAsyncImpl
    {
        /// <inheritdoc />
        public override async Task<string[]> ExportAsync()
        {
            using var stream = FileUtils.CreateWithDirectories(Configuration.OutputFile);            
            // The writer is declared after the stream, so it is disposed first when the method
            // ends, which flushes buffered text into the file before the stream closes.
            using var writer = new StreamWriter(stream);
            
            await WriteHeader(writer, Manager.Schema).ConfigureAwait(false);
            await WriteData(writer, Manager.Schema).ConfigureAwait(false);

            return new[] { Configuration.OutputFile };
        }

        /// <inheritdoc />
        public override bool SupportsTemplate => false;

        private async Task WriteHeader(TextWriter writer, IBomSchema schema)
        {
            var headerString =
                $"Bill of Material for {schema.DocumentFileName}\r\n" + $"On {schema.CreatedAt.ToShortDateString()} at {schema.CreatedAt.ToLongTimeString()}\r\n\r\n"
                + " Comment             Pattern     Quantity  Components                   Description" + "\r\n-----------------------------------------------------------------------------------\r\n";

            // The header string already ends in a line break and WriteLineAsync adds another,
            // which leaves a blank line between the dashed rule and the first component row.
            await writer.WriteLineAsync(headerString).ConfigureAwait(false);
        }

        private async Task WriteData(TextWriter writer, IBomSchema schema)
        {
            foreach (var component in schema.Components)
            {
                var designatorLines = new List<String>();
                string editedDesignatorString;
                if (component.IsGroup())
                {
                    editedDesignatorString = "";
                    foreach (var subComponent in component.AsGroup().Components)
                    {
                        var designator = subComponent.Parameters.StrValue["Designator"];
                        // A new designator line starts when the current text plus the next
                        // designator would exceed 27 characters. The ", " separator is not
                        // counted: with 24 characters on the line and a 3-character designator, 27
                        // is not over the limit, so the designator is appended and the line grows
                        // to 29.
                        if ((editedDesignatorString.Length + designator.Length) > 27)
                        {
                            designatorLines.Add(editedDesignatorString);
                            editedDesignatorString = "";
                        }

                        if (editedDesignatorString != "")
                        {
                            editedDesignatorString += ", ";
                        }

                        editedDesignatorString += designator;
                    }
                }
                else
                {
                    editedDesignatorString = component.Parameters.StrValue["Designator"];
                }

                // Only a non-empty remainder becomes a line, so a component whose designator text
                // is empty produces no output row at all.
                if (editedDesignatorString != "")
                {
                    designatorLines.Add(editedDesignatorString);
                }

                for (var i = 0; i < designatorLines.Count; ++i)
                {
                    if (i == 0)
                    {
                        // Only the first designator line carries comment, footprint, quantity and
                        // description. PadRight and PadLeft widen values but never cut them, so a
                        // longer value pushes the later columns to the right.
                        await writer
                              .WriteLineAsync(
                                              $" {component.Parameters.StrValue["Comment"].PadRight(19)} {component.Parameters.StrValue["Footprint"].PadRight(13)} {component.Quantity.ToString().PadLeft(4)}    {designatorLines[i].PadRight(28)} {component.Parameters.StrValue["Description"]}")
                              .ConfigureAwait(false);
                    }
                    else
                    {
                        // The 43 spaces equal the first row's prefix of 1 + 19 + 1 + 13 + 1 + 4 +
                        // 4, so continuation designators line up under the Components column.
                        await writer.WriteLineAsync(new string(' ', 43) + designatorLines[i]).ConfigureAwait(false);
                    }
                }
            }
        }
    }
}
