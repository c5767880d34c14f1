/*
 * String extension helpers: one turns null or empty into null, the other compares ordinally
 * ignoring case, treating two nulls as equal.
 */
using System;

namespace Melnotro.WhereUsed;

static class Utils
{
    public static string? AsNullIfEmpty(this string? value)
    {
        if (!string.IsNullOrEmpty(value))
            return value;
        else
            return null;
    }
    
    public static bool SameText(this string? s1, string? s2)
    {
        return string.Equals(s1, s2, StringComparison.OrdinalIgnoreCase);
    }
}
