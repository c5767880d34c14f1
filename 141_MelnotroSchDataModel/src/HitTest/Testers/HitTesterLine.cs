/*
 * Hit-tests a schematic line in two stages: the base graphical-object test must pass first. Then
 * the point's distance to the segment from corner to location must be below the line's width plus
 * tolerance.
 */
namespace Melnotro.Sch.DataModel.HitTest.Testers;

using Schematic = Rt_Schematic;
using Interfaces = SCHInterfaces;
using EngineObjects.Utils;
using Utils;

public class HitTesterLine : HitTesterGraphicalObject
{
    public override bool Test(Interfaces.IGraphicalObject graphicalObject, rt_basic.TLocation location, int tolerance)
    {
        var ret = base.Test(graphicalObject, location, tolerance);
        if (!ret)
        {
            return ret;
        }
        if (graphicalObject is Interfaces.ISchLine line)
        {
            // The width is looked up in LineWidthArray by the line-width enum. A non-line object
            // that passes the base test keeps the base result.
            ret = GeometryUtils.PointToLineDist(location.X, location.Y,
                      line.GetState_Corner().X, line.GetState_Corner().Y,
                      line.GetState_Location().X, line.GetState_Location().Y)
                  < RtSchematicExt.LineWidthArray[(int)line.GetState_LineWidth()] + tolerance;
        }
        return ret;
    }
}
