/*
 * String helpers used by share members for empty checks and case-insensitive matching.
 */
using System;

namespace Melnotro.ProjectDialogs.Interfaces;

public static class StringExtensions
{
	    public static string AsNullIfEmpty(this string value)
        => string.IsNullOrEmpty(value) ? null : value;

	/// <summary>
	/// Ordinal comparison ignoring case; two nulls compare equal.
	/// </summary>
	public static bool SameText(this string str1, string str2)
		=> string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
}
