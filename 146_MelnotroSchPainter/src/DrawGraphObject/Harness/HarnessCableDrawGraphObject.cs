/*
 * Draws a harness cable as an ellipse outline inscribed in the rectangle from its location to its
 * corner, using a solid, miter-joined pen whose width comes from the line-width table. For
 * location (100, 200) and corner (300, 260), the ellipse is centred at (200, 230) with size 200 by
 * 60.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using rt_basic;
using SharpDX.Direct2D1;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public sealed class HarnessCableDrawGraphObject : RectangleWithParametersDrawGraphObject
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            var cable = graphicalObject.DrawObj as ISchHarnessCable;
            if (cable == null)
                return;
            var color = ColorManager.FromDelphiColor(cable.GetState_Color());
            var pen = GetPenInfo(context, color, SchematicConstants.LineWidth[cable.GetState_LineWidth()], DashStyleInfo.Solid);
            pen.DashStyle = DashStyleInfo.Solid;
            pen.LineJoin = LineJoin.Miter;
            var location = cable.GetState_Location();
            var corner = cable.GetState_Corner();
            // Width and height are signed differences, so the centre stays near the midpoint even
            // when the corner lies left of or above the location.
            var width = corner.X - location.X;
            var height = corner.Y - location.Y;
            DrawEllipse(context, pen, location.X + width / 2, location.Y + height / 2, width, height);
        }
    }
}
