/*
 * Draws a junction as a filled, outlined circle in the junction's colour. The radius is looked up
 * in SchematicConstants.JunctionSize using the junction's size setting as the index.
 */
using System.Drawing;
using Melnotro.GeometryMaker;
using SCHInterfaces;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class JunctionDrawGraphObject : DrawGraphObjectBase
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            IJunction junctionObj = graphicalObject.DrawObj as IJunction;
            if (junctionObj == null)
                return;

            TLocation location = junctionObj.GetState_Location();
            Color color = ColorManager.FromDelphiColor(junctionObj.GetState_Color());
            BrushInfo brush = GetBrushInfo(context, color, true);
            PenInfo pen = GetPenInfo(context, color);
            int size = SchematicConstants.JunctionSize[junctionObj.GetState_Size()];

            // Fill comes before outline so the outline stays visible on top of the fill.
            FillCircle(context, brush, location.X, location.Y, size);
            DrawCircle(context, pen, location.X, location.Y, size);
        }
    }
}
