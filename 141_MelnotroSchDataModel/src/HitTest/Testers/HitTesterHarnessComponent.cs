/*
 * Tests harness components. When the main physical model is an image parameter, the image's own
 * rectangle decides; otherwise the component bounding-rectangle test applies. Other objects never
 * hit.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterHarnessComponent : HitTesterComponent
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			if (graphicalObject is ISchHarnessComponent)
			{
				// The image rectangle is used as it is, with no tolerance.
				if (graphicalObject is ISchPhysicalModelsOwner schPhysicalModelsOwner && schPhysicalModelsOwner.GetMainPhysicalModel() is ISchImageParameter schImageParameter)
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
