/*
 * Supplies the pad hole length check: Create returns a new PadHoleLengthCheck each time, the
 * description uses the slot hole size category text, and records are shown through a primitive
 * record converter with the hole size issue message and three true flags.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using PCB;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class PadHoleLengthCheckTrait : HealthCheckTraitPrimitive
	{
		public PadHoleLengthCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
			: base(argProductFeatures, argBoard)
		{
		}

		public override IHealthCheck Create()
		{
			return new PadHoleLengthCheck();
		}

		public override string GetHealthCheckDescription()
		{
			return Strings.SlotsHoleSizeGreaterLengthCategory;
		}

		public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
		{
			return new HealthCheckBasePrimitiveRecordConverter(
				argHealthCheckRecord,
				Board,
				Strings.HoleSizeIssueMessage,
				true,
				true,
				true);
		}
	}
}
