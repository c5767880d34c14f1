/*
 * Holds one node of the import log tree: plain messages, typed texts and child sections, each in
 * the order added. Counting and writing both walk the tree depth first, a section's own entries
 * before its children, so a report can total errors, warnings and events or print them indented by
 * depth.
 */
using System.Collections.Generic;
using System.IO;
using RT_Importer;

namespace SDKImporter.LogReport
{
    /// <summary>
    /// A named section of the import log: its messages, texts and sub-sections in the order added.
    /// </summary>
    public class LogSection : ILogSection
    {
        /// <summary>
        /// Plain messages are always written and never counted, unlike the typed texts below.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        private readonly List<LogText> logTexts = new List<LogText>();
        private readonly List<LogSection> subSections = new List<LogSection>();

        public LogSection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Returns the list itself, so items a caller adds through it are counted and written too.
        /// </summary>
        public IList<LogText> LogTexts { get { return logTexts; } }

        public void AddLogMessage(string argMessage)
        {
            messages.Add(argMessage);
        }

        public void AddLogText(TLogTextType argType, string argText)
        {
            logTexts.Add(new LogText(argType, argText));
        }

        public ILogSection AddSubSection(string argName)
        {
            var section = new LogSection(argName);
            subSections.Add(section);
            return section;
        }

        /// <summary>
        /// Any type other than error or warning adds to events; a section with one error, one event
        /// and a sub-section holding one warning raises the totals by 1, 1 and 1.
        /// </summary>
        internal void Count(ref int errors, ref int warnings, ref int events)
        {
            foreach (var text in logTexts)
            {
                if (text.TextType == TLogTextType.eLogTextType_Error) errors++;
                else if (text.TextType == TLogTextType.eLogTextType_Warning) warnings++;
                else events++;
            }
            foreach (var section in subSections)
                section.Count(ref errors, ref warnings, ref events);
        }

        /// <summary>
        /// Writes the section indented by its depth; a kind of text the options turn off is not written.
        /// </summary>
        internal void Write(TextWriter writer, ILogReportOption options, string indent)
        {
            writer.WriteLine(indent + Name);
            // Each level adds two spaces: a root written with an empty indent puts its entries at
            // two spaces and its sub-section's entries at four.
            string inner = indent + "  ";
            foreach (var message in messages)
                writer.WriteLine(inner + message);
            foreach (var text in logTexts)
            {
                switch (text.TextType)
                {
                    case TLogTextType.eLogTextType_Error:
                        if (options.Get_LogAllErrors()) writer.WriteLine(inner + "Error: " + text.Text);
                        break;
                    case TLogTextType.eLogTextType_Warning:
                        if (options.Get_LogAllWarnings()) writer.WriteLine(inner + "Warning: " + text.Text);
                        break;
                    default:
                        if (options.Get_LogAllEvents()) writer.WriteLine(inner + "Event: " + text.Text);
                        break;
                }
            }
            foreach (var section in subSections)
                section.Write(writer, options, inner);
        }
    }
}
