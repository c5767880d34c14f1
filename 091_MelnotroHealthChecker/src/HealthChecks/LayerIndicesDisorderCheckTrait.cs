/*
 * Supplies the mixed layer index health check: Create returns a new LayerIndicesDisorderCheck on
 * each call, the description comes from the mixed layer indexes category text, records go through
 * a stub converter with the mix layers message and a false flag, and IsDebugModeOnly returns true.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class LayerIndicesDisorderCheckTrait : HealthCheckTraitBase
	{
		public LayerIndicesDisorderCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
			: base(argProductFeatures, argBoard)
		{
		}

		public override IHealthCheck Create()
		{
			return new LayerIndicesDisorderCheck();
		}

		public override string GetHealthCheckDescription()
		{
			return Strings.MixedLayerIndexesCategory;
		}

		public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
		{
			return new HealthCheckBoolStubRecordConverter(
				argHealthCheckRecord,
				Board,
				Strings.MixLayersIssueMessage,
				false);
		}

		public override bool IsDebugModeOnly()
		{
			return true;
		}
	}
}
