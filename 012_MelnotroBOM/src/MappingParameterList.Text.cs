/*
 * Parses parameter text or name–value pairs through ParameterList and copies them into this list
 * through Set, so each name goes wherever the indexer routes it. By default the list is cleared
 * before loading, and AsString writes the current contents back as text.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM
{
    /// <summary>
    /// The text members of the parameter list: they read and write through the indexer, so mapped
    /// names go to their mappings and other names to the custom parameters.
    /// </summary>
    public sealed partial class MappingParameterList
    {
        /// <summary>
        /// Uses ParameterList's default delimiter and its parsing rules for quotes, then hands the
        /// parsed pairs to the overload that sets them.
        /// </summary>
        public void SetParameters(string parameters, bool useQuotes = true, char quoteChar = '"', bool clear = true) =>
            SetParameters(ParameterList.FromString(parameters, ParameterList.DefaultDelimiter, useQuotes, quoteChar), clear);

        public void SetParameters(string parameters, char delimiter, bool useQuotes = true, char quoteChar = '"', bool clear = true) =>
            SetParameters(ParameterList.FromString(parameters, delimiter, useQuotes, quoteChar), clear);

        public void SetParameters(string parameters, char[] delimiters, bool useQuotes = true, char quoteChar = '"', bool clear = true)
        {
            var list = new ParameterList();
            // This overload parses through an instance method, because FromString is only called
            // here with a single delimiter.
            list.SetParameters(parameters, delimiters, useQuotes, quoteChar);
            SetParameters(list, clear);
        }

        public void SetParameters(IEnumerable<string> nameValues, bool clear = true)
        {
            var list = new ParameterList();
            list.SetParameters(nameValues);
            SetParameters(list, clear);
        }

        public void SetParameters(IEnumerable<KeyValuePair<string, string>> nameValuePairs, bool clear = true)
        {
            // The pairs are copied before Clear, so a lazy sequence that reads this list still
            // yields its values.
            var pairs = nameValuePairs.ToList();
            // With clear false the pairs are merged: names that are set replace their values, and
            // all other entries stay.
            if (clear)
            {
                Clear();
            }
            foreach (var pair in pairs)
            {
                Set(pair.Key, pair.Value);
            }
        }

        public string AsString(bool nameToUpper = false, bool useQuotes = true, char quoteChar = '"', bool quoteSpace = false) =>
            AsString(ParameterList.DefaultDelimiter, nameToUpper, useQuotes, quoteChar, quoteSpace);

        public string AsString(char delimiter, bool nameToUpper = false, bool useQuotes = true, char quoteChar = '"', bool quoteSpace = false) =>
            ParameterList.ToString(this, delimiter, nameToUpper, useQuotes, quoteChar, quoteSpace);
    }
}
