/*
 * Converts doubles to and from short engineering strings. ExtendedToEng picks a scale suffix by
 * magnitude and prints about four significant digits. EngToExtended normalizes the text, lets Val
 * parse the longest numeric prefix and report where parsing stopped, then multiplies by the factor
 * of the suffix letter found there.
 */
using System;
using System.Globalization;

namespace Melnotro.Edp.Classes.Utils
{
	public static class AdvSimUtils
	{
		/// <summary>
		/// Convert a extended real number as an engineering notation
		/// </summary>
		/// <param name="value">extended real number</param>
		/// <returns>engineering notation</returns>
		public static string ExtendedToEng(double value)
		{
			// The sign is kept apart and only the magnitude is scaled, so negatives get the same
			// suffix as positives: -0.0047 gives "-4.700m".
			var signStr = value >= 0 ? string.Empty : "-";
			var result = Math.Abs(value);

			// Past the suffix table it falls back to exponent form: 2.5e22 formats as
			// "2.500e+022", and dropping the plus gives "2.500e022".
			if (result >= 1e21) // max \10 decade range > E24 should never happen
			{
				var res = result.ToString("e3", CultureInfo.InvariantCulture).Replace("+", string.Empty);
				return signStr + res;
			}
			else
			{
				string extension;
				// Each threshold sits just under the next unit, so a value that would round up to
				// 1000 in the lower unit is shown in the higher one: 999.97 prints "1.000k" rather
				// than "1000.0".
				if (result >= 9.995e17)
				{
					result = result / 1e18;
					extension = "e18";
				}
				else if (result >= 9.995e14)
				{
					result = result / 1e15;
					extension = "e15";
				}
				else if (result >= 9.995e11)
				{
					result = result / 1e12;
					extension = "t";
				}
				else if (result >= 9.995e8)
				{
					result = result / 1e9;
					extension = "g";
				}
				else if (result >= 0.9995e6)
				{
					result = result / 1e6;
					extension = "meg";
				}
				else if (result >= 0.9995e3)
				{
					result = result / 1e3;
					extension = "k";
				}
				else if (result >= 0.9995)
				{
					extension = "";
				}
				else if (result >= 0.9995e-3)
				{
					result = result / 1e-3;
					extension = "m";
				}
				else if (result >= 0.9995e-6)
				{
					result = result / 1e-6;
					extension = "u";
				}
				else if (result >= 0.9995e-9)
				{
					result = result / 1e-9;
					extension = "n";
				}
				else if (result >= 0.9995e-12)
				{
					result = result / 1e-12;
					extension = "p";
				}
				else if (result >= 0.9995e-15)
				{
					result = result / 1e-15;
					extension = "e-15";
				}
				else if (result >= 0.9995e-18)
				{
					result = result / 1e-18;
					extension = "e-18";
				}
				else if (result >= 0.9995e-21)
				{
					result = result / 1e-21;
					extension = "e-21";
				}
				else if (result >= 0.9995e-24)
				{
					result = result / 1e-24;
					extension = "e-24";
				}
				else
				{
					// Magnitudes under 0.9995e-24, zero included, print as "0.000" with no suffix.
					result = 0;
					extension = string.Empty;
				 }

				 // Larger mantissas get fewer decimals, which keeps about four significant digits:
				 // 47000 becomes 47 and prints "47.00k", and 150 prints "150.0".
				 var maximumFractionDigits = 3;
				 if (result >= 100)
				 {
					maximumFractionDigits = 1;
				 }
				 else if (result >= 10)
				 {
					maximumFractionDigits = 2;
				 }

				var res = result.ToString($"F{maximumFractionDigits}", CultureInfo.InvariantCulture);
				return signStr + res + extension;
			}
		}

		/// <summary>
		/// Convert an engineering notation of a real number in extended real number
		/// </summary>
		/// <param name="value">engineering notation</param>
		/// <param name="result">extended real number</param>
		public static bool EngToExtended(string value, out double result)
		{
			// Commas become dots and letters are upper-cased, so "4,7k" and "4.7K" parse alike.
			value = value.Replace(',', '.').Trim().ToUpper(CultureInfo.InvariantCulture);

			var errorPos = 0;
			// Val returns true only for a plain number or empty text. On false, result holds the
			// parsed prefix and errorPos the index where parsing stopped.
			var isVal = Val(value, out result, out errorPos);
			if (isVal)
			{
				return true;
			}

			// A zero prefix counts as failure, so text without digits, text starting with a
			// letter, and "0k" all return false.
			if (result == 0)
			{
				return false;
			}

			// The character where parsing stopped picks the multiplier: "10K" parses as "10",
			// stops at index 2 on 'K', and gives 1e4.
			switch (value[errorPos])
			{
				case 'T': result = result * 1e12; break;
				case 'G': result = result * 1e9; break;
				// "MEG" starting exactly at the stop index means mega, and any other 'M' means
				// milli, so "4.7MEG" gives 4.7e6 and "2M" gives 0.002.
				case 'M': // "MEG" or "M"
					if (value.IndexOf("MEG", StringComparison.Ordinal)== errorPos)
					{
						result = result * 1e6;
					}
					else
					{
						result = result * 1e-3;
					}
					break;
				case 'K': result = result * 1e3; break;
				case 'U': result = result * 1e-6; break;
				case 'N': result = result * 1e-9; break;
				case 'P': result = result * 1e-12; break;
				case 'F': result = result * 1e-15; break;
				// An unknown suffix returns false, and result still holds the unscaled prefix.
				default: return false;
			}

			return true;
		}

		/// <summary>
		/// Empty text counts as a valid zero. Otherwise, once a whole-string parse fails, it grows
		/// a prefix one character at a time until the prefix no longer parses, and value keeps the
		/// last good prefix.
		/// </summary>
		private static bool Val(string s, out double value, out int errorPos)
		{
			if (string.IsNullOrEmpty(s))
			{
				errorPos = 0;
				value = 0;
				return true;
			}

			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				errorPos = 0;
				return true;
			}

			var trimStr = s.Trim();
			var startPos = s.IndexOf(trimStr, StringComparison.Ordinal);
			var nStrLen = trimStr.Length;

			bool hasDigit = false;
			// Finds the first digit; prefixes shorter than that are never tried.
			for (errorPos = 0; errorPos < nStrLen; errorPos++)
			{
				var ch = trimStr[errorPos];

				if (char.IsDigit(ch))
				{
					hasDigit = true;
					break;
				}
			}

			if (!hasDigit)
			{
				value = 0.0;
				errorPos = 0;
				return false;
			}

			// For "10K", "1" and "10" parse and "10K" fails at index 2. startPos shifts that index
			// from the trimmed text back to the input text.
			for (; errorPos < nStrLen; errorPos++)
			{
				if (double.TryParse(trimStr.Substring(0, errorPos + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
				{
					value = result;
				}
				else
				{
					errorPos += startPos;
					return false;
				}
			}

			// Reached only when every prefix parsed, and reported as a failure at index 0.
			errorPos = 0;
			return false;
		}
	}
}
