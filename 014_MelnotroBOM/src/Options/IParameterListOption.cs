/*
 * An option held as name and value pairs, with defaults it can reset to and a flag for being at
 * them. It can be set from tuples, a parameter list or a delimited string, and written back as a
 * string.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Options
{
    public interface IParameterListOption<T> : IEnumerable<Tuple<string, T>>, IEquatable<IParameterListOption<T>>
    {
        void SetDefaults();
        bool InDefaultState { get; }
        IEnumerable<Tuple<string, T>> Defaults { get; }

        void Set(IEnumerable<Tuple<string, T>> option);
        void Set(IParameterList option);
        void Set(string optionAsString);
        void Set(string optionAsString, char delimiter);

        string AsString(bool useQuotes = true);
        string AsString(char delimiter, bool useQuotes = true);
    }
}
