/*
 * Draws a bus along one of three paths chosen by its state, then adds a translucent underline when
 * the owner document reports an underline color. Auto-wired buses draw their leading vertices with
 * the bus style and their final range dotted. Buses editing an end point with other than two
 * vertices use the look-ahead wire drawing, and all others use the inherited normal wire drawing.
 * Nothing is drawn when the owner document is missing.
 */
using System;
using System.Drawing;
using Melnotro.GeometryMaker;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class BusDrawGraphObject : WireDrawGraphObject
    {
        /// <summary>
        /// An underline color of 0 or a missing transparent background group means no underline.
        /// Drawing goes into the group found or created for this object's transparent-back id, and
        /// only when CreateOrFindEmptyGroup returns true.
        /// </summary>
        private void UnderlineBus(DrawObjectInfo info, ISchBus bus, ISchPainterContext context)
        {
            uint highLightColor = context.DrawProperties.OwnerDocument.Get_UnderlineColorForDrawing((IBasicContainer)bus);
            if (highLightColor != 0u && context.TransparentBackGroup != null)
            {
                string groupId = info.GetTransparentBackId(context);
                if (context.Graphics.CreateOrFindEmptyGroup(context.TransparentBackGroup, groupId, out var groupContext))
                {
                    // The underline grows by at least 500000. A bus width of 300000 gives 533333,
                    // which wins over the minimum, while a width of 100000 gives 333333, so 500000
                    // is used.
                    int growthExtent = Math.Max(500000, SchematicConstants.BusLineWidth[bus.GetState_LineWidth()] + 233333);
                    DrawUnderlined(context.CloneWithNewGroup(groupContext), info, bus, ColorManager.FromDelphiColor(highLightColor), growthExtent);
                }
            }
        }
        /// <summary>
        /// Draws an ISchBus object on the screen based on the given context
        /// </summary>
        /// <param name="graphicalObject">The Object That should be visible in the contex of the second parameter</param>
        /// <param name="context">Defines the context in which the execution takes place. This contains smaller classes. eg: IPenCache</param>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ISchBus schBus))
            {
                return;
            }
            if (context.DrawProperties.OwnerDocument == null)
            {
                return;
            }
            int vertexCount = schBus.GetState_VerticesCount();
            if (schBus.GetState_AutoWire())
            {
                Color color = ColorManager.FromDelphiColor(schBus.GetState_Color());
                int width = SchematicConstants.BusLineWidth[schBus.GetState_LineWidth()];
                // A single-vertex auto-wire bus returns here, before the underline step.
                if (vertexCount == 1)
                {
                    return;
                }
                if (vertexCount != 2)
                {
                    // The vertices are split into a leading range drawn in the bus line style and
                    // a final range starting at vertexCount - 2, drawn dotted. With 4 vertices the
                    // calls are (1, 2) and (2, 2).
                    Point[] range = GetVertexRange(schBus, 1, vertexCount - 2);
                    GetWirePens(context, color, width, SchematicConstants.LineStyle[schBus.GetState_LineStyle()], out var dark2LightShadowPen, out var dark2DarkShadowPen, out var penInfo);
                    DrawPolyLine(context, graphicalObject, range, dark2LightShadowPen, dark2DarkShadowPen, penInfo);
                    Point[] range2 = GetVertexRange(schBus, vertexCount - 2, 2);
                    GetPenInfo(context, color, width, DashStyleInfo.Dot);
                    GetWirePens(context, color, width, DashStyleInfo.Dot, out dark2LightShadowPen, out dark2DarkShadowPen, out penInfo);
                    DrawPolyLine(context, graphicalObject, range2, dark2LightShadowPen, dark2DarkShadowPen, penInfo);
                }
                else
                {
                    // With exactly two vertices, one plain dotted line is drawn without the shadow
                    // pens.
                    PenInfo lineColor = GetPenInfo(context, color, width, DashStyleInfo.Dot);
                    Point[] range3 = GetVertexRange(schBus, 1, 2);
                    DrawLine(context, lineColor, range3[0].X, range3[0].Y, range3[1].X, range3[1].Y);
                }
            }
            else if (vertexCount != 2 && schBus.GetState_EditingEndPoint())
            {
                // Reached only for buses that are not auto-wired, are editing an end point and do
                // not have exactly two vertices.
                base.DrawWireWithLookAhead(graphicalObject, schBus, context);
            }
            else
            {
                this.DrawNormal(graphicalObject, schBus, context);
            }
            // The underline is added after the body in every case that reaches this point.
            UnderlineBus(graphicalObject, schBus, context);
        }
    }
}
