/*
 * Converts parameter names to and from an encoded form that carries a marker suffix. Names in a
 * fixed list of built-in parameters keep their text and get the non-facet suffix. Every other name
 * has each printable ASCII character that is not a letter or digit replaced by '_' and two hex
 * digits, and then gets the facet suffix. Encoded results are cached by original name. Decoding
 * undoes the escapes and strips the facet suffix if found, otherwise the non-facet one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Melnotro.Designer.Mechatronic.VaultUtils
{
    /// <summary>
    /// Names of the built-in parameters. The encoder treats exactly these names as non-facet names.
    /// </summary>
    public static class Helpers
    {
        public const string CParamNameId = "Id";
        public const string CParamNameText = "Text";
        public const string CParamNameDynamicData = "DynamicData";

        // Non-Facet parameter names
        public static readonly string CParamNameHrid = "HRID";
        public static readonly string CParamNameDescription = "Description";
        public static readonly string CParamNameComment = "Comment";

        public static readonly string CParamNameFolderFullPath = "FolderFullPath";
        public static readonly string CParamNameFolderGuid = "FolderGUID";
        public static readonly string CParamNameUpdated = "Updated";
        public static readonly string CParamNameLifecycleStateGUID = "LifeCycleStateGUID";

        public static readonly string CParamNameSourceVaultGUID = "SourceVaultGUID";
        public static readonly string CParamNameSourceGUID = "SourceGUID";
        public static readonly string CParamNameItemGUID = "ItemGUID";
    }

    public class EncodingUtils
    {
        public const string CSuffixNonFacet = "C623975962814A5FAAD7FA1CD85DA0DB";   //Execute this code in VBA Immediate Window to generate a GUID in case you need it: ? Replace(CreateObject("Scriptlet.TypeLib").GUID, "{", vbNullString)
        public const string CSuffixFacet = "DD420E8DDD8B445E911A0601BB2B6D53";

        /// <summary>
        /// Maps each original name to its encoded name. Entries are added and never removed, so the
        /// cache grows with each distinct name encoded.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> encodedParameterNamesCache =
            new ConcurrentDictionary<string, string>();

        public static string EncodeVaultParameterName(string parameterName)
        {
            // Null, empty or whitespace-only names are returned unchanged and are not cached.
            if (string.IsNullOrWhiteSpace(parameterName))
            {
                return parameterName;
            }

            string result;
            // Two threads that miss at the same time both compute the same value and the later
            // write wins. The result does not change, because encoding depends only on the input.
            if (!encodedParameterNamesCache.TryGetValue(parameterName, out result))
            {
                result = EncodeVaultParameterNameCore(parameterName);
            }

            return result;
        }

        private static string EncodeVaultParameterNameCore(string parameterName)
        {
            var result = new StringBuilder();

            // Add suffix to non-facet parameters
            if (IsNonFacetParameterName(parameterName))
            {
                // Non-facet names are not escaped. For example, 'Id' becomes 'Id' followed by the
                // non-facet suffix.
                result.Append(parameterName + CSuffixNonFacet);
            }
            else
            {
                for (var i = 0; i < parameterName.Length; i++)
                {
                    // The ranges below cover space and every printable ASCII character that is not
                    // a letter or digit, including '_' itself (0x5F). An underscore in the output
                    // therefore always starts an escape. Characters above 126 pass through
                    // unchanged.
                    var c = parameterName[i];
                    // Unsupported chars by ASP:
                    // {space} ! " #$ % & ' ( ) * + , - . / 
                    // : ; < = > ? @
                    // [ \ ] ˆ _ `
                    // { | } ~
                    if (c >= 32 && c <= 47 || c >= 58 && c <= 64 || c >= 91 && c <= 96 ||
                        c >= 123 && c <= 126)
                    {
                        // The code is formatted as two uppercase hex digits. 'Max Temp' encodes to
                        // 'Max_20Temp' followed by the facet suffix.
                        result.AppendFormat("_{0:X2}", (ushort)c);
                    }
                    else
                    {
                        result.Append(c);
                    }
                }
                // Add suffix to facet parameters
                result.Append(CSuffixFacet);
            }
            encodedParameterNamesCache[parameterName] = result.ToString();
            return result.ToString();
        }
        /// <summary>
        /// Decoding uses neither the cache nor the non-facet list. After unescaping, it removes the
        /// first occurrence of the facet suffix anywhere in the text, or else of the non-facet
        /// suffix. A null name throws at IndexOf.
        /// </summary>
        public static string DecodeVaultParameterName(string parameterName)
        {
            if (parameterName.IndexOf('_') < 0)
            {
                // No character substitution is required, so just remove the suffix and return
                if (!RemoveSuffix(ref parameterName, CSuffixFacet))
                    RemoveSuffix(ref parameterName, CSuffixNonFacet);
                return parameterName;
            }

            var result = new StringBuilder(parameterName);
            for (var i = 0; i < result.Length; i++)
            {
                if (result[i] == '_')
                {
                    // Reads the two characters after '_'. An '_' within the last two characters
                    // makes Substring throw ArgumentOutOfRangeException.
                    var code = result.ToString().Substring(i + 1, 2);
                    var ascii = 0;
                    // Code '00' and non-hex pairs are not decoded: the '_' becomes '?' and the
                    // pair stays, so '_ZZ' becomes '?ZZ' while '_2E' becomes '.'.
                    if (int.TryParse(code, NumberStyles.AllowHexSpecifier,
                        CultureInfo.InvariantCulture.NumberFormat, out ascii) && ascii != 0)
                    {
                        // After the replacement the loop moves to the next encoded character, so
                        // an underscore decoded from '_5F' is not read as a new escape.
                        result[i] = (char)ascii;
                        result.Remove(i + 1, 2);
                    }
                    else
                    {
                        result[i] = '?';
                    }
                }
            }

            // Remove facet suffix
            if (!RemoveSuffix(result, CSuffixFacet))
                RemoveSuffix(result, CSuffixNonFacet);

            return result.ToString();
        }

        private static bool RemoveSuffix(StringBuilder text, string suffix)
        {
            var i = text.ToString().IndexOf(suffix);
            if (i >= 0)
            {
                text.Remove(i, suffix.Length);
            }
            return i >= 0;
        }

        private static bool RemoveSuffix(ref string text, string suffix)
        {
            var i = text.IndexOf(suffix);
            if (i >= 0)
            {
                text = text.Remove(i, suffix.Length);
            }
            return i >= 0;
        }

        #region "Get Non-Facet Parameters"
        /// <summary>
        /// Sorted so IsNonFacetParameterName can binary-search the list.
        /// </summary>
        private static List<string> GetNonFacetSortedParemeterNames()
        {
            var items = new List<string>
            {
                // Non Facet-features: taken from Vault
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
                Helpers.CParamNameItemGUID,
            };
            items.Sort();
            return items;
        }

        /// <summary>
        /// Ordinal and case-sensitive: 'Id' is a non-facet name, but 'id' is not.
        /// </summary>
        private static bool IsNonFacetParameterName(string parameterName)
        {
            return nonFacetParameterNames.BinarySearch(parameterName, StringComparer.Ordinal) >= 0;
        }
        #endregion "Get Non-Facet Parameters"

        /// <summary>
        /// Built once during static initialization and only read afterwards.
        /// </summary>
        private static readonly List<string> nonFacetParameterNames = GetNonFacetSortedParemeterNames();

    }
} // ns Melnotro.Designer.Mechatronic.VaultUtils
