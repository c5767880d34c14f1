/*
 * Helpers for spotting formulas in parameter values and in free text frames.
 * ParseTextFrameFormulas scans each line one character at a time. A formula starts at an '=' found
 * at the line start or after a space or '/'. It ends at the next space outside quotes or
 * apostrophes. A '/' before the '=' is kept so the escape helpers can detect it and strip it
 * later.
 */
using System.Text;
using Melnotro.Edp.Classes.Utils;

namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

public static class FormulasUtils
{
	private const char TextFrameFormulaBegin = '=';

	private const char TextFrameFormulaEnd = ' ';

	private const char TextFrameFormulaEscape = '/';

	private const char TextFrameFormulaQuotation = '"';

	private const char TextFrameFormulaApostrophe = '\'';

	public static bool IsFormulaString(this string value)
	{
		return FormulasHelper.IsFormulaString(value);
	}

	public static bool IsDirectlyRecursive(string name, string value)
	{
		if (!IsFormulaString(value))
		{
			return false;
		}
		// Drops the first character, passes the rest through Unquote, and compares the result with
		// the name ignoring case.
		return value.Substring(1).Unquote().Equals(name, StringComparison.OrdinalIgnoreCase);
	}

	public static bool IsTextFrameFormulaString(string textFrameText)
	{
		if (string.IsNullOrEmpty(textFrameText))
		{
			return false;
		}
		// Any '=' anywhere counts, so a true result does not mean ParseTextFrameFormulas will find
		// a formula.
		return textFrameText.IndexOf('='.ToString(), StringComparison.OrdinalIgnoreCase) != -1;
	}

	public static IList<string> ParseTextFrameFormulas(string text)
	{
		List<string> formulas = new List<string>();
		// Splitting on each newline character separately leaves empty strings between '\r' and
		// '\n'. They have no characters and add nothing.
		foreach (string line in text.Split(Environment.NewLine.ToCharArray()))
		{
			bool inQuotationMarks = false;
			bool inQuoteMarks = false;
			StringBuilder stringBuilder = null;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (IsApostropheChar(c))
				{
					// inQuotationMarks tracks apostrophes and inQuoteMarks tracks double quotes.
					// Quote characters are still appended to an open formula by the final Append.
					inQuotationMarks = !inQuotationMarks;
				}
				else if (IsQuotationChar(c))
				{
					inQuoteMarks = !inQuoteMarks;
				}
				else if (IsCorrectBeginChar(c, line, i) && stringBuilder == null)
				{
					stringBuilder = new StringBuilder();
					// Quote state is reset at a formula start, so an unbalanced quote earlier in
					// the line does not block the end of this formula.
					inQuotationMarks = false;
					inQuoteMarks = false;
					if (IsBeginCharEscaped(line, i))
					{
						stringBuilder.Append('/');
					}
				}
				else if (stringBuilder != null && IsCorrectFinishChar(c) && !IsInsideQuoteMarks(inQuotationMarks, inQuoteMarks))
				{
					// The builder holds "=" or "/=" before any body, so a bare "=" is dropped.
					// Trace: "a =x+1 b" collects "=x+1" and closes it at the space before b.
					if (stringBuilder.Length > 1)
					{
						formulas.Add(stringBuilder.ToString());
					}
					stringBuilder = null;
				}
				stringBuilder?.Append(c);
			}
			// A formula running to the end of the line is kept only if its quotes are balanced. An
			// unclosed quote drops it.
			if (stringBuilder?.Length > 1 && !IsInsideQuoteMarks(inQuotationMarks, inQuoteMarks))
			{
				formulas.Add(stringBuilder.ToString());
			}
		}
		return formulas;
	}

	public static bool IsTextFrameFormulaEscaped(string text)
	{
		if (!string.IsNullOrEmpty(text))
		{
			return text[0] == '/';
		}
		return false;
	}

	public static string RemoveTextFrameFormulaEscapeCharacters(string text)
	{
		if (!IsTextFrameFormulaEscaped(text))
		{
			return text;
		}
		return text.Substring(1);
	}

	private static bool IsCorrectBeginChar(char c, string text, int pos)
	{
		if (c == '=')
		{
			if (pos == 0)
			{
				return true;
			}
			char c2 = text[pos - 1];
			if (c2 != ' ' && c2 != '/')
			{
				return false;
			}
			return true;
		}
		return false;
	}

	private static bool IsCorrectFinishChar(char c)
	{
		return c == ' ';
	}

	private static bool IsInsideQuoteMarks(bool inApostrophe, bool inQuotation)
	{
		return inApostrophe | inQuotation;
	}

	private static bool IsQuotationChar(char c)
	{
		return c == '"';
	}

	private static bool IsApostropheChar(char c)
	{
		return c == '\'';
	}

	private static bool IsBeginCharEscaped(string text, int pos)
	{
		if (pos > 0)
		{
			return text[pos - 1] == '/';
		}
		return false;
	}
}
