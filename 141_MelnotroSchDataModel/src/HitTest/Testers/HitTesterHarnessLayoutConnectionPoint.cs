/*
 * Tests any physical-models owner. When the main physical model is an image parameter, the image
 * rectangle decides; otherwise the inherited bounding-rectangle test applies. Objects that are not
 * physical-models owners never hit.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterHarnessLayoutConnectionPoint : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			if (graphicalObject is ISchPhysicalModelsOwner schPhysicalModelsOwner)
			{
				if (schPhysicalModelsOwner.GetMainPhysicalModel() is ISchImageParameter schImageParameter)
				{
					Basic.TCoordRect rect = schImageParameter.GetState_OwnBoundingRectangle();
					return GeometryUtils.LocationInsideRect(location, rect);
				}
				return base.Test(graphicalObject, location, tolerance);
			}
			return false;
		}
	}
}
