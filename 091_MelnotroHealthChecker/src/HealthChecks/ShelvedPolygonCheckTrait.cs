/*
 * Supplies the shelved polygon check: Create returns a new ShelvedPolygonCheck, and the
 * description uses the shelved or modified polygons category. Records are built with argUseCenter
 * set and the matching issue message. IsFixable returns true, which matches the fixer the check
 * attaches.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class ShelvedPolygonCheckTrait : HealthCheckTraitPrimitive
	{
		public ShelvedPolygonCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
			: base(argProductFeatures, argBoard)
		{
		}

		public override IHealthCheck Create()
		{
			return new ShelvedPolygonCheck();
		}

		public override string GetHealthCheckDescription()
		{
			return Strings.ShelvedModifiedPolygonsCategory;
		}

		public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
		{
			return new HealthCheckBasePrimitiveRecordConverter(
				argHealthCheckRecord,
				Board,
				Strings.ShelvedModifiedPolygonIssueMessage,
				argUseCenter: true);
		}

		public override bool IsFixable()
		{
			return true;
		}
	}
}
