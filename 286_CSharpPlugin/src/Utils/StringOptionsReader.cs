/*
 * Implements IOptionsReader over one flat ParameterList parsed from a string, and ignores section
 * names entirely. Every read looks up only the value name, and SectionExists always returns true.
 * As a result, two sections asking for the same value name get the same value. Typed reads fetch
 * the string, parse it with invariant culture, and return the default when the value is missing or
 * cannot be parsed. The section-listing methods return null or empty results. StringOptionsWriter
 * produces the matching text through its ToString.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using DXP;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace CSharpPlugin.Utils
{
    internal class StringOptionsReader : IOptionsReader
    {
        private ParameterList options;

        public StringOptionsReader(string source)
        {
            options = new ParameterList(source);
        }

        public string GetFileName()
        {
            return "";
        }

        public IStrings GetSections(string argPath)
        {
            return null;
        }

        public IStrings ReadAllValues(string argSectionName)
        {
            return null;
        }

        public bool ReadBoolean(string argSectionName, string argValueName, bool argDefaultValue)
        {
            // A missing value becomes an empty string, which fails to parse and falls back to the
            // default. Boolean.TryParse accepts "True" or "false" in any case, but not "1".
            var stringValue = ReadString(argSectionName, argValueName, String.Empty);

            if (Boolean.TryParse(stringValue, out var parsed))
            {
                return parsed;
            }

            return argDefaultValue;
        }

        public double ReadDouble(string argSectionName, string argValueName, double argDefaultValue)
        {
            var stringValue = ReadString(argSectionName, argValueName, String.Empty);

            // NumberStyles.Number allows a sign, a decimal point and thousands separators but no
            // exponent. "1,234.5" parses to 1234.5, while "1E+20" falls back to the default.
            if (Double.TryParse(stringValue, NumberStyles.Number, CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }

            return argDefaultValue;
        }

        public int ReadInteger([In, MarshalAs(UnmanagedType.BStr)] string argSectionName, [In, MarshalAs(UnmanagedType.BStr)] string argValueName, int argDefaultValue)
        {
            var stringValue = ReadString(argSectionName, argValueName, String.Empty);

            // Thousands separators are accepted, so "1,000" reads as 1000, and text with a
            // non-zero fractional part falls back to the default.
            if (Int32.TryParse(stringValue, NumberStyles.Number, CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }

            return argDefaultValue;
        }

        public string ReadSection(string argSectionName)
        {
            return string.Empty;
        }

        public string ReadString(string argSectionName, string argValueName, string argDefaultValue)
        {
            // The section name is ignored, and the default is used when the parameter is missing
            // or its Value is null.
            return options.FindParameter(argValueName)?.Value ?? argDefaultValue;
        }

        public bool SectionExists([In, MarshalAs(UnmanagedType.BStr)] string argSectionName)
        {
            // Always true, so callers that check the section first always go on to read values.
            return true;
        }

        public bool ValueExists(string argSectionName, string argValueName)
        {
            return options.FindParameter(argValueName) != null;
        }
    }
}
