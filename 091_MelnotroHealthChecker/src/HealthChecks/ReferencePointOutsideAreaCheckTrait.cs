/*
 * Supplies the reference point check: Create returns a new ReferencePointOutsideAreaCheck, and the
 * category text and primitive record converter use the reference point issue message.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class ReferencePointOutsideAreaCheckTrait : HealthCheckTraitPrimitive
	{
		public ReferencePointOutsideAreaCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
			: base(argProductFeatures, argBoard)
		{
		}

		public override IHealthCheck Create()
		{
			return new ReferencePointOutsideAreaCheck();
		}

		public override string GetHealthCheckDescription()
		{
			return Strings.ReferencePointOutsideComponentAreaCategory;
		}

		public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
		{
			// The flags passed here are true, true, false, while the pad hole and rotation traits
			// pass three true values.
			return new HealthCheckBasePrimitiveRecordConverter(
				argHealthCheckRecord, 
				Board, 
				Strings.RefPointOutsideIssueMessage, 
				true,
				true,
				false);
		}
	}
}
