/*
 * Tests elliptical arcs after the inherited bounding-rectangle check has passed. Equal radii are
 * treated as a circular arc, with the line-width band plus tolerance. Unequal radii need the
 * point's angle to lie between the start and end angles and the point to fall within 0.1 of the
 * normalized ellipse equation. Objects that are not elliptical arcs keep the inherited result.
 */
using System;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterEllipticalArc : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			bool result = base.Test(graphicalObject, location, tolerance);
			if (!result)
			{
				return result;
			}
			if (graphicalObject is IEllipticalArc ellipticalArc)
			{
				result = false;
				// The circular path uses an absolute band: twice the line-width table entry plus
				// the tolerance.
				if (ellipticalArc.GetState_Radius() == ellipticalArc.GetState_SecondaryRadius())
				{
					result = GeometryUtils.PointOnArc(location, ellipticalArc.GetState_Location(), ellipticalArc.GetState_Radius(), ellipticalArc.GetState_StartAngle(), ellipticalArc.GetState_EndAngle(), RtSchematicExt.LineWidthArray[(int)ellipticalArc.GetState_LineWidth()] * 2 + tolerance);
				}
				else
				{
					TLocation center = ellipticalArc.GetState_Location();
					// Either radius being zero leaves the result false.
					if (GeometryUtils.AngleBetweenAngles(ellipticalArc.GetState_StartAngle(), ellipticalArc.GetState_EndAngle(), GeometryUtils.GetAngleFromLocations(center, location)) && ellipticalArc.GetState_Radius() != 0 && ellipticalArc.GetState_SecondaryRadius() != 0)
					{
						double dx = (double)(location.X - ellipticalArc.GetState_Location().X) / (double)ellipticalArc.GetState_Radius();
						double dy = (double)(location.Y - ellipticalArc.GetState_Location().Y) / (double)ellipticalArc.GetState_SecondaryRadius();
						// The band is relative, as in the ellipse tester. With radii 200 and 100,
						// a point 100 above the centre gives 1 and passes, provided its angle is
						// within the arc's span.
						if (Math.Abs(dx * dx + dy * dy - 1.0) < 0.1)
						{
							result = true;
						}
					}
				}
			}
			return result;
		}
	}
}
