using System.IO;

namespace Melnotro.BOM
{
    /// <summary>
    /// Writes the records of a parametric document in the form <see cref="ParametricDocumentReader"/>
    /// reads.
    /// </summary>
    public sealed class ParametricDocumentWriter
    {
        private readonly TextWriter writer;

        public ParametricDocumentWriter(TextWriter writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// Writes one record; with <paramref name="nameToUpper"/> the parameter names are written in
        /// upper case (they are read back ignoring case).
        /// </summary>
        public void WriteRecord(string recordName, IParameterList parameters, bool nameToUpper = true)
        {
            var record = new ParameterList();
            record.Add(ParametricDocumentReader.RecordParameterName, recordName);
            record.SetParameters(parameters, clear: false);
            writer.WriteLine(record.AsString(nameToUpper, true));
        }
    }
}
