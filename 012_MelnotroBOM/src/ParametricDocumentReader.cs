using System.IO;

namespace Melnotro.BOM
{
    /// <summary>
    /// Reads the records of a parametric document: one a line, "RECORD=name" first, then the
    /// record's name=value pairs joined by '|' (values in quotes where needed, a quoted value may
    /// span lines). Blank lines are skipped.
    /// </summary>
    public sealed class ParametricDocumentReader
    {
        internal const string RecordParameterName = "RECORD";
        private const char QuoteChar = '"';
        private readonly TextReader reader;

        public ParametricDocumentReader(TextReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Reads the next record; false at the end of the document.
        /// </summary>
        public bool ReadRecord(out string recordName, out IParameterList parameters)
        {
            string line;
            while ((line = reader.ReadLine()) != null && string.IsNullOrWhiteSpace(line))
            {
            }

            if (line == null)
            {
                recordName = null;
                parameters = null;
                return false;
            }

            // An odd number of quote characters leaves a quoted value open: it goes on on the next line.
            string next;
            while (CountQuotes(line) % 2 != 0 && (next = reader.ReadLine()) != null)
                line += "\r\n" + next;

            var list = ParameterList.FromString(line, ParameterList.DefaultDelimiter, true, QuoteChar);
            recordName = list.Get(RecordParameterName, "");
            list.Remove(RecordParameterName);
            parameters = list;
            return true;
        }

        private static int CountQuotes(string text)
        {
            var count = 0;
            foreach (var c in text)
                if (c == QuoteChar)
                    count++;
            return count;
        }
    }
}
