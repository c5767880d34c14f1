using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Writes a sectioned Name=Value file (a project file ...): the values are kept in memory in the
    /// order they are first written (a section or name written again keeps its place; names are
    /// matched in any case), read back from there (the writer is also an options reader) and
    /// SaveToFile writes them all. Booleans are written as 1 and 0 (read as false from 0 or a text
    /// starting with f), numbers in the invariant culture.
    /// </summary>
    public class IniFileWriter : IOptionsWriter
    {
        private readonly string fileName;
        private readonly Encoding encoding;
        private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections =
            new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        public IniFileWriter(string aFileName, Encoding aEncoding)
        {
            fileName = aFileName;
            encoding = aEncoding;
        }

        public void WriteString(string argSection, string argName, string argValue)
        {
            var keys = GetSection(argSection);
            int index = keys.FindIndex(k => string.Equals(k.Key, argName, StringComparison.OrdinalIgnoreCase));
            var pair = new KeyValuePair<string, string>(argName, argValue ?? string.Empty);
            if (index >= 0)
                keys[index] = pair;
            else
                keys.Add(pair);
        }

        public void WriteBoolean(string argSection, string argName, bool argValue) => WriteString(argSection, argName, argValue ? "1" : "0");

        public void WriteInteger(string argSection, string argName, int argValue) => WriteString(argSection, argName, argValue.ToString(CultureInfo.InvariantCulture));

        public void WriteDouble(string argSection, string argName, double argValue) => WriteString(argSection, argName, argValue.ToString("R", CultureInfo.InvariantCulture));

        public bool ReadBoolean(string argSection, string argName, bool argDefault)
        {
            string value = Read(argSection, argName);
            return value == null ? argDefault : value != "0" && !value.StartsWith("f", StringComparison.OrdinalIgnoreCase);
        }

        public int ReadInteger(string argSection, string argName, int argDefault) =>
            int.TryParse(Read(argSection, argName), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : argDefault;

        public double ReadDouble(string argSection, string argName, double argDefault) =>
            double.TryParse(Read(argSection, argName), NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : argDefault;

        public string ReadString(string argSection, string argName, string argDefault = null) => Read(argSection, argName) ?? argDefault;

        public bool ValueExists(string argSection, string argName) => Read(argSection, argName) != null;

        public bool SectionExists(string argSection) => FindSection(argSection) != null;

        /// <summary>The names of the section, a line each.</summary>
        public string ReadSection(string argSection)
        {
            var keys = FindSection(argSection);
            return keys == null ? string.Empty : string.Join("\r\n", keys.ConvertAll(k => k.Key));
        }

        /// <summary>The names of the sections that start with the prefix.</summary>
        public IStrings GetSections(string argPrefix)
        {
            var result = new DXP.TStringList();
            foreach (var section in sections)
            {
                if (section.Key.StartsWith(argPrefix ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                    result.Add(section.Key);
            }
            return result;
        }

        /// <summary>The section's values as Name=Value strings.</summary>
        public IStrings ReadAllValues(string argSection)
        {
            var result = new DXP.TStringList();
            foreach (var key in FindSection(argSection) ?? new List<KeyValuePair<string, string>>())
                result.Add(key.Key + "=" + key.Value);
            return result;
        }

        public string GetFileName() => fileName;

        public void EraseSection(string argSection)
        {
            sections.RemoveAll(s => string.Equals(s.Key, argSection, StringComparison.OrdinalIgnoreCase));
        }

        public void Flush() => SaveToFile(false);

        /// <summary>
        /// Writes the sections to the file, each as [Section] and its Name=Value lines, a blank line
        /// after each; with aWithPreamble the file starts with the encoding's byte order mark.
        /// </summary>
        public void SaveToFile(bool aWithPreamble)
        {
            var text = new StringBuilder();
            foreach (var section in sections)
            {
                text.Append('[').Append(section.Key).Append("]\r\n");
                foreach (var key in section.Value)
                    text.Append(key.Key).Append('=').Append(key.Value).Append("\r\n");
                text.Append("\r\n");
            }

            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                if (aWithPreamble)
                {
                    byte[] preamble = encoding.GetPreamble();
                    stream.Write(preamble, 0, preamble.Length);
                }
                byte[] bytes = encoding.GetBytes(text.ToString());
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private List<KeyValuePair<string, string>> FindSection(string aSection)
        {
            foreach (var section in sections)
            {
                if (string.Equals(section.Key, aSection, StringComparison.OrdinalIgnoreCase))
                    return section.Value;
            }
            return null;
        }

        private List<KeyValuePair<string, string>> GetSection(string aSection)
        {
            var keys = FindSection(aSection);
            if (keys == null)
            {
                keys = new List<KeyValuePair<string, string>>();
                sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(aSection, keys));
            }
            return keys;
        }

        private string Read(string aSection, string aName)
        {
            var keys = FindSection(aSection);
            int index = keys?.FindIndex(k => string.Equals(k.Key, aName, StringComparison.OrdinalIgnoreCase)) ?? -1;
            return index >= 0 ? keys[index].Value : null;
        }
    }
}
