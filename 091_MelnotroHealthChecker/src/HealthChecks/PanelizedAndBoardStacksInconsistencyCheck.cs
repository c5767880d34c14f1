/*
 * Counts one violation for each embedded board whose AreLayerStacksCompatible call returns false,
 * and none when it returns true.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class PanelizedAndBoardStacksInconsistencyCheck : HealthCheckPrimitiveBase
	{
		public override THealthCheckId HealthCheckId()
		{
			return THealthCheckId.eHealthCheckEmbeddedBoardIncompatibleStack;
		}

		public override string GetAnalyticsName()
		{
			return "PCBBoard.Count.PanelNonCompatibleStacks";
		}

		/// <summary>
		/// Only embedded boards are accepted; any other object returns false here and is never
		/// counted.
		/// </summary>
		protected override bool IsTypeForCheck(IAgileObject argEmbeddedBoard)
		{
			return argEmbeddedBoard is IPCB_EmbeddedBoard;
		}

		protected override int GetViolationsCount(
			IAgileObject argEmbeddedBoard,
			IHealthCheckCommonContext argContext,
			IHealthCheckUniqueContext argUniqueContext)
		{
			if ((argEmbeddedBoard as IPCB_EmbeddedBoard).AreLayerStacksCompatible())
			{
				return 0;
			}

			return 1;
		}
	}
}
