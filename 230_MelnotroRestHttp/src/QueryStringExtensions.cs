/*
 * Turns key/value pairs into a URL-encoded query string with a leading "?". A null sequence gives
 * an empty string, but an empty sequence gives "?".
 */
namespace Melnotro.Rest.Http;

using System.Collections.Generic;
using System.Web;

public static class QueryStringExtensions
{
    public static string ToQueryString(
        this IEnumerable<KeyValuePair<string, string>> queryValues)
    {
        if (queryValues == null) return string.Empty;

        var queryString = HttpUtility.ParseQueryString(string.Empty);
        foreach (var kvp in queryValues)
        {
            // A repeated key overwrites the earlier one, so the last value wins.
            queryString[kvp.Key] = kvp.Value;
        }

        return $"?{queryString}";
    }
}
