/*
 * Recognizes formula strings, meaning text whose first character is '='; null and empty text are
 * not formulas.
 */
using DocGenAttributes;

namespace Melnotro.Edp.Classes.Utils
{
	[DocGenRef(All=true)]
	public static class FormulasHelper
	{
		public const char cFormula_IndirectionIndicator = '=';
		public static bool IsFormulaString(string? value)
		{
			return value?.Length > 0 && value[0] == cFormula_IndirectionIndicator;
		}
	}
}
