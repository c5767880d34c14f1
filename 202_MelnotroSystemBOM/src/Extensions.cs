/*
 * Provides helpers that turn a parameter name into an XML attribute name unique within a
 * caller-held set, read a dictionary with a fallback, and strip characters XML cannot carry.
 */
using System.Text.RegularExpressions;

namespace Melnotro.SystemBOM
{
	internal static class Extensions
	{
		/// <summary>
		/// Matches lone surrogate halves, control characters other than tab, line feed and carriage
		/// return, the DEL and C1 range, U+FEFF, U+FFFE and U+FFFF, and hex character references to
		/// those control codes.
		/// </summary>
		private static readonly Regex InvalidXmlChars = new Regex(
			@"(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]|[\uD800-\uDBFF](?![\uDC00-\uDFFF])|[\x00-\x08\x0B\x0C\x0E-\x1F\x7F-\x9F\uFEFF\uFFFE\uFFFF]|&#x([0-8BCEFbcef]|1[0-9A-Fa-f]);",
			RegexOptions.Compiled);

		private const string AlphaChars =
			"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

		private const string NumChars =
			"0123456789";

		private const string AlphaNumChars =
			"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

		private const string AlphaNumUnderscoreChars =
			"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_";

		private static readonly ISet<char> AlphaNumUnderscoreCharSet =
			new HashSet<char>(AlphaNumUnderscoreChars);

		private static readonly ISet<char> NumCharSet =
			new HashSet<char>(NumChars);

		public static string ParamNameToUniqueXmlAttrName(this ISet<string> usedParamNames, string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(nameof(name));
			}

			// Every character outside ASCII letters, digits and underscore becomes '_', so "Part
			// No." becomes "Part_No_".
			string uniqueName = new string(name.Select(c => AlphaNumUnderscoreCharSet.Contains(c) ? c : '_').ToArray());
			// A leading digit or an "xml" prefix gets an underscore in front, and "id" or "href"
			// get one appended.
			if (NumCharSet.Contains(uniqueName[0]) || uniqueName.StartsWith("xml", StringComparison.OrdinalIgnoreCase))
			{
				uniqueName = "_" + uniqueName;
			}
			else if (uniqueName.Equals("id", StringComparison.OrdinalIgnoreCase) ||
			         uniqueName.Equals("href", StringComparison.OrdinalIgnoreCase))
			{
				uniqueName += "_";
			}

			// A name that needed no change is returned without checking the set or adding to it.
			if (string.Equals(uniqueName, name, StringComparison.OrdinalIgnoreCase))
				return uniqueName;

			var candidateName = uniqueName;
			var counter = 0;
			// Appends 1, 2 and so on until the name is unused: if "Part_No_" and "Part_No_1" are
			// taken, the result is "Part_No_2", which is then recorded.
			while (usedParamNames.Contains(candidateName))
			{
				candidateName = $"{uniqueName}{++counter}";
			}

			usedParamNames.Add(candidateName);
			return candidateName;
		}

		public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
			where TKey : notnull
		{
			if (!dictionary.TryGetValue(key, out TValue value))
			{
				return defaultValue;
			}

			return value;
		}

		public static string GetValidXmlString(this string value)
		{
			return value is null ? null : InvalidXmlChars.Replace(value, string.Empty);
		}
	}
}
