/*
 * Static extension helpers for the comments code: case-insensitive string tests, null-tolerant
 * collection wrappers, an enum parse with a fallback, hash-code mixing, flattening of comment
 * content blocks into plain text, comment text escaping and conversion between Color and a packed
 * integer. The members are mostly independent. The CombineHashCodes overloads reduce to the
 * two-int form, and AsPlainText on a content list passes each block to the recursive block
 * overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using Melnotro.Comments.Contracts.Model;
using RT_AnalyticsMonitorInterface;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Workspace;

namespace Melnotro.Comments.Helpers
{
    public static class CommonHelper
    {
        public delegate bool TryValueConverter<Tin, Tout>(Tin value, [NotNullWhen(true)] out Tout? converted);

        /// <summary>
        /// Ordinal and case-insensitive; two nulls compare equal, but a null and an empty string do
        /// not.
        /// </summary>
        public static bool SameText(this string str1, string str2) => string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// False whenever str1 is null or empty, even if str2 is the same, so empty values never
        /// count as a match.
        /// </summary>
        public static bool SameTextNotEmpty(this string str1, string str2) =>
            str1.AsNullIfEmpty() is not null && str1.SameText(str2); 

        public static string? AsNullIfEmpty(this string str) => string.IsNullOrEmpty(str) ? null : str;

        public static bool IsNullOrEmptyGuid(this string str) => string.IsNullOrEmpty(str) || str.Equals($"{Guid.Empty}");

        public static bool Defined(this string? str) => !string.IsNullOrEmpty(str);
        public static bool Undefined(this string str) => !Defined(str);

        /// <summary>
        /// Reads Count through the non-generic and then the generic collection interface to avoid
        /// enumerating; other sequences fall back to Any, which starts an enumeration of a lazy
        /// source.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable) => enumerable switch
        {
            null => true,
            ICollection { Count: 0 } => true,
            ICollection<T> {Count: 0 } => true,
            _ => !enumerable.Any()
        };

        /// <summary>
        /// Дистинктит элементы по ключу.
        /// </summary>
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            // Lazy and per enumeration: the first element for each key is yielded, later ones are
            // dropped, and keys use the key type's default equality.
            HashSet<TKey> keys = new HashSet<TKey>();

            foreach (T element in source)
            {
                var key = keySelector(element);

                if (keys.Add(key))
                    yield return element;
            }
        }

        public static T[] ToArrayOrEmpty<T>(this IEnumerable<T> source) => source?.ToArray() ?? Array.Empty<T>();
        
        public static IEnumerable<T> AsEmptyIfNull<T>(this IEnumerable<T>? source) => source ?? Enumerable.Empty<T>();
        public static IDictionary<T, K> AsEmptyIfNull<T, K>(this IDictionary<T, K>? source) => source ?? new Dictionary<T, K>();

        /// <summary>
        /// Parses enum names ignoring case and yields defaultValue for unparsable text; T has to be
        /// an enum type for Enum.TryParse.
        /// </summary>
        public static T TryParseOrDefault<T>(this string value, T defaultValue) where T: struct =>
            Enum.TryParse(value, ignoreCase: true, out T result)
                ? result
                : defaultValue;

        public static K GetValueOrDefault<T, K>(this IDictionary<T, K> source, T key, K defaultValue) =>
            source.TryGetValue(key, out var value) ? value : defaultValue;
        
        /// <summary>
        /// Because + binds tighter than ^, this is (h1 * 33) ^ h2; for h1 = 1 and h2 = 2 it gives
        /// 33 ^ 2 = 35.
        /// </summary>
        public static int CombineHashCodes(this int h1, int h2) => (h1 << 5) + h1 ^ h2;

        public static int CombineHashCodes(params int[] codes)
        {
            // Folds left to right, so order matters, and codes needs at least one element because
            // codes[0] is read unconditionally.
            var result = codes[0];
            for (int i = 1; i < codes.Length; i++)
                result = CombineHashCodes(result, codes[i]);
            return result;
        }

        public static int GetHashCode<T>(T t) => EqualityComparer<T>.Default.GetHashCode(t);

        public static int CombineHashCodes<T1, T2, T3>(T1 t1, T2 t2, T3 t3) => CombineHashCodes(GetHashCode(t1), GetHashCode(t2), GetHashCode(t3));

        public static string GetDocumentTypeForAnalytics(string documentName)
        {
            // Example: "board.PcbDoc" gives ".PCBDOC" and then "PCBDOC" once the dot is dropped; a
            // name without an extension gets the fallback label.
            var extension = Path.GetExtension(documentName)?.ToUpperInvariant();
            return !string.IsNullOrEmpty(extension) ? extension.Substring(1) : "UnknownDocumentType";
        }

        /// <summary>
        /// Вьюха для AnnotationItemsList со списком "виртуальных" типов.  
        /// </summary>
        public static string AsPlainText(this AnnotationItemsList<ContentBlockModel> content)
        {
          var contentItems = content.GetItems();
          var result = new StringBuilder();
          foreach (var contentItem in contentItems)
          {
            contentItem.AsPlainText(result);
          }
          return result.ToString();
        }
        
        public static void AsPlainText(this ContentBlockModel contentBlock, StringBuilder stringBuilder)
        {
          // Paragraphs recurse into their children and text blocks append their text, while
          // mentions add their original text only when inline; other block types add nothing. A
          // paragraph with text "Hi " and an inline mention "@x" yields "Hi @x".
          switch (contentBlock)
          {
            case ParagraphContentBlockModel paragraphContentBlock:
            {
              foreach (var contentBlockModel in paragraphContentBlock.Content.GetItems())
              {
                contentBlockModel.AsPlainText(stringBuilder);
              }
              break;
            }
            case TextContentBlockModel textContentBlock:
            {
              if (textContentBlock.Text.AsNullIfEmpty() is { } text)
                stringBuilder.Append(text);
              break;
            }
            case MentionContentBlockModel mentionContentBlock:
            {
              if (mentionContentBlock.Inline)
                stringBuilder.Append(mentionContentBlock.OriginalText);
              break;
            }
          }
        }

        public static string EncodeCommentText(this string text) => System.Security.SecurityElement.Escape(text);
        public static string DecodeCommentText(this string text) => HttpUtility.HtmlDecode(text);

        /// <summary>
        /// Red goes in the low byte, green in the next and blue in the third, and alpha is dropped:
        /// R=0x12, G=0x34, B=0x56 gives 0x563412.
        /// </summary>
        public static uint ToDelphiColor(this Color color) => color.R + (uint)color.G * 256 + (uint)color.B * 256 * 256;
        public static Color FromDelphiColor(this uint value)
        {
            var intColor = (int)value;
            // Unpacks the same byte order and ignores bits above the third byte; FromArgb with
            // three components sets alpha to 255.
            var res = Color.FromArgb(intColor & 0xFF, intColor >> 8 & 0xFF, intColor >> 16 & 0xFF);
            return res;
        }
    }
}
