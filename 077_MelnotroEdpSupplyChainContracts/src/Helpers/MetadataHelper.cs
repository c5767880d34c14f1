/*
 * Converts a string dictionary to and from a single "key=value|key=value" line. The line can carry
 * a "Metadata:" prefix so that it can travel inside a list of option strings. Writing strips '|'
 * and '=' from keys and values so that parsing can split on them. The option-list helpers find or
 * remove the prefixed entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.SupplyChain.Contracts.Helpers;

public static class MetadataHelper
{

    private const string MetadataPrefix = "Metadata:";

    /// <summary>
    /// Example: key "a|b" with value "x=1" is written as "ab=x1". Two keys that become equal after
    /// stripping produce a line that ToMetadataDict cannot parse, because duplicate keys make
    /// ToDictionary throw.
    /// </summary>
    internal static string RemoveSeparators(string str)
    {
        return str.Replace("|", string.Empty).Replace("=", string.Empty);
    }

    public static string ToMetadataLine(this IDictionary<string, string> source, bool includePrefix = false)
    {
        if (source == null)
        {
            return null;
        }

        var result = string.Join("|", source.Select(pair => RemoveSeparators(pair.Key) + "=" + RemoveSeparators(pair.Value)));

        if (includePrefix)
        {
            result = MetadataPrefix + result;
        }

        return result;
    }

    public static IDictionary<string, string> ToMetadataDict(this string source)
    {
        KeyValuePair<string, string> GetPair(string str)
        {
            var parts = str.Split('=');
            // A segment without '=' makes parts[1] throw IndexOutOfRangeException.
            return new KeyValuePair<string, string>(parts[0], parts[1]);
        }

        if (source == null)
        {
            return null;
        }

        // An empty dictionary serializes to an empty line, and this branch parses that line back
        // to an empty dictionary instead of splitting it.
        if (source.Length == 0)
        {
            return new Dictionary<string, string>();
        }

        var result = source.Split('|')
                           .Select(GetPair)
                           .ToDictionary(pair => pair.Key, pair => pair.Value);

        return result;
    }

    public static IDictionary<string, string> TryParseMetadata(this IEnumerable<string> options)
    {
        // Only the first prefixed entry is read; null options or no match give null.
        var line = options?.FirstOrDefault(item => item.StartsWith(MetadataPrefix));

        if (line == null)
        {
            return null;
        }

        line = line.Substring(MetadataPrefix.Length);

        return line.ToMetadataDict();
    }

    public static IEnumerable<string> DeleteMetadata(this IEnumerable<string> options)
    {
        return options?.Where(item => !item.StartsWith(MetadataPrefix));
    }
}
