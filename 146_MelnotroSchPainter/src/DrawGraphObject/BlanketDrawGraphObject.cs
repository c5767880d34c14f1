using System.Drawing;
using Melnotro.GeometryMaker;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    /// <summary>
    /// Blanket painter: a collapsible polygon drawn with a limited set of line styles and the
    /// blanket collapse colour.
    /// </summary>
    public class BlanketDrawGraphObject : CollapsiblePolygonDrawGraphObject
    {
        /// <summary>
        /// Draw a normal border around the blanket graphic object based on the settings with PenInfo
        /// </summary>
        protected override void DrawNormalBorder(ISchPainterContext context, PenInfo pen, Point[] points)
        {
            // Non-solid borders are drawn as separate segments plus a closing edge from last to
            // first, instead of going through the base routine. Empty input draws nothing.
            if (pen.DashStyle == DashStyleInfo.Solid)
            {
                base.DrawNormalBorder(context, pen, points);
            }
            else if (points.Length != 0)
            {
                for (int i = 0; i < points.Length - 1; i++)
                {
                    base.DrawLine(context, pen, points[i].X, points[i].Y, points[i + 1].X, points[i + 1].Y);
                }
                base.DrawLine(context, pen, points[0].X, points[0].Y, points[points.Length - 1].X, points[points.Length - 1].Y);
            }
        }
        /// <summary>
        /// Draw the other elements of the blanket(Collapse button and fill)
        /// </summary>
        /// <param name="graphicalObject">The Object That should be visible in the context of the second parameter</param>
        /// <param name="context">Defines the context in which the execution takes place. This contains smaller classes. eg: IPenCache</param>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ISchBlanket schBlanket))
            {
                return;
            }
            // In metafile output, blankets are drawn only if the preference allows it.
            if (context.Settings.IsMetaFile && !context.Preferences.Get_Metafile_Blankets())
            {
                return;
            }
            Rt_Schematic.TLineStyle tLineStyle = schBlanket.GetState_LineStyle();
            // Only solid and dashed are kept. Every other style is drawn as dotted.
            Rt_Schematic.TLineStyle lineStyle = ((tLineStyle == Rt_Schematic.TLineStyle.eLineStyleSolid || tLineStyle == Rt_Schematic.TLineStyle.eLineStyleDashed) ? tLineStyle : Rt_Schematic.TLineStyle.eLineStyleDotted);
            Color blanketCollapse = ColorManager.BlanketCollapse;
            this.DrawNormal(context, graphicalObject, schBlanket, lineStyle, blanketCollapse);
        }
    }
}
