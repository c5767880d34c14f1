/*
 * Hit-tests a polygon: a hollow one is hit only near its outline, and a solid one uses the base
 * graphical-object test.
 */
namespace Melnotro.Sch.DataModel.HitTest.Testers;

using Schematic = Rt_Schematic;
using Interfaces = SCHInterfaces;
using EngineObjects.Utils;
using Utils;

public class HitTesterPolygon : HitTesterGraphicalObject
{
    public override bool Test(Interfaces.IGraphicalObject graphicalObject, rt_basic.TLocation location, int tolerance)
    {
        var ret = false;
        if (graphicalObject is Interfaces.IPolygon polygon)
        {
            if (!polygon.GetState_IsSolid())
            {
                var lineWidth = polygon.GetState_LineWidth();
                // A zero line width is treated as eSmall, so a hairline outline still gets a
                // nonzero hit width.
                if (lineWidth == 0)
                {
                    lineWidth = Schematic.TSize.eSmall;
                }
                // Vertices are numbered from 1, so four vertices give the edges 1-2, 2-3 and 3-4;
                // the first edge hit returns at once.
                for (var i = 1; i < polygon.GetState_VerticesCount(); i++)
                {
                    if (GeometryUtils.HitLineSegment(location, polygon.GetState_Vertex(i), polygon.GetState_Vertex(i + 1),
                            RtSchematicExt.LineWidthArray[(int)lineWidth], tolerance))
                    {
                        return true;
                    }
                }
                // Closing edge from the last vertex back to the first, for example 4-1.
                ret = GeometryUtils.HitLineSegment(location, polygon.GetState_Vertex(polygon.GetState_VerticesCount()), polygon.GetState_Vertex(1),
                    RtSchematicExt.LineWidthArray[(int)lineWidth], tolerance);
            }
            else
            {
                ret = base.Test(graphicalObject, location, tolerance);
            }
        }
        return ret;
    }
}
