/*
 * Flags each component whose ReferencePointOutsideArea call returns true, giving one violation per
 * such component and zero otherwise.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using PCB;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class ReferencePointOutsideAreaCheck : HealthCheckPrimitiveBase
	{
		public override THealthCheckId HealthCheckId()
		{
			return THealthCheckId.eHealthCheckReferencePointOutsideArea;
		}

		public override string GetAnalyticsName()
		{
			return "PCBBoard.Count.Components.ReferencePointOutsideArea";
		}

		protected override bool IsTypeForCheck(IAgileObject argPrimitive)
		{
			// Components are the only objects this check accepts; all others return false before
			// counting.
			return argPrimitive is IPCB_Component;
		}

		protected override int GetViolationsCount(
			IAgileObject argPrimitive,
			IHealthCheckCommonContext argContext,
			IHealthCheckUniqueContext argUniqueContext)
		{
			return (argPrimitive as IPCB_Component).ReferencePointOutsideArea() ? 1 : 0;
		}
	}
}
