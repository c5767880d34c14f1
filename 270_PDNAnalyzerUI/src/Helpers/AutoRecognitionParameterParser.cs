/*
 * Converts between a list of strings and one separator-delimited string. Joining puts a space
 * after each separator, and parsing trims each item back.
 */
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.UI.Helpers;

public static class AutoRecognitionParameterParser
{
    public static string FromCollectionToString(IEnumerable<string> items, string separator = ";")
    {
        // With the default separator, ["A", "B"] becomes "A; B".
        return String.Join(separator + " ", items);
    }

    public static bool TryFromStringToCollection(string collection, out IEnumerable<string> result, string separator = ";")
    {
        // Null or empty input counts as success and gives an empty list, not a failure.
        if (string.IsNullOrEmpty(collection))
        {
            result = new List<string>();
            return true;
        }
        
        try
        {
            result = FromStringToCollection(collection, separator);
            return true;
        }
        catch (Exception)
        {
            // Any exception while parsing yields false and a null result.
            result = null;
            return false;
        }
    }

    private static IEnumerable<string> FromStringToCollection(string collection, string separator = ";")
    {
        var items = new List<string>();
        // RemoveEmptyEntries drops empty pieces, as in "A;;B". A piece of only spaces, as in "A;
        // ;B", survives Split and is added as an empty string after Trim.
        var splittedItems = collection.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var splittedItem in splittedItems)
        {
            if (string.IsNullOrEmpty(splittedItem))
            {
                continue;
            }
            items.Add(splittedItem.Trim());
        }

        return items;
    }
}
