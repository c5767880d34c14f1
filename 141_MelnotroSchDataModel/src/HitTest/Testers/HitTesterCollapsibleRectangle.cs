/*
 * Tests a collapsible rectangle. When it is collapsed, only the collapse button counts. When it is
 * expanded, the inherited bounding-rectangle test alone decides, and the button result is
 * overwritten. Other object types never hit.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterCollapsibleRectangle : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			bool result = false;
			if (graphicalObject is ICollapsibleRectangle collapsibleRectangle)
			{
				result = GeometryUtils.LocationInsideRect(location, collapsibleRectangle.GetState_CollapseButtonRectangle());
				if (!collapsibleRectangle.GetState_Collapsed())
				{
					result = base.Test(graphicalObject, location, tolerance);
				}
			}
			return result;
		}
	}
}
