/*
 * Hit-tests a rectangle: a hollow one is hit only near its four edges, and a solid one uses the
 * base graphical-object test.
 */
namespace Melnotro.Sch.DataModel.HitTest.Testers;

using Schematic = Rt_Schematic;
using Interfaces = SCHInterfaces;
using EngineObjects.Utils;
using Utils;

public class HitTesterRectangle : HitTesterGraphicalObject
{
    public override bool Test(Interfaces.IGraphicalObject graphicalObject, rt_basic.TLocation location, int tolerance)
    {
        var ret = false;
        if (graphicalObject is Interfaces.IRectangle rectangle)
        {
            if (!rectangle.GetState_IsSolid())
            {
                var lineWidth = rectangle.GetState_LineWidth();
                if (lineWidth == 0)
                {
                    // A zero line width is treated as eSmall, so the edges still get a nonzero hit
                    // width.
                    lineWidth = Schematic.TSize.eSmall;
                }
                var sch1 = rectangle.GetState_Location();
                var sch2 = rectangle.GetState_Corner();
                // sch3 and sch4 are the other two corners. For location (0,0) and corner (10,5),
                // sch3 is (0,5) and sch4 is (10,0). The edges are then traced 1→3→2→4→1.
                var sch3 = new rt_basic.TLocation { X = sch1.X, Y = sch2.Y };
                var sch4 = new rt_basic.TLocation { X = sch2.X, Y = sch1.Y };
                ret = GeometryUtils.HitLineSegment(location, sch1, sch3, RtSchematicExt.LineWidthArray[(int)lineWidth], tolerance);
                // Each later edge is tested only while nothing has been hit, so the first hit
                // decides the result.
                if (!ret)
                {
                   ret = GeometryUtils.HitLineSegment(location, sch3, sch2, RtSchematicExt.LineWidthArray[(int)lineWidth], tolerance);
                }
                if (!ret)
                {
                    ret = GeometryUtils.HitLineSegment(location, sch2, sch4, RtSchematicExt.LineWidthArray[(int)lineWidth], tolerance);
                }
                if (!ret)
                {
                    ret = GeometryUtils.HitLineSegment(location, sch4, sch1, RtSchematicExt.LineWidthArray[(int)lineWidth], tolerance);
                }
            }
            else
            {
                // Solid rectangles are hit anywhere the base test accepts, not just on the edges.
                ret = base.Test(graphicalObject, location, tolerance);
            }
        }
        return ret;
    }
}
