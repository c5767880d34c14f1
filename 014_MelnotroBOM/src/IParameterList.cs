/*
 * A list of named string parameters, enumerable as name and value pairs. Values can be read and
 * written as strings or as typed values, through TryGet, through Get with a default, and through
 * GetNullable for value types. A whole list can be loaded from one string split on delimiters with
 * optional quoting, or from name-value strings or pairs. AsString writes it back out.
 */
using System.Collections.Generic;

namespace Melnotro.BOM
{
    public interface IParameterList : IEnumerable<KeyValuePair<string, string>>
    {
        string this[string name] { get; set; }
        IEnumerable<string> Names { get; }
        int Count { get; }

        bool Contains(string name);

        bool TryGet(string name, out string value);
        bool TryGet<T>(string name, out T value);
        bool TryGet<T>(string name, out T? value) where T : struct;

        string Get(string name, string defaultValue = "");
        T Get<T>(string name, T defaultValue = default(T));
        T? GetNullable<T>(string name, T? defaultValue = null) where T : struct;

        void Set(string name, string value);
        void Set<T>(string name, T value);
        void Set<T>(string name, T? value) where T : struct;

        /// <summary>
        /// Add and Remove return a bool, unlike Set, which returns nothing.
        /// </summary>
        bool Add(string name, string value);
        bool Add<T>(string name, T value);
        bool Add<T>(string name, T? value) where T : struct;

        bool Remove(string name);

        void Clear();

        /// <summary>
        /// Each SetParameters overload has a clear flag that defaults to true, deciding whether the
        /// existing entries go before loading.
        /// </summary>
        void SetParameters(string parameters, bool useQuotes = true, char quoteChar = '"', bool clear = true);
        void SetParameters(string parameters, char delimiter, bool useQuotes = true, char quoteChar = '"', bool clear = true);
        void SetParameters(string parameters, char[] delimiters, bool useQuotes = true, char quoteChar = '"', bool clear = true);
        void SetParameters(IEnumerable<string> nameValues, bool clear = true);
        void SetParameters(IEnumerable<KeyValuePair<string, string>> nameValuePairs, bool clear = true);

        /// <summary>
        /// AsString can upper-case names and quote values with a chosen character, optionally also
        /// quoting spaces.
        /// </summary>
        string AsString(bool nameToUpper = false, bool useQuotes = true, char quoteChar = '"', bool quoteSpace = false);
        string AsString(char delimiter, bool nameToUpper = false, bool useQuotes = true, char quoteChar = '"', bool quoteSpace = false);
    }
}
