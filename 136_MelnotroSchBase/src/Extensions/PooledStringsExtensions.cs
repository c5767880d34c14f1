using System;
using CommunityToolkit.HighPerformance.Buffers;
using Melnotro.Sch.Base.Utils;
using static Melnotro.Sch.Base.Utils.StringExtensions;

namespace Melnotro.Sch.Base.Extensions
{
    public static class PooledStringsExtensions
    {
        /// <summary>
        /// Easier navigation thanks to convenient extension method chaining.
        /// One cannot span all this functionality in one elegant extension method because ConcatWith is overloaded and
        /// would need to be spanned to all overloads as well. -> Do not span too much
        /// Not optimized for performance and thus not for heavily used code.
        /// </summary>
        public static string ConcatWithFromPool(this string value0, string value1)
        {
            // When either part is null or empty the other is returned as is, not pooled; two nulls
            // give null.
            if (string.IsNullOrEmpty(value1))
            {
                return value0;
            }

            if (string.IsNullOrEmpty(value0))
            {
                return value1;
            }

            int length0 = value0.Length;
            int concatLength = length0 + value1.Length;

            // Longer results skip the pool and use plain concatenation, keeping the stackalloc at
            // 256 chars or fewer.
            if (concatLength > 256)
            {
                return value0 + value1;
            }

            // Buffer is exactly the combined length, so the whole span becomes the string.
            Span<char> buffer = stackalloc char[concatLength];
            value0.AsSpan().CopyTo(buffer);
            value1.AsSpan().CopyTo(buffer.Slice(length0));
            // StringPool.Shared is process-wide and returns the existing instance for equal
            // content, so equal results share one string.
            return buffer.ToStringFromPool();
        }

        /// <summary>
        /// Easier navigation thanks to convenient extension method chaining.
        /// Not optimized for performance and thus not for heavily used code.
        /// </summary>
        public static string ConcatWithFromPool(this string value, int integer)
        {
            int length0 = value.Length;

            // A formatted int needs at most 11 chars, e.g. -2147483648, so 16 spare chars leave
            // room.
            Span<char> buffer = stackalloc char[length0 + 16]; // Some additional space for the integer chars
            value.AsSpan().CopyTo(buffer);
            string integerText = integer.ToString();
            integerText.AsSpan().CopyTo(buffer.Slice(length0));
            int charsWritten = integerText.Length;
            // Slicing to the written length keeps the unused spare chars out of the string.
            // Example: "R" with 12 gives "R12".
            return buffer.Slice(0, length0 + charsWritten).ToStringFromPool();
        }

        /// <summary>
        /// Great performance for small strings. Use in performance critical code over the Substring extension.
        /// </summary>
        public static string SubstringFromPool(this string value, int startIndex) =>
            value.SubstringAsSpan(startIndex).ToStringFromPool();

        /// <summary>
        /// Great performance for small strings. Use in performance critical code over the Substring extension.
        /// </summary>
        public static string SubstringFromPool(this string value, int startIndex, int length) =>
            value.SubstringAsSpan(startIndex, length).ToStringFromPool();

        public static string ToStringFromPool(this char ch)
        {
            Span<char> buffer = stackalloc char[1];
            buffer[0] = ch;
            // GetOrAdd copies the span into a new string only when that content is not pooled yet.
            return StringPool.Shared.GetOrAdd(buffer);
        }

        public static string ToStringFromPool(this ReadOnlySpan<char> span) => StringPool.Shared.GetOrAdd(span);

        public static string ToStringFromPool(this Span<char> span) => StringPool.Shared.GetOrAdd(span);

        /// <summary>
        /// Spans the original string. So this does not (yet) copy the string, but previous to trimming.
        /// You can then trim all (even multiple not directly consecutive at the start) charToTrim directly over the reference
        /// and then copy to a pooled string. This concept avoid the copying at substring operations as the Substring extension default does.
        /// The copying will however still occur when adding the string to the pool, but only if the string in fact is a new unique one.
        /// </summary>
        public static string TrimmedSubstringFromPool(this string value, int startIndex) =>
            value.TrimmedSubstringAsSpan(startIndex).ToStringFromPool();

        /// <summary>
        /// Spans the original string. So this does not (yet) copy the string, but previous to trimming.
        /// You can then trim all (even multiple not directly consecutive at the start) charToTrim directly over the reference
        /// and then copy to a pooled string. This concept avoid the copying at substring operations as the Substring extension default does.
        /// The copying will however still occur when adding the string to the pool, but only if the string in fact is a new unique one.
        /// </summary>
        public static string TrimmedSubstringFromPool(this string value, int startIndex, int length) =>
            value.TrimmedSubstringAsSpan(startIndex, length).ToStringFromPool();

        /// <summary>
        /// Spans the original string. So this does not (yet) copy the string, but previous to trimming.
        /// You can then trim all (even multiple not directly consecutive at the start) charToTrim directly over the reference
        /// and then copy to a pooled string. This concept avoid the copying at substring operations as the Substring extension default does.
        /// The copying will however still occur when adding the string to the pool, but only if the string in fact is a new unique one.
        /// </summary>
        public static string TrimmedSubstringFromPool(this string value, int startIndex, char trimChar) =>
            value.TrimmedSubstringAsSpan(startIndex, trimChar).ToStringFromPool();

        /// <summary>
        /// Spans the original string. So this does not (yet) copy the string, but previous to trimming.
        /// You can then trim all (even multiple not directly consecutive at the start) charToTrim directly over the reference
        /// and then copy to a pooled string. This concept avoid the copying at substring operations as the Substring extension default does.
        /// The copying will however still occur when adding the string to the pool, but only if the string in fact is a new unique one.
        /// </summary>
        public static string TrimmedSubstringFromPool(this string value, int startIndex, int length, char trimChar) =>
            value.TrimmedSubstringAsSpan(startIndex, length, trimChar).ToStringFromPool();
    }
}
