/*
 * Tests a component against its component bounding rectangle, which the factory builds with an
 * empty object set. The tolerance is ignored, and objects that are not components never hit.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterComponent : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			if (graphicalObject is ISchComponent component)
			{
				TObjectSet objectSet = default(TObjectSet);
				IBoundingRectangle boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eComponentBoundingRectangle, component, ref objectSet);
				Basic.TCoordRect rect = boundingRectangle.Calculate();
				return GeometryUtils.LocationInsideRect(location, rect);
			}
			return false;
		}
	}
}
