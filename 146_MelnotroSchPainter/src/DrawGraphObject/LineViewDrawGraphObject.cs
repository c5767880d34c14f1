/*
 * Draws every segment a line view reports as a solid black line of width 25000. Each segment's
 * endpoints are read from the x1/y1/x2/y2 of a TCoordRect. A count of zero draws nothing.
 */
using System.Drawing;
using Basic;
using Melnotro.GeometryMaker;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class LineViewDrawGraphObject : DrawGraphObjectBase
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISchLineView obj = graphicalObject.DrawObj as ISchLineView;
            if (obj == null)
                return;

            PenInfo pen = GetPenInfo(context, Color.Black, 25000);
            pen.DashStyle = DashStyleInfo.Solid;
            int linesCount = obj.GetState_LinesCount();
            for (int i = 0; i < linesCount; i++)
            {
                TCoordRect rect = obj.GetState_Line(i);
                DrawLine(context, pen, rect.x1, rect.y1, rect.x2, rect.y2);
            }
        }
    }
}
