/*
 * Converts parameter names to and from the form stored in Vault. Encoding first checks a
 * concurrent cache. On a miss, the thirteen reserved names from Helpers get the non-facet marker
 * appended unchanged, while any other name has its punctuation escaped as an underscore plus two
 * hex digits and gets the facet marker. Decoding turns the escapes back into characters and then
 * strips whichever marker it finds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Melnotro.Designer.Mechatronic.VaultUtils
{
    public class EncodingUtils
    {
        /// <summary>
        /// Maps raw names to encoded results; only EncodeVaultParameterNameCore fills it, and it is
        /// never cleared.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> encodedParameterNamesCache =
            new ConcurrentDictionary<string, string>();

        public static string EncodeVaultParameterName(string parameterName)
        {
            // Null, empty or whitespace-only names are returned untouched, with no marker.
            if (string.IsNullOrWhiteSpace(parameterName))
            {
                return parameterName;
            }

            if (!encodedParameterNamesCache.TryGetValue(parameterName, out var encoded))
            {
                // Two threads that miss at once may both encode; each computes and stores the same
                // string.
                encoded = EncodeVaultParameterNameCore(parameterName);
            }

            return encoded;
        }

        private static string EncodeVaultParameterNameCore(string parameterName)
        {
            // Vault encoding rules:
            // ' '(1 space) --> '_20'
            // '!' (21 hex) --> '_21'
            // '"' (22 hex) --> '_22'
            // '#' (23 hex) --> '_23'
            // '$' (24 hex) --> '_24'
            // '%' (25 hex) --> '_25'
            // '&' (26 hex) --> '_26'
            // ''' (27 hex) --> '_27'
            // '(' (28 hex) --> '_28'
            // ')' (29 hex) --> '_29'
            // '*' (2A hex) --> '_2A'
            // '+' (2B hex) --> '_2B'
            // ',' (2C hex) --> '_2C'
            // '-' (2D hex) --> '_2D'
            // '.' (2E hex) --> '_2E'
            // '/' (2F hex) --> '_2F'
            // ':' (3A hex) --> '_3A'
            // ';' (3B hex) --> '_3B'
            // '<' (3C hex) --> '_3C'
            // '=' (3D hex) --> '_3D'
            // '>' (3E hex) --> '_3E'
            // '?' (3F hex) --> '_3F'
            // '@' (40 hex) --> '_40'
            // '[' (5B hex) --> '_5B'
            // '\' (5C hex) --> '_5C'
            // ']' (5D hex) --> '_5D'
            // '^' (5E hex) --> '_5E'
            // '_' (5F hex) --> '_5F'
            // '`' (60 hex) --> '_60'
            // '{' (7B hex) --> '_7B'
            // '|' (7C hex) --> '_7C'
            // '}' (7D hex) --> '_7D'
            // '~' (7E hex) --> '_7E'

            StringBuilder encodedBuilder = new StringBuilder();

            // Reserved names keep their characters, so Id becomes Id followed by CSuffixNonFacet.
            if(IsNonFacetParameterName(parameterName))
            {
                encodedBuilder.Append(parameterName + CSuffixNonFacet);
            }
            else
            {
                for (int i = 0; i < parameterName.Length; ++i)
                {
                    char c = parameterName[i];
                    // These four ranges are the space and ASCII punctuation; letters, digits and
                    // non-ASCII characters are copied as is. Because '_' itself becomes _5F, every
                    // underscore in the output starts an escape. Example: a.b becomes a_2Eb plus
                    // CSuffixFacet.
                    if ((c >= 0x20 && c <= 0x2F) || (c >= 0x3A && c <= 0x40) || (c >= 0x5B && c <= 0x60) || (c >= 0x7B && c <= 0x7E))
                    {
                        // X2 writes two uppercase hex digits, so a space gives _20.
                        encodedBuilder.AppendFormat("_{0:X2}", (ushort)c);
                    }
                    else
                    {
                        encodedBuilder.Append(c);
                    }
                }
                encodedBuilder.Append(CSuffixFacet);
            }

            // Cache the encoded string
            encodedParameterNamesCache[parameterName] = encodedBuilder.ToString();

            return encodedBuilder.ToString();
        }

        /// <summary>
        /// Names with no underscore skip the escape scan and only lose a marker. Otherwise each
        /// underscore and the two characters after it are read as hex, so a_2Eb becomes a.b. A pair
        /// that fails to parse, or parses to zero, turns only the underscore into '?' and keeps
        /// both characters.
        /// </summary>
        public static string DecodeVaultParameterName(string parameterName)
        {
            if (parameterName.IndexOf('_') < 0)
            {
                if (!RemoveSuffix(ref parameterName, CSuffixFacet))
                {
                    RemoveSuffix(ref parameterName, CSuffixNonFacet);
                }
                return parameterName;
            }

            StringBuilder decodedBuilder = new StringBuilder(parameterName);

            for (int i = 0; i < decodedBuilder.Length; ++i)
            {
                if (decodedBuilder[i] == '_')
                {
                    string hex = decodedBuilder.ToString().Substring(i + 1, 2);

                    int value = 0;
                    if (int.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture.NumberFormat, out value) && value != 0)
                    {
                        decodedBuilder[i] = (char)value;
                        // Removing the two digits shifts the rest left, so the next iteration
                        // looks at the character after the decoded one.
                        decodedBuilder.Remove(i + 1, 2);
                    }
                    else
                    {
                        decodedBuilder[i] = '?';
                    }
                }
            }

            // The facet marker is tried first; the non-facet marker is removed only if the facet
            // marker is absent.
            if (!RemoveSuffix(decodedBuilder, CSuffixFacet))
            {
                RemoveSuffix(decodedBuilder, CSuffixNonFacet);
            }
            return decodedBuilder.ToString();
        }

        /// <summary>
        /// Removes the first occurrence of suffix wherever it appears, not only at the end, and
        /// reports whether one was found.
        /// </summary>
        private static bool RemoveSuffix(StringBuilder text, string suffix)
        {
            int startIndex = text.ToString().IndexOf(suffix);
            if (startIndex >= 0)
            {
                text.Remove(startIndex, suffix.Length);
            }
            return startIndex >= 0;
        }

        private static bool RemoveSuffix(ref string text, string suffix)
        {
            int startIndex = text.IndexOf(suffix);
            if (startIndex >= 0)
            {
                text = text.Remove(startIndex, suffix.Length);
            }
            return startIndex >= 0;
        }

        /// <summary>
        /// Markers appended by encoding to tell reserved names from escaped ones; decoding searches
        /// for them as plain substrings.
        /// </summary>
        public const string CSuffixNonFacet = "C623975962814A5FAAD7FA1CD85DA0DB";
        public const string CSuffixFacet = "DD420E8DDD8B445E911A0601BB2B6D53";

        private static List<string> GetNonFacetSortedParemeterNames()
        {
            List<string> parameterNames = new List<string>
            {
                Helpers.CParamNameId,
                Helpers.CParamNameHrid,
                Helpers.CParamNameDescription,
                Helpers.CParamNameComment,
                Helpers.CParamNameFolderFullPath,
                Helpers.CParamNameFolderGuid,
                Helpers.CParamNameUpdated,
                Helpers.CParamNameLifecycleStateGUID,
                Helpers.CParamNameText,
                Helpers.CParamNameDynamicData,
                Helpers.CParamNameSourceVaultGUID,
                Helpers.CParamNameSourceGUID,
                Helpers.CParamNameItemGUID
            };
            parameterNames.Sort();
            return parameterNames;
        }

        // must be sorted using StringComparer.Ordinal comparer
        private static readonly List<string> nonFacetParameterNames = GetNonFacetSortedParemeterNames();

        /// <summary>
        /// Exact, case-sensitive match, so id or ID is not reserved and gets escaped and the facet
        /// marker.
        /// </summary>
        private static bool IsNonFacetParameterName(string parameterName)
        {
            return nonFacetParameterNames.BinarySearch(parameterName, StringComparer.Ordinal) >= 0;
        }
    }
}
