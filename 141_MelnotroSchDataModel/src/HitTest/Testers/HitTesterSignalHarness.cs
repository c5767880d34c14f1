/*
 * Hit-tests a signal harness along its open segments, like a polyline but with its own hit width.
 * Other object types are never hit.
 */
namespace Melnotro.Sch.DataModel.HitTest.Testers;

using Melnotro.Sch.Base.Extensions;
using Base.Utils;
using Schematic = Rt_Schematic;
using Interfaces = SCHInterfaces;
using EngineObjects.Utils;
using Utils;

public class HitTesterSignalHarness : HitTesterPolyline
{
    public override bool Test(Interfaces.IGraphicalObject graphicalObject, rt_basic.TLocation location, int tolerance)
    {
        if (graphicalObject is Interfaces.ISchSignalHarness harness)
        {
            var lineWidth = harness.GetState_LineWidth();
            var hitTestLineWidth = RtSchematicExt.LineWidthArray[(int)lineWidth];
            // For medium and large harnesses, half the table width is used as the hit width. Small
            // and other sizes use the full table value.
            if (lineWidth.OneOf(Schematic.TSize.eMedium, Schematic.TSize.eLarge))
            {
                hitTestLineWidth /= 2;
            }
            // Segments run between consecutive 1-based vertices with no closing edge, and the
            // first hit returns true.
            for (var i = 1; i < harness.GetState_VerticesCount(); i++)
            {
                if (GeometryUtils.HitLineSegment(location, harness.GetState_Vertex(i), harness.GetState_Vertex(i + 1), hitTestLineWidth, tolerance))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
