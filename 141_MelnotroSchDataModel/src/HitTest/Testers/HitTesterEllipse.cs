/*
 * Tests ellipses. A hollow ellipse hits only near its outline, judged by the normalized ellipse
 * equation; a solid ellipse uses the inherited bounding-rectangle test. Non-ellipses never hit.
 */
using System;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterEllipse : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			bool result = false;
			if (graphicalObject is IEllipse ellipse)
			{
				if (!ellipse.GetState_IsSolid())
				{
					// A zero radius on either axis skips the outline test, so a degenerate hollow
					// ellipse never hits.
					if (GeometryUtils.AngleBetweenAngles(0.0, 360.0, GeometryUtils.GetAngleFromLocations(ellipse.GetState_Location(), location)) && ellipse.GetState_Radius() != 0 && ellipse.GetState_SecondaryRadius() != 0)
					{
						double dx = (double)(location.X - ellipse.GetState_Location().X) / (double)ellipse.GetState_Radius();
						double dy = (double)(location.Y - ellipse.GetState_Location().Y) / (double)ellipse.GetState_SecondaryRadius();
						// The band is relative to the radii, and the tolerance is not used. With
						// radii 100 and 50, a point 100 to the right of the centre gives 1 and
						// hits, while a point 90 to the right gives 0.81, a difference of 0.19,
						// and misses.
						if (Math.Abs(dx * dx + dy * dy - 1.0) < 0.1)
						{
							result = true;
						}
					}
				}
				else
				{
					result = base.Test(graphicalObject, location, tolerance);
				}
			}
			return result;
		}
	}
}
