/*
 * Draws harness splices and reports which wires must be drawn before a splice.
 * TryGetObjectsToBeDrawnBeforeUniqueIds collects the unique ids of a splice's connected wires,
 * giving callers an ordering constraint. Draw passes only splices to DrawWithChildren. DoDraw
 * dispatches on style: a filled circle, or an inline symbol made of two parallel bars and a short
 * stub from the location.
 */
using System.Collections.Generic;
using SharpDXD2d1 = SharpDX.Direct2D1;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;

#nullable enable
namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessSpliceDrawGraphObject : LabelDrawGraphObject
    {
        /// <summary>
        /// When returning false, the out list is null rather than empty. This happens for
        /// non-splice objects and for splices with no connected wires, so callers must check the
        /// result before using the list. Ids are added in index order from 0 to count - 1.
        /// </summary>
        public static bool TryGetObjectsToBeDrawnBeforeUniqueIds(SCHInterfaces.IGraphicalObject graphicalObject, out List<string> objectsToBeDrawnBeforeUniqueIds)
        {
            objectsToBeDrawnBeforeUniqueIds = null!;
            if (!(graphicalObject is SCHInterfaces.ISchHarnessSplice harnessSpliceObj))
            {
                return false;
            }

            int connectedWiresCount = harnessSpliceObj.GetState_ConnectedWiresUniqueIdsCount();
            if (connectedWiresCount == 0)
            {
                return false;
            }

            objectsToBeDrawnBeforeUniqueIds = new List<string>();
            for (int i = 0; i < connectedWiresCount; ++i)
            {
                objectsToBeDrawnBeforeUniqueIds.Add(harnessSpliceObj.GetState_ConnectedWireUniqueId(i));
            }

            return true;
        }

        public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            // Any other object type produces no drawing, children included.
            if (!(grafObject.DrawObj is SCHInterfaces.ISchHarnessSplice))
            {
                return;
            }

            DrawWithChildren(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is SCHInterfaces.ISchHarnessSplice harnessSpliceObj))
            {
                return;
            }

            Rt_Schematic.THarnessSpliceStyle style = harnessSpliceObj.GetState_Style();
            rt_basic.TLocation location = harnessSpliceObj.GetState_Location();
            int x = location.X;
            int y = location.Y;
            // Styles other than eCircle and eInline draw nothing.
            switch (style)
            {
                case Rt_Schematic.THarnessSpliceStyle.eCircle:
                    DrawCircleHarnessSplice(context, harnessSpliceObj, x, y);
                    break;
                case Rt_Schematic.THarnessSpliceStyle.eInline:
                    DrawInlineHarnessSplice(context, harnessSpliceObj, harnessSpliceObj.GetState_Orientation(), x, y);
                    break;
            }
        }

        private void DrawCircleHarnessSplice(ISchPainterContext context, SCHInterfaces.ISchHarnessSplice harnessSpliceObj, int x, int y)
        {
            // Both colors stay as raw color values and go straight to the brush and pen helpers,
            // without conversion to System.Drawing.Color.
            uint areaColor = harnessSpliceObj.GetState_AreaColor();
            uint borderColor = harnessSpliceObj.GetState_BorderColor();

            BrushInfo circleBrush = DrawGraphObjectBase.GetBrushInfo(context, areaColor);
            FillCircle(context, circleBrush, x, y, 400000);

            // The border, radius 400000 and pen width 100000, is added only when its color differs
            // from the fill; a matching border would not change how the circle looks.
            if (areaColor != borderColor)
            {
                DrawCircle(context, GetPenInfo(context, borderColor, 100000, DashStyleInfo.Solid), x, y, 400000);
            }
        }

        private void DrawInlineHarnessSplice(ISchPainterContext context, SCHInterfaces.ISchHarnessSplice harnessSpliceObj, Rt_Schematic.TRotationBy90 orientation, int x, int y)
        {
            PenInfo spliceLinePen = GetPenInfo(context, harnessSpliceObj.GetState_Color(), 100000, DashStyleInfo.Solid);
            // Each bar runs from -1000000 to +1000000 across the axis. The first bar sits 1000000
            // / 2 = 500000 from the location and the second 1.5 × 1000000 = 1500000 away. The stub
            // joins the location to the first bar. The second offset is a double, so those calls
            // pass a double coordinate.
            int spliceLinesLength = 1000000;
            int spliceLinesOffset = spliceLinesLength / 2;
            double distanceBetweenSpliceLines = (double)spliceLinesLength * 1.5;

            switch (orientation)
            {
                // The default branch covers eRotate0 and any unlisted value: vertical bars placed
                // toward +x.
                default:
                    DrawLine(context, spliceLinePen, x + spliceLinesOffset, y + spliceLinesLength, x + spliceLinesOffset, y - spliceLinesLength);
                    DrawLine(context, spliceLinePen, x + distanceBetweenSpliceLines, y + spliceLinesLength, x + distanceBetweenSpliceLines, y - spliceLinesLength);
                    DrawLine(context, spliceLinePen, x, y, x + spliceLinesOffset, y);
                    break;
                // eRotate270 and eRotate90 use horizontal bars placed toward -y and +y
                // respectively. eRotate180 mirrors the default toward -x.
                case Rt_Schematic.TRotationBy90.eRotate270:
                    DrawLine(context, spliceLinePen, x - spliceLinesLength, y - spliceLinesOffset, x + spliceLinesLength, y - spliceLinesOffset);
                    DrawLine(context, spliceLinePen, x - spliceLinesLength, y - distanceBetweenSpliceLines, x + spliceLinesLength, y - distanceBetweenSpliceLines);
                    DrawLine(context, spliceLinePen, x, y, x, y - spliceLinesOffset);
                    break;
                case Rt_Schematic.TRotationBy90.eRotate90:
                    DrawLine(context, spliceLinePen, x - spliceLinesLength, y + spliceLinesOffset, x + spliceLinesLength, y + spliceLinesOffset);
                    DrawLine(context, spliceLinePen, x - spliceLinesLength, y + distanceBetweenSpliceLines, x + spliceLinesLength, y + distanceBetweenSpliceLines);
                    DrawLine(context, spliceLinePen, x, y, x, y + spliceLinesOffset);
                    break;
                case Rt_Schematic.TRotationBy90.eRotate180:
                    DrawLine(context, spliceLinePen, x - spliceLinesOffset, y + spliceLinesLength, x - spliceLinesOffset, y - spliceLinesLength);
                    DrawLine(context, spliceLinePen, x - distanceBetweenSpliceLines, y + spliceLinesLength, x - distanceBetweenSpliceLines, y - spliceLinesLength);
                    DrawLine(context, spliceLinePen, x, y, x - spliceLinesOffset, y);
                    break;
            }
        }
    }
}
