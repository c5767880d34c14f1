/*
 * Hit-tests an image parameter by its own bounding rectangle; any other object type and the
 * main-model image parameter are never hit.
 */
namespace Melnotro.Sch.DataModel.HitTest.Testers;

using Schematic = Rt_Schematic;
using Interfaces = SCHInterfaces;
using EngineObjects.Utils;

public class HitTesterImageParameter : HitTesterGraphicalObject
{
    public override bool Test(Interfaces.IGraphicalObject graphicalObject, rt_basic.TLocation location, int tolerance)
    {
        if (graphicalObject is Interfaces.ISchImageParameter imageParameter)
        {
            if (imageParameter.GetState_IsMainModel()) 
            {
                return false;
            }
            Basic.TCoordRect boundingRect = imageParameter.GetState_OwnBoundingRectangle();
            // The point must lie inside the rectangle; the tolerance argument plays no part here.
            return GeometryUtils.LocationInsideRect(location, boundingRect);
        }
        return false;
    }
}
