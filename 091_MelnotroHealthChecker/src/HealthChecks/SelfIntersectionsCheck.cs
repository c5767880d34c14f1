/*
 * Detects self-intersecting user regions and records every intersection point. Check creates a
 * per-call context. GetViolationsCount rules out regions with cheap tests first, then converts the
 * region to a poly utility shape through the injected converter. The shape's self-intersection
 * search fills the context with points, which the record then carries, so the violation count
 * equals the number of points found.
 */
using Melnotro.HealthChecker.Converters;
using static Melnotro.HealthChecker.Geometry.GeometryUtilities;
using Melnotro.HealthChecker.HealthChecks.Common;
using Melnotro.HealthChecker.NativeAlgorithms;
using Melnotro.HealthChecker.Records;
using RT_PCB;
using RT_PolyShapeUtils_Interfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class SelfIntersectionsCheck : HealthCheckPrimitiveBase
	{
		/// <summary>
		/// Injected converter; the constructor throws ArgumentNullException when it is null, so
		/// GetViolationsCount can call it without a check.
		/// </summary>
		private IRegionShapeToPolyUtilsShapeConverter shapeConverter;

		public SelfIntersectionsCheck(IRegionShapeToPolyUtilsShapeConverter argShapeConverter)
		{
			shapeConverter = argShapeConverter;
			if (shapeConverter is null)
			{
				throw new ArgumentNullException(nameof(shapeConverter));
			}
		}

		public override THealthCheckId HealthCheckId()
		{
			return THealthCheckId.eHealthCheckSelfIntersections;
		}

		public override string GetAnalyticsName()
		{
			return "PCBBoard.Count.SelfIntersections";
		}

		public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
		{
			if (!IsTypeForCheck(argPrimitive))
			{
				return null;
			}

			SelfIntersectionsUniqueContext uniqueContext = new SelfIntersectionsUniqueContext();

			int violationsCount = GetViolationsCount(argPrimitive, argContext, uniqueContext);
			if (violationsCount <= 0)
			{
				return null;
			}

			return new HealthCheckSelfIntersectionsRecord(
				HealthCheckId(),
				violationsCount,
				argPrimitive as IPCB_Primitive,
				uniqueContext.Intersections);
		}

		protected override bool IsTypeForCheck(IAgileObject argPrimitive)
		{
			return argPrimitive is IPCB_Region2;
		}

		protected override int GetViolationsCount(
			IAgileObject argPrimitive,
			IHealthCheckCommonContext argContext,
			IHealthCheckUniqueContext argUniqueContext)
		{
			IPCB_Region2 region = argPrimitive as IPCB_Region2;
			if (!RegionCheckUtils.IsUserRegion(region))
			{
				return 0;
			}

			// Common case: no self-intersections means no heavy check
			if (region.GetState_SelfIntersectionsCount() == 0 && IsContourAreaSameAsSolidArea(region))
			{
				// The full search is skipped only when both tests agree; a region that reports
				// zero intersections still goes on when its area differs from its triangulated
				// area by more than 1.
				return 0;
			}

			IPCB_RegionShape regionShape = region as IPCB_RegionShape;
			if (regionShape.GetState_ShapeSegmentCount() == 0)
			{
				// No segments data in region (e.g. polygon was not rebuilded after loading project)
				return 0;
			}

			IShape shape = shapeConverter.ConvertRegionShapeToPolyUtilsShape(regionShape);
			if (shape is null)
			{
				// Can not create poly shape for some unexpected error
				return 0;
			}

			IIntersectedEdgesIndexPairList indexPairList;
			IPoint2DList points;
			// A failed search counts as no violations rather than raising an error.
			if (!(shape as IShapeUtils).FindAllSelfIntersections(out indexPairList, out points))
			{
				return 0;
			}

			int violationsCount = points.GetCount();
			// The context is the one Check created; each native point is wrapped in an
			// InterfacedCoordPoint before it is stored.
			SelfIntersectionsUniqueContext castedContext = argUniqueContext as SelfIntersectionsUniqueContext;
			for (int i = 0; i < violationsCount; i++)
			{
				castedContext.Intersections.Add(new InterfacedCoordPoint(points.GetPoint(i)));
			}

			return violationsCount;
		}

		/// <summary>
		/// Compares the region's area with its triangulated area, and Math.Abs makes the order
		/// irrelevant. Example: areas 1000 and 1001 differ by 1 and count as the same, while 1000
		/// and 1002 do not.
		/// </summary>
		private static bool IsContourAreaSameAsSolidArea(IPCB_Region2 region)
		{
			const int ERROR_COEFFICIENT = 1;
			long diff = Math.Abs((region as IPCB_Region2).GetState_Area() - (region as IPCB_Region2).GetTrisArea());
			return diff <= ERROR_COEFFICIENT;
		}

		/// <summary>
		/// Per-call holder for intersection points; it is private because only this check creates
		/// and fills it.
		/// </summary>
		private class SelfIntersectionsUniqueContext : IHealthCheckUniqueContext
		{
			private IList<InterfacedCoordPoint> intersections;

			public SelfIntersectionsUniqueContext()
			{
				intersections = new List<InterfacedCoordPoint>();
			}

			public IList<InterfacedCoordPoint> Intersections
			{
				get
				{
					return intersections;
				}
				set
				{
					intersections = value;
				}
			}
		}
	}
}
