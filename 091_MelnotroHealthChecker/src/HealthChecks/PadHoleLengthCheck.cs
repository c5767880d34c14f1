/*
 * Flags a pad with a slot or square hole whose hole width is smaller than its hole size, counting
 * one violation per such pad; any other hole type gives none.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using PCB;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class PadHoleLengthCheck : HealthCheckPrimitiveBase
	{
		public override THealthCheckId HealthCheckId()
		{
			return THealthCheckId.eHealthCheckPadHoleLength;
		}

		public override string GetAnalyticsName()
		{
			return "PCBBoard.Count.Pad.HoleLengthLessSize";
		}

		protected override bool IsTypeForCheck(IAgileObject argPrimitive)
		{
			return argPrimitive is IPCB_Pad;
		}

		protected override int GetViolationsCount(
			IAgileObject argPrimitive,
			IHealthCheckCommonContext argContext,
			IHealthCheckUniqueContext argUniqueContext)
		{
			IPCB_Pad pad = argPrimitive as IPCB_Pad;

			if (pad.GetState_HoleType() == TExtendedHoleType.eSlotHole ||
				pad.GetState_HoleType() == TExtendedHoleType.eSquareHole)
			{
				// Example: hole width 20 and hole size 30 gives 1, while equal values give 0
				// because the comparison is strict.
				if (pad.GetState_HoleWidth() < pad.GetState_HoleSize())
				{
					return 1;
				}
			}

			return 0;
		}
	}
}
