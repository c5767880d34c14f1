/*
 * Extension that classifies a harness cavity part type as single when it is the single
 * terminal-or-pin, series-in or series-out value.
 */
using DocGenAttributes;
using Rt_Schematic;

namespace Melnotro.Edp.Classes.Utils
{
	[DocGenRef(All=true)]
	public static class HarnessCavityPartTypeHelper
	{
		public static bool IsSingleCavityType(this THarnessCavityPartType cavityType)
		{
			return cavityType is THarnessCavityPartType.hctTerminalOrPinSingle or THarnessCavityPartType.hctSeriesInSingle or THarnessCavityPartType.hctSeriesOutSingle;
		}
	}
}
