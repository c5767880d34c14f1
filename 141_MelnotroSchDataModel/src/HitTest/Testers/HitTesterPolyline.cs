/*
 * Hit-tests an open polyline along its segments only. It replaces the polygon test entirely, with
 * no closing edge, no solid case and no swap of a zero line width.
 */
namespace Melnotro.Sch.DataModel.HitTest.Testers;

using Schematic = Rt_Schematic;
using Interfaces = SCHInterfaces;
using EngineObjects.Utils;
using Utils;

public class HitTesterPolyline : HitTesterPolygon
{
    public override bool Test(Interfaces.IGraphicalObject graphicalObject, rt_basic.TLocation location, int tolerance)
    {
        if (graphicalObject is Interfaces.IBasicPolyline polyline)
        {
            var lineWidth = polyline.GetState_LineWidth();
            // Three vertices give the segments 1-2 and 2-3; with fewer than two vertices the loop
            // does not run and the result is false.
            for (var i = 1; i < polyline.GetState_VerticesCount(); i++)
            {
                if (GeometryUtils.HitLineSegment(location, polyline.GetState_Vertex(i), polyline.GetState_Vertex(i + 1),
                        RtSchematicExt.LineWidthArray[(int)lineWidth], tolerance))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
