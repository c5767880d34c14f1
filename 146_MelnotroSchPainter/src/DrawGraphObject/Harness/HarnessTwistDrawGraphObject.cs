/*
 * Draws a harness twist symbol as an open three-segment polyline inside the rectangle from its
 * location to its corner. The bends are set back a fifth of the width and height from the corners.
 * Orientations 0 and 180 share one point set, and 90 and 270 share a mirrored one. The pen uses
 * the object's color, a width from the LineWidth table, a solid dash style and round joins.
 */
using SharpDXD2d1 = SharpDX.Direct2D1;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;

#nullable enable
namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessTwistDrawGraphObject : RectangleWithParametersDrawGraphObject
    {


        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is SCHInterfaces.ISchHarnessTwist harnessTwistObj))
            {
                return;
            }

            bool transparent = harnessTwistObj.GetState_Transparent();

            System.Drawing.Color color = ColorManager.FromDelphiColor(harnessTwistObj.GetState_Color());
            rt_basic.TLocation corner = harnessTwistObj.GetState_Location();
            rt_basic.TLocation corner2 = harnessTwistObj.GetState_Corner();
            PenInfo pen = GetPenInfo(context, color, SchematicConstants.LineWidth[harnessTwistObj.GetState_LineWidth()], DashStyleInfo.Solid);
            // The pen is set to solid explicitly, and round joins smooth the two bends.
            pen.DashStyle = DashStyleInfo.Solid;
            pen.LineJoin = SharpDXD2d1.LineJoin.Round;

            int width = corner2.X - corner.X;
            int height = corner2.Y - corner.Y;
            // For example, width 5000000 and height 2500000 give x = 1000000 and y = 500000. At
            // eRotate0 with corner (0,0), the points are then (5000000,500000), (4000000,0),
            // (1000000,2500000) and (0,2000000).
            int x = width / 5;
            int y = height / 5;

            System.Drawing.Point[]? points = null;
            switch (harnessTwistObj.GetState_Orientation())
            {
                case Rt_Schematic.TRotationBy90.eRotate0:
                case Rt_Schematic.TRotationBy90.eRotate180:
                    points = new System.Drawing.Point[]
                    {
                        new System.Drawing.Point(corner.X + width, corner.Y + y),
                        new System.Drawing.Point(corner.X + width - x, corner.Y),
                        new System.Drawing.Point(corner.X + x, corner.Y + height),
                        new System.Drawing.Point(corner.X, corner.Y + height - y)
                    };
                    break;
                case Rt_Schematic.TRotationBy90.eRotate90:
                case Rt_Schematic.TRotationBy90.eRotate270:
                    points = new System.Drawing.Point[]
                    {
                        new System.Drawing.Point(corner.X + width - x, corner.Y + height),
                        new System.Drawing.Point(corner.X + width, corner.Y + height - y),
                        new System.Drawing.Point(corner.X, corner.Y + y),
                        new System.Drawing.Point(corner.X + x, corner.Y)
                    };
                    break;
            }

            DrawLines(context, pen, points!);
        }
    }
}
