/*
 * Supplies the embedded board stack check: Create returns a new
 * PanelizedAndBoardStacksInconsistencyCheck, the description comes from the incompatible layer
 * stack category text, and records use the matching issue message.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class PanelizedAndBoardStacksInconsistencyCheckTrait : HealthCheckTraitPrimitive
	{
		public PanelizedAndBoardStacksInconsistencyCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard) 
			: base(argProductFeatures, argBoard)
		{
		}

		public override IHealthCheck Create()
		{
			return new PanelizedAndBoardStacksInconsistencyCheck();
		}

		public override string GetHealthCheckDescription()
		{
			return Strings.NonCompatibleLayerStackCategory;
		}

		public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
		{
			// Only argUseCenter is set by name, so the converter's other optional parameters keep
			// their defaults.
			return new HealthCheckBasePrimitiveRecordConverter(
				argHealthCheckRecord,
				Board,
				Strings.NonCompatibleLayerStackIssueMessage,
				argUseCenter: true);
		}
	}
}
