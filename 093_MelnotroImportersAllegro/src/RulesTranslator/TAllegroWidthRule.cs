/*
 * Carries one width rule's widths and impedances as text, plus its net names; the constructor sets
 * every text field and the net list to empty.
 */
using System.Collections.Generic;

namespace Melnotro.Importers.Allegro.RulesTranslator
{
	public class TAllegroWidthRule
	{
		public string FMinWidth;
		public string FAvgWidth;
		public string FMinImp;
		public string FAvgImp;
		public string FMaxImp;
		public List<string> FNets;

		public TAllegroWidthRule()
		{
			FNets = new List<string>();
			FMinWidth = "";
			FAvgWidth = "";

			FMinImp = "";
			FAvgImp = "";
			FMaxImp = "";
		}
	}
}
