/*
 * Collects one import's header messages and top-level log sections, then totals their texts or
 * writes them to a file under the options given at construction.
 */
using System.Collections.Generic;
using System.IO;
using RT_Importer;

namespace SDKImporter.LogReport
{
    /// <summary>
    /// The log of one imported document: its header messages and sections, counted and written
    /// to a text file as the report options say.
    /// </summary>
    public class LogReport
    {
        private readonly ILogReportOption options;
        private readonly List<string> messages = new List<string>();
        private readonly List<LogSection> sections = new List<LogSection>();

        public LogReport(ILogReportOption options)
        {
            this.options = options;
        }

        public void AddMessage(string message)
        {
            messages.Add(message);
        }

        public void AddSection(ILogSection section)
        {
            // Only LogSection instances are kept, as counting and writing call its internal
            // members; any other ILogSection is dropped.
            if (section is LogSection logSection)
                sections.Add(logSection);
        }

        public ILogSection Internal_AddSection(string sectionName)
        {
            var section = new LogSection(sectionName);
            sections.Add(section);
            return section;
        }

        /// <summary>
        /// Adds to the caller's counters without zeroing them, so they should start at zero.
        /// </summary>
        public void GetReportStatus(ref int errors, ref int warnings, ref int events)
        {
            foreach (var section in sections)
                section.Count(ref errors, ref warnings, ref events);
        }

        /// <summary>
        /// Empties both lists; the options stay, so the report can be reused.
        /// </summary>
        public void Clear()
        {
            messages.Clear();
            sections.Clear();
        }

        /// <summary>
        /// Overwrites any existing file; header messages come first, then each section from an
        /// empty indent.
        /// </summary>
        public void WriteToFile(string fileName)
        {
            using (var writer = new StreamWriter(fileName, false))
            {
                foreach (var message in messages)
                    writer.WriteLine(message);
                foreach (var section in sections)
                    section.Write(writer, options, "");
            }
        }
    }
}
