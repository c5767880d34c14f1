/*
 * Tests a collapsible polygon. A hit on the collapse button always counts; when the polygon is
 * collapsed, the button is the only target; otherwise the polygon test inherited from
 * HitTesterPolygon decides. Other object types never hit.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterCollapsiblePolygon : HitTesterPolygon
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			bool result = false;
			if (graphicalObject is ICollapsiblePolygon collapsiblePolygon)
			{
				result = GeometryUtils.LocationInsideRect(location, collapsiblePolygon.GetState_CollapseButtonRectangle());
				if (result || collapsiblePolygon.GetState_Collapsed())
				{
					return result;
				}
				result = base.Test(graphicalObject, location, tolerance);
			}
			return result;
		}
	}
}
