using System;
using System.Linq;

namespace CollaborativeEditing.Helpers;

public static class StringHelpers
{
    /// <summary>
    /// Truncates the string to <paramref name="maxLength"/> and optionally adds a suffix.
    /// </summary>
    /// <param name="value">The string to truncate.</param>
    /// <param name="maxLength">The maximum length to allow.</param>
    /// <param name="truncationSuffix">An optional string to append to the string when truncated.</param>
    public static string Truncate(this string value, int maxLength, string truncationSuffix = "…")
    {
        // Null stays null because a null length comparison is false. The suffix goes on top of
        // maxLength, so "abcdef" with maxLength 3 gives "abc…", four chars.
        return value?.Length > maxLength
            ? value[..maxLength] + truncationSuffix
            : value;
    }
    
        /// <summary>
    /// Checks whether the char is <c>0-9</c>, <c>a-f</c>, or <c>A-F</c>.
    /// </summary>
    /// <param name="c">The char to check.</param>
    /// <returns><see langword="true"/> if <paramref name="c"/> is a valid hex character, otherwise <see langword="false"/>.</returns>
    public static bool IsHex(this char c)
    {
        return c is (>= '0' and <= '9') or (>= 'a' and <= 'f') or (>= 'A' and <= 'F');
    }
    
    /// <summary>
    /// Checks whether a string is a valid MD5 (or SHA-256) hash.
    /// </summary>
    /// <param name="value">The value to check.</param>
    public static bool IsMD5Hash(this string value)
    {
        // md5 hash is always 32 characters
        // sha-256 is always 64 characters
        if (string.IsNullOrEmpty(value))
        {
            return false;
        }

        // Only hex digits are counted, so dashes may sit anywhere: a GUID-style "xxxxxxxx-xxxx-…"
        // with 32 hex digits passes, as does 64 hex digits for SHA-256.
        var hexLength = 0;
        foreach (var c in value)
        {
            if (c.IsHex())
            {
                hexLength++;
            }
            else if (c != '-')
            {
                return false;
            }
        }

        return hexLength == 32 || hexLength == 64;
    }

    /// <summary>
    /// Joins the parts together, ignoring any empty parts.
    /// </summary>
    /// <param name="separator">The separator to join the strings with.</param>
    /// <param name="parts">The string/parts to join.</param>
    /// <returns>The joined string.</returns>
    public static string JoinIgnoreEmpty(string separator, params string[] parts)
    {
        // Null and "" are both dropped, so no doubled separators appear; JoinIgnoreEmpty(", ",
        // "a", "", null, "b") gives "a, b".
        return string.Join(separator, parts.Where(p => !string.IsNullOrEmpty(p)));
    }

    /// <summary>
    /// Return the string or <see langword="null"/> if it's empty. Useful for <see cref="System.ComponentModel.DefaultValueAttribute"/>.
    /// </summary>
    /// <param name="str">The value to check.</param>
    public static string AsNullIfEmpty(this string str)
    {
        return string.IsNullOrEmpty(str) ? null : str;
    }

    /// <summary>
    /// Same thing as <see cref="string.Split(string,System.StringSplitOptions)"/>, but removes empty entries.
    /// </summary>
    public static string[] SplitString(this string str, string separator)
    {
        // Null input returns null instead of throwing.
        return str?.Split(new[]{separator}, StringSplitOptions.RemoveEmptyEntries).ToArray();
    }

    /// <summary>
    /// Converts the date to a string, with spaces that can't be broken (replaced with no-break space)
    /// </summary>
    public static string ToUnbreakableString(this DateTime date)
    {
        // The format omits the year and follows the current culture; replacing every space keeps
        // "Mar 5, 3:07 PM" on one line.
        return $"{date:MMM d, h:mm tt}".Replace(' ', '\u00A0'); // no-break space
    }
}
