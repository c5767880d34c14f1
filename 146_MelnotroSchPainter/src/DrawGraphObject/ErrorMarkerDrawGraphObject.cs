/*
 * Paints an error marker as a small cross with a circle around its location, and outlines the
 * marker's bounds as its guide lines.
 */
using Melnotro.Edp.Drawing;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using SharedTypes;
using System.Drawing;
using SCHInterfaces;
using SCHTypes;
using rt_basic;
using ISCH_ErrorMarker = SCHInterfaces.IErrorMarker;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class ErrorMarkerDrawGraphObject : DrawGraphObjectBase
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISCH_ErrorMarker errorMarker = graphicalObject.DrawObj as ISCH_ErrorMarker;
            if (errorMarker == null)
            {
                return;
            }

            TLocation Loc = errorMarker.GetState_Location();
            int cx = Loc.X;
            int cy = Loc.Y;

            // Pen width 0 and a solid dash are always used; only the colour comes from the marker.
            PenInfo pen = GetPenInfo(context, ColorManager.FromDelphiColor(errorMarker.GetState_Color()), 0, DashStyleInfo.Solid);
            // The two diagonals run from 4 units before the centre to 4 units after it on both
            // axes: centre (10, 10) gives (6, 6)-(14, 14) and (6, 14)-(14, 6). The circle is drawn
            // about the same centre with 4 as its size.
            DrawLine(context, pen, cx - 4,
                     cy - 4,
                     cx + 4,
                     cy + 4);
            DrawLine(context, pen, cx - 4,
                     cy + 4,
                     cx + 4,
                     cy - 4);
            DrawCircle(context, pen, cx, cy, 4);
        }

        /// <summary>
        /// Unlike DoDraw, this method does not cast DrawObj. It uses NonAccessibleChildrenBounds
        /// directly and passes the rectangle's Right and Bottom coordinates, not a width and
        /// height.
        /// </summary>
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            Rectangle rc = graphicalObject.NonAccessibleChildrenBounds;
            PenInfo pen = GetGuideLinePenInfo(context, graphicalObject);
            
            DrawRectangle(context, pen, rc.Left, rc.Top, rc.Right, rc.Bottom);
        }
    }
}
