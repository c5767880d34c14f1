/*
 * Appends segments to a URI with exactly one slash between parts, so "a/" plus "/b" joins as
 * "a/b".
 */
using System;
using System.Linq;

namespace Melnotro.Dxp.Classes
{
    public static class UriExtensions
    {
        public static Uri Append(this Uri uri, params string[] paths)
        {
            return new Uri(paths.Aggregate(uri.AbsoluteUri, (current, path) => string.Format("{0}/{1}", current.TrimEnd('/'), path.TrimStart('/'))));
        }
    }
}
