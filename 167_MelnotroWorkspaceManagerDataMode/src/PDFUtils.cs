/*
 * Converts the PDF/A compliance and PDF version enums to and from their display text through two
 * lookup tables, where an enum value's integer is its position in the table. The Try methods
 * search a table for the text and cast the found position back to the enum, and the Def methods
 * wrap them with a caller-chosen fallback.
 */
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
	static partial class PDFUtils
	{
		/// <summary>
		/// Position n holds the text for the compliance value whose integer is n, so this order and
		/// the enum's order must stay in step.
		/// </summary>
		static readonly string[] CPDFAComplianceStrings = {
			"Disabled", "PDF/A-1b", "PDF/A-1a", "PDF/A-2b", "PDF/A-2u", "PDF/A-2a", "PDF/A-3b", "PDF/A-3u", "PDF/A-3a"
		};
		static readonly string[] CPDFVersionStrings = {
			"Default", "1.3", "1.4", "1.5", "1.7"
		};

		public static string PDFAComplianceToString(TPDFACompliance aPDFACompliance)
		{
			// A value whose integer is negative or past the last entry throws
			// IndexOutOfRangeException.
			return CPDFAComplianceStrings[(int)aPDFACompliance];
		}

		public static string PDFVersionToString(TPDFVersion aVersion)
		{
			return CPDFVersionStrings[(int)aVersion];
		}

		public static TPDFACompliance StringToPDFAComplianceDef(string aValue, TPDFACompliance aDefault = TPDFACompliance.pdfaDisabled)
		{
			if (TryStringToPDFACompliance(aValue, out TPDFACompliance result))
			{
				return result;
			}

			return aDefault;
		}

		public static TPDFVersion StringToPDFVersionDef(string aValue, TPDFVersion aDefault = TPDFVersion.pdfVerDefault)
		{
			if (TryStringToPDFVersion(aValue, out TPDFVersion result))
			{
				return result;
			}

			return aDefault;
		}

		/// <summary>The compliance whose text (as PDFAComplianceToString writes it) the value is, ignoring case.</summary>
		public static bool TryStringToPDFACompliance(string aValue, out TPDFACompliance aResult)
		{
			int index = System.Array.FindIndex(CPDFAComplianceStrings, s => DXP.StringUtils.SameText(s, aValue));
			// With no match the result is the enum's zero value and false is returned.
			aResult = index >= 0 ? (TPDFACompliance)index : default;
			return index >= 0;
		}

		/// <summary>The version whose text (as PDFVersionToString writes it) the value is, ignoring case.</summary>
		public static bool TryStringToPDFVersion(string aValue, out TPDFVersion aResult)
		{
			int index = System.Array.FindIndex(CPDFVersionStrings, s => DXP.StringUtils.SameText(s, aValue));
			aResult = index >= 0 ? (TPDFVersion)index : default;
			return index >= 0;
		}
	}
}
