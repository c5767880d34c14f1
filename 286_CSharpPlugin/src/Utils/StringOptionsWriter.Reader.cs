/*
 * Gives StringOptionsWriter the reading half of the options interface by parsing its current text
 * again with StringOptionsReader. Every read method forwards to a reader made from that text.
 */
using RT_CommonInterfaces;

namespace CSharpPlugin.Utils
{
    /// <summary>
    /// The host's IOptionsWriter is also an IOptionsReader: the writer reads back what it holds
    /// as StringOptionsReader reads the same text.
    /// </summary>
    internal partial class StringOptionsWriter
    {
        /// <summary>
        /// A new reader is built from ToString() on every access. Each read therefore sees every
        /// write made so far, but parses the whole text again; each forwarding method below touches
        /// Reader once, so it parses once per call.
        /// </summary>
        private StringOptionsReader Reader => new StringOptionsReader(ToString());

        public string GetFileName() => Reader.GetFileName();
        public IStrings GetSections(string argPath) => Reader.GetSections(argPath);
        public IStrings ReadAllValues(string argSectionName) => Reader.ReadAllValues(argSectionName);
        public bool ReadBoolean(string argSectionName, string argValueName, bool argDefaultValue) => Reader.ReadBoolean(argSectionName, argValueName, argDefaultValue);
        public double ReadDouble(string argSectionName, string argValueName, double argDefaultValue) => Reader.ReadDouble(argSectionName, argValueName, argDefaultValue);
        public int ReadInteger(string argSectionName, string argValueName, int argDefaultValue) => Reader.ReadInteger(argSectionName, argValueName, argDefaultValue);
        public string ReadSection(string argSectionName) => Reader.ReadSection(argSectionName);
        public string ReadString(string argSectionName, string argValueName, string argDefaultValue) => Reader.ReadString(argSectionName, argValueName, argDefaultValue);
        public bool SectionExists(string argSectionName) => Reader.SectionExists(argSectionName);
        public bool ValueExists(string argSectionName, string argValueName) => Reader.ValueExists(argSectionName, argValueName);
    }
}
