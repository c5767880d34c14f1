/*
 * Implements IOptionsWriter by collecting every value into one ParameterList keyed by value name,
 * ignoring sections. Typed writes format with invariant culture and go through WriteString.
 * ToString gives the collected text, which StringOptionsReader can parse back. EraseSection and
 * Flush do nothing because nothing is stored outside the list.
 */
using System.Globalization;
using DXP;
using RT_ClientServerInterface;

namespace CSharpPlugin.Utils
{
    internal partial class StringOptionsWriter : IOptionsWriter
    {
        private ParameterList options = new ParameterList();

        public void EraseSection(string argSectionName)
        {
        }

        public void WriteBoolean(string argSectionName, string argValueName, bool argValue)
        {
            // Booleans are written as "True"/"False", which the reader's Boolean.TryParse accepts.
            WriteString(argSectionName, argValueName, argValue.ToString(CultureInfo.InvariantCulture));
        }

        public void WriteDouble(string argSectionName, string argValueName, double argValue)
        {
            // Invariant formatting writes a dot as the decimal mark, matching the reader's
            // invariant parse.
            WriteString(argSectionName, argValueName, argValue.ToString(CultureInfo.InvariantCulture));
        }

        public void WriteInteger(string argSectionName, string argValueName, int argValue)
        {
            WriteString(argSectionName, argValueName, argValue.ToString(CultureInfo.InvariantCulture));
        }

        public void WriteString(string argSectionName, string argValueName, string argValue)
        {
            // The section name is dropped here, so the same value name written under two sections
            // goes to one list.
            options.AddParameter(argValueName, argValue);
        }

        public void Flush()
        {
        }

        public override string ToString()
        {
            return options.ToString();
        }
    }
}
