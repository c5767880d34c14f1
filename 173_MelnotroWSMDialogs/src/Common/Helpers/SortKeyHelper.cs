/*
 * Builds string keys for natural ordering. Digit runs are zero-padded to a fixed width, so "A2"
 * sorts before "A10".
 */
using System.Text.RegularExpressions;
using System.Text;

namespace Melnotro.WSM.Dialogs.Common.Helpers
{
	public static class SortKeyHelper
	{
		private static readonly Regex tokenRegex = new Regex(@"\d+|[^\d]+", RegexOptions.Compiled);

		public static string BuildSortKey(string value)
		{
			if (string.IsNullOrEmpty(value))
				return string.Empty;

			var tokens = tokenRegex.Matches(value);
			var sb = new StringBuilder();

			foreach (Match m in tokens)
			{
				string part = m.Value;

				// Each token is all digits or all non-digits, so its first character decides the
				// kind. The 1 or 0 prefix makes text sort before a number at the same position.
				if (char.IsDigit(part[0]))
				{
					sb.Append(1); // number
					sb.Append(part.PadLeft(20, '0'));
				}
				else
				{
					sb.Append(0); // text
					sb.Append(NormalizeText(part));
				}
			}

			return sb.ToString();
		}

		private static string NormalizeText(string text)
			=> text.Replace("_", "")
				.Replace("-", "")
				.Replace("(", "")
				.Replace(")", "")
				.ToUpperInvariant();
	}
}
