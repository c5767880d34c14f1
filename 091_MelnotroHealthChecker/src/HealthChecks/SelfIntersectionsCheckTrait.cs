/*
 * Supplies the self-intersection check and navigation to single intersection points. Create gets a
 * shape factory from the poly shape utilities and wraps it in the region shape converter that the
 * check requires. NavigateTo does nothing once the board is gone; otherwise it runs the base
 * navigation and then zooms to the chosen point.
 */
using Melnotro.HealthChecker.Converters;
using static Melnotro.HealthChecker.Geometry.GeometryUtilities;
using Melnotro.HealthChecker.HealthChecks.Common;
using Melnotro.HealthChecker.NativeAlgorithms;
using RT_PCB;
using RT_PolyShapeUtils_Interfaces;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class SelfIntersectionsCheckTrait : HealthCheckTraitPrimitivePoint
	{
		public SelfIntersectionsCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
			: base(argProductFeatures, argBoard)
		{
		}

		public override IHealthCheck Create()
		{
			IShapeFactory shapeFactory;
			PolyShapeUtils.GetShapeFactory(out shapeFactory);
			return new SelfIntersectionsCheck(
				new ConvertRegionShapeToPolyUtilsShape(shapeFactory));
		}

		public override string GetHealthCheckDescription()
		{
			return Strings.SelfIntersectingRegionsCategory;
		}

		public override void NavigateTo(IPCB_HealthCheckRecord argRecord, int argPos)
		{
			if (!IsBoardAlive())
			{
				return;
			}

			base.NavigateTo(argRecord, argPos);
			// argPos selects which of the record's intersection points to show; that point is
			// shifted by the board origin and converted to mils before zooming.
			TCoordPoint point = RecordToIssuesConverterUtils.GetPointInMills(
				RecordToIssuesConverterUtils.GetCoordWithOriginOffset(
					(argRecord as IPCB_HealthCheckSelfIntersectionsRecord).GetPoint(argPos),
					Board));
			ZoomToPoint(point);
		}

		public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
		{
			return new HealthCheckSelfIntersectionsRecordConverter(argHealthCheckRecord, Board);
		}
	}
}
