using System;

namespace Melnotro.Designer.SystemDesign.Helpers
{
    /// <summary>
    /// Text compared as the host compares names and kinds: ignoring case, a missing text equal to
    /// an empty one. Called both as StringHelper.SameText(a, b) and as a.SameText(b).
    /// </summary>
    public static class StringHelper
    {
        public static bool SameText(this string first, string second)
        {
            return string.Equals(first ?? string.Empty, second ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsNullOrWhiteSpace(this string text) => string.IsNullOrWhiteSpace(text);
    }

    /// <summary>
    /// A value tested against a few others: kind.InSet(LogicalObjectKind.Module, LogicalObjectKind.Document).
    /// </summary>
    public static class SetExtensions
    {
        public static bool InSet<T>(this T value, params T[] set)
        {
            return set != null && Array.IndexOf(set, value) >= 0;
        }
    }
}
