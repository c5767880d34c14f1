/*
 * Tests a point against a circular arc. The inherited rectangle test rejects quickly, then the arc
 * test runs within a band of twice the line-width table entry plus the tolerance.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterArc : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			bool result = base.Test(graphicalObject, location, tolerance);
			if (!result)
			{
				return result;
			}
			if (graphicalObject is IArc arc)
			{
				// With a table entry of 2 and a tolerance of 3, a point counts as on the arc
				// within a band of 2*2+3 = 7.
				result = GeometryUtils.PointOnArc(location, arc.GetState_Location(), arc.GetState_Radius(), arc.GetState_StartAngle(), arc.GetState_EndAngle(), RtSchematicExt.LineWidthArray[(int)arc.GetState_LineWidth()] * 2 + tolerance);
			}
			return result;
		}
	}
}
