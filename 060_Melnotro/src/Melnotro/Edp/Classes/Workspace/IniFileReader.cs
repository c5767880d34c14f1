/*
 * Reads an INI file into memory each time FileName is assigned, and answers section and key
 * lookups from that cache. Sections and keys are stored in case-insensitive dictionaries, and
 * blank and comment lines are skipped. The typed getters for string, integer and boolean values
 * fall back to a default when the section or key is absent. Assigning FileName rereads the file at
 * once, so CommentDelimiter has to be set before it to take effect.
 */
using DXP;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Melnotro.Edp.Classes.Workspace
{
    public class IniFileReader
    {
        #region Private Fields

        /// <summary>
        /// Maps section names to key/value maps, both ignoring case, so [General] and [general]
        /// merge into one section.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> fileContent =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        private string fileName;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// CommentDelimiter is assigned first because assigning FileName parses the file
        /// immediately.
        /// </summary>
        public IniFileReader(string fileName, string commentDelimiter = ";") {
            CommentDelimiter = commentDelimiter;
            FileName = fileName;
        }

        #endregion Public Constructors

        #region Public Properties

        public string CommentDelimiter { get; set; }

        public string FileName {
            get => fileName;
            // Every assignment clears the cache and parses again. A path that does not exist
            // leaves the cache empty and sets FileName to null.
            set {
                fileName = value;
                ReadFileContent();
            }
        }

        #endregion Public Properties

        #region Public Methods

        public bool SectionExists(string section) => fileContent.ContainsKey(section);

        public string GetValue(string section, string key, string defaultValue = "") {
            if (TryGetValue(section, key, out var value)) {
                return value;
            }

            return defaultValue;
        }

        /// <summary>
        /// Tries an int parse first, then an invariant-culture float parse that allows thousands
        /// separators, truncating the result toward zero. The result is then clamped to
        /// minValue..maxValue. For example, "1,234.9" fails the int parse, parses as 1234.9 and
        /// becomes 1234, and with maxValue 1000 it returns 1000. Unparsable text returns
        /// defaultValue without clamping.
        /// </summary>
        public int GetInteger(string section, string key, int defaultValue = 0,
                              int minValue = int.MinValue, int maxValue = int.MaxValue) {
            if (!TryGetValue(section, key, out var value)) {
                return defaultValue;
            }

            if (!int.TryParse(value, out var intValue)) {
                if (!double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands,
                                     CultureInfo.InvariantCulture, out var doubleValue)) {
                    return defaultValue;
                }

                intValue = (int)doubleValue;
            }

            if (intValue < minValue) {
                intValue = minValue;
            }

            if (intValue > maxValue) {
                intValue = maxValue;
            }

            return intValue;
        }

        public bool GetBoolean(string section, string key, bool defaultValue = false) {
            if (!TryGetValue(section, key, out var value)) {
                return defaultValue;
            }

            // Any value other than "0" and not starting with f or F counts as true, so "yes", "1"
            // and even an empty value return true.
            return value != "0" && !value.StartsWith("f", true, null);
        }

        /// <summary>
        /// A missing section gives null rather than an empty sequence. Entries come back as
        /// key=value with surrounding quotes already stripped.
        /// </summary>
        public IEnumerable<string> GetAllValues(string section) {
            return fileContent.TryGetValue(section, out var values)
                ? values.Select(d => d.Key + "=" + d.Value)
                : null;
        }

        public bool KeyExists(string section, string key) {
            return fileContent.TryGetValue(section, out var values) && values.ContainsKey(key);
        }

        #endregion Public Methods

        #region Private Methods

        private void ReadFileContent() {
            fileContent.Clear();

            if (!File.Exists(fileName)) {
                fileName = null;
                return;
            }

            using (var reader = new StreamReader(fileName, DXP.Utils.EncodingDefault)) {
                string line;
                Dictionary<string, string> currentSection = null;

                while ((line = reader.ReadLine()) != null) {
                    line = line.Trim();

                    if (line.Length == 0) {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(CommentDelimiter) && line.StartsWith(CommentDelimiter)) {
                        continue;
                    }

                    int index;

                    // A line that starts with [ and contains ] is a section header. The name is
                    // the trimmed text between [ and the first ], so "[ Main ] x" gives Main. A
                    // repeated header reopens the existing section.
                    if (line.StartsWith("[") && line.Contains("]")) {
                        index = line.IndexOf(']');
                        var sectionName = line.Substring(1, index - 1).Trim();

                        if (!fileContent.TryGetValue(sectionName, out currentSection)) {
                            currentSection = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                            fileContent.Add(sectionName, currentSection);
                        }
                    }
                    else if (line.Contains("=")) {
                        // The line is split at the first =, so values may contain =; for example,
                        // a=b=c gives key a and value b=c.
                        index = line.IndexOf('=');

                        var key = line.Substring(0, index).Trim();
                        var value = line.Substring(index + 1).Trim();

                        // One pair of surrounding double quotes is removed; because of the length
                        // check, a lone quote character is kept.
                        if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\"")) {
                            value = value.Substring(1, value.Length - 2);
                        }

                        // Keys that come before any section header are dropped because
                        // currentSection is null. For a duplicate key, the first value wins.
                        if (currentSection?.ContainsKey(key) == false) {
                            currentSection.Add(key, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the section is missing, value is set to empty here. When only the key is missing,
        /// Dictionary.TryGetValue sets value to null.
        /// </summary>
        private bool TryGetValue(string section, string key, out string value) {
            if (fileContent.TryGetValue(section, out var values)) {
                return values.TryGetValue(key, out value);
            }

            value = string.Empty;
            return false;
        }

        #endregion Private Methods
    }
}
