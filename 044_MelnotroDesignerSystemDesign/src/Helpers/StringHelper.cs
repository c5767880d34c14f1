using System;
using System.Collections.Generic;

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

        /// <summary>
        /// Numbers in the given order as runs of consecutive ones: 1, 2, 3, 5 gives "1-3, 5".
        /// </summary>
        public static string GetStringRange(this IEnumerable<int> numbers)
        {
            var runs = new List<string>();
            int? first = null, last = null;
            foreach (int number in numbers)
            {
                if (last.HasValue && number == last.Value + 1)
                {
                    last = number;
                    continue;
                }

                if (first.HasValue)
                    runs.Add(first == last ? first.ToString() : first + "-" + last);
                first = last = number;
            }

            if (first.HasValue)
                runs.Add(first == last ? first.ToString() : first + "-" + last);
            return string.Join(", ", runs);
        }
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
