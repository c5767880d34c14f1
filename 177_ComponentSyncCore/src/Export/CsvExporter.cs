/*
 * Writes rows of arbitrary values to a CSV file. Each WriteLine call turns every value into
 * invariant-culture text, writes it as one field and then ends the record. The file is only
 * flushed and closed when Dispose is called.
 */
using System;
using System.IO;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;

namespace ComponentSync.Core.Export
{
    public class CsvExporter : IDisposable
    {
        private readonly StreamWriter streamWriter;
        private readonly CsvWriter csvWriter;

        public CsvExporter(string filePath)
        {
            // FileMode.Create overwrites any existing file, and the UTF-8 text is written without
            // a byte-order mark.
            this.streamWriter = new StreamWriter(new FileStream(filePath, FileMode.Create), new UTF8Encoding(false));
            this.csvWriter = new CsvWriter(this.streamWriter, new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void WriteLine(object[] values)
        {
            foreach (object value in values)
            {
                this.csvWriter.WriteField(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }

            this.csvWriter.NextRecord();
        }

        public void Dispose()
        {
            // The CSV writer is disposed before the stream it writes into.
            this.csvWriter?.Dispose();
            this.streamWriter?.Dispose();
        }
    }
}
