/*
 * Supplies the 360 degree rotation check: Create returns a new Rotation360Check, and records use
 * the rotation issue message with three true converter flags. IsFixable returns true, which
 * matches the CommonFixer that Rotation360Check attaches to its records.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class Rotation360CheckTrait : HealthCheckTraitPrimitive
	{
		public Rotation360CheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
			: base(argProductFeatures, argBoard)
		{
		}

		public override IHealthCheck Create()
		{
			return new Rotation360Check();
		}

		public override string GetHealthCheckDescription()
		{
			return Strings.CompRotation360Category;
		}

		public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
		{
			return new HealthCheckBasePrimitiveRecordConverter(
				argHealthCheckRecord, 
				Board, 
				Strings.CompRotation360IssueMessage, 
				true,
				true,
				true);
		}

		public override bool IsFixable()
		{
			return true;
		}
	}
}
