/*
 * Paints harness layout labels as a filled, outlined background box with multi-line text inside,
 * and finds the harness bundles that pass under that box. The background is the label's own
 * bounding rectangle inflated by a fixed margin. One helper supplies that box to both DoDraw and
 * TryGetObjectsToBeDrawnBeforeUniqueIds, so the painted box and the overlap test have the same
 * shape. The draw orientation picks the corner the text rectangle is anchored at and the text
 * alignment flag. Guide lines outline the uninflated rectangle.
 */
using System.Collections.Generic;
using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using SCHInterfaces;
using THorizontalAlign = Rt_Schematic.THorizontalAlign;
using TRotationBy90 = Rt_Schematic.TRotationBy90;
using ISch_BasicContainer = Rt_Schematic.ISch_BasicContainer;

namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessLayoutLabelDrawGraphObject : LabelDrawGraphObject
    {
        /// <summary>
        /// Determine if the object should be drawn before any other object
        /// </summary>
        /// <param name="graphicalObject"></param>
        /// <param name="objectsToBeDrawnBeforeUniqueIds">Unique Id of the object that should be displayed behind this one</param>
        /// <returns></returns>
        public static bool TryGetObjectsToBeDrawnBeforeUniqueIds(IGraphicalObject graphicalObject, out List<string> objectsToBeDrawnBeforeUniqueIds)
        {
            // The list is created lazily; false with a null list comes back when no bundle in the
            // owning document overlaps the box.
            objectsToBeDrawnBeforeUniqueIds = null;
            if (!(graphicalObject is ISchHarnessLayoutLabel layoutLabel))
            {
                return false;
            }

            List<string> objectsToBeDrawnBeforeUniqueIdsTemp = null;
            var backgroundBoundingRect = GetBackgroundBoundingRect(layoutLabel);
            // Only harness bundles in the owning document are visited, and those with an empty
            // unique id are ignored.
            IterateContainer(layoutLabel.GetOwnerDocumentExt() as ISch_BasicContainer, bundleObject =>
            {
                string uniqueId = bundleObject.GetState_UniqueId();
                if (uniqueId.Length != 0 && bundleObject is ISchHarnessBundle harnessBundle)
                {
                    // Half the bus line width for the bundle's width setting, used to offset each
                    // segment into a strip of that thickness.
                    int halfLineWidth = SchematicConstants.BusLineWidth[harnessBundle.GetState_LineWidth()] / 2;
                    // Vertices are 1-based and consecutive pairs form segments; e.g. three
                    // vertices give segments 1–2 and 2–3.
                    for (int i = 1, count = harnessBundle.GetState_VerticesCount(); i < count; i++)
                    {
                        Point first = harnessBundle.GetState_Vertex(i).ToPoint();
                        Point second = harnessBundle.GetState_Vertex(i + 1).ToPoint();
                        // Perpendiculars through both segment ends shift the segment half the
                        // width to each side, giving the two long edges of the bundle strip.
                        LineEquation harnessBundleSectionEquation = LineEquation.CreateFromPoints(first, second);
                        (Point firstPerpendicularFirst, Point firstPerpendicularSecond) = first.GetPointsMovedByVectorFromCenter(LineEquation.CreatePerpendicularGoingThroughPoint(first, harnessBundleSectionEquation), halfLineWidth);
                        (Point secondPerpendicularFirst, Point secondPerpendicularSecond) = second.GetPointsMovedByVectorFromCenter(LineEquation.CreatePerpendicularGoingThroughPoint(second, harnessBundleSectionEquation), halfLineWidth);

                        // Only the two long edges are tested against the box; the bundle counts as
                        // behind the label if either crosses it.
                        if (backgroundBoundingRect.Intersect(firstPerpendicularFirst, secondPerpendicularFirst) || backgroundBoundingRect.Intersect(firstPerpendicularSecond, secondPerpendicularSecond))
                        {
                            if (objectsToBeDrawnBeforeUniqueIdsTemp == null)
                            {
                                objectsToBeDrawnBeforeUniqueIdsTemp = new List<string>();
                            }

                            objectsToBeDrawnBeforeUniqueIdsTemp.Add(uniqueId);
                            // One overlapping segment is enough, so this bundle's remaining
                            // segments are skipped and its id is added only once.
                            break;
                        }
                    }
                }
            }, new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eHarnessBundle));

            if (objectsToBeDrawnBeforeUniqueIdsTemp != null)
            {
                objectsToBeDrawnBeforeUniqueIds = objectsToBeDrawnBeforeUniqueIdsTemp;
                return true;
            }

            return false;
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ISchHarnessLayoutLabel layoutLabel))
            {
                return;
            }

            Basic.TCoordRect boundingRect = layoutLabel.GetState_OwnBoundingRectangle();
            THorizontalAlign Alignment = layoutLabel.GetState_Alignment();
            // A null display string is drawn as empty text.
            string DisplayString = layoutLabel.GetState_DisplayString() ?? string.Empty;
            Color Color = layoutLabel.GetState_Color().FromDelphiColor();
            Color AreaColor = layoutLabel.GetState_AreaColor().FromDelphiColor();
            Color TextColor = layoutLabel.GetState_TextColor().FromDelphiColor();
            FontInfo FontId = GetFontInfo(context, layoutLabel.GetState_FontId());

            // The background uses the inflated rectangle while the text uses the label's own
            // rectangle, leaving a margin between text and box edge.
            Rectangle bkGroundRect = GetBackgroundBoundingRect(layoutLabel).ToRectangle();
            TRotationBy90 DrawOrientation = layoutLabel.GetState_DrawOrientation();
            FillRectangle(context, GetBrushInfo(context, AreaColor, false), bkGroundRect);

            // The outline pen is created with width 0 and uses the label colour, separate from the
            // area and text colours.
            PenInfo penInfo = GetPenInfo(context, Color, 0, DashStyleInfo.Solid, 1f);
            DrawRectangle(context, penInfo, bkGroundRect);
            // The text rectangle has the size of the own bounding rectangle and is anchored at the
            // corner picked for the orientation.
            GetTextRectangleAndJustifyFlag(boundingRect, DrawOrientation, out Rectangle rectText, out TextAlignment justifyFlag);
            DrawMultiLineText(context, DisplayString, rectText, FontId, TextColor, Alignment, justifyFlag, DrawOrientation);
        }

        public override void Draw(DrawObjectInfo graphObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            DrawWithChildren(graphObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
        }

        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // Guide lines follow the draw object's uninflated OwnBoundingRectangle, not the
            // background box.
            Basic.TCoordRect ownBoundingRect = graphicalObject.OwnBoundingRectangle;
            PenInfo borderPen = GetGuideLinePenInfo(context, graphicalObject);
            DrawRectangle(context, borderPen, ownBoundingRect.Left, ownBoundingRect.Top, ownBoundingRect.Right, ownBoundingRect.Bottom);
        }

        private static Basic.TCoordRect GetBackgroundBoundingRect(ISchHarnessLayoutLabel layoutLabel)
        {
            // Inflates by 100000 and 200000; the same margins apply wherever the background box is
            // needed.
            return layoutLabel.GetState_OwnBoundingRectangle().InflateRect(100000, 200000);
        }

        private void GetTextRectangleAndJustifyFlag(Basic.TCoordRect boundingRect, TRotationBy90 drawOrientation, out Rectangle destRect, out TextAlignment justifyFlag)
        {
            Point leftTop = Point.Empty;
            // Anchors per orientation: 0° at Left/Top, 90° at Left/Bottom, 180° at Right/Bottom,
            // 270° at Right/Top. The two bottom-anchored cases use TextAlignment.Bottom, the
            // others NoUpdateCp.
            switch (drawOrientation)
            {
                case TRotationBy90.eRotate90:
                {
                    leftTop.X = boundingRect.Left;
                    leftTop.Y = boundingRect.Bottom;
                    justifyFlag = TextAlignment.Bottom;
                    break;
                }
                case TRotationBy90.eRotate180:
                {
                    leftTop.X = boundingRect.Right;
                    leftTop.Y = boundingRect.Bottom;
                    justifyFlag = TextAlignment.Bottom;
                    break;
                }
                case TRotationBy90.eRotate270:
                {
                    leftTop.X = boundingRect.Right;
                    leftTop.Y = boundingRect.Top;
                    justifyFlag = TextAlignment.NoUpdateCp;
                    break;
                }
                case TRotationBy90.eRotate0:
                // Any orientation value not listed falls back to the unrotated layout.
                default:
                {
                    leftTop.X = boundingRect.Left;
                    leftTop.Y = boundingRect.Top;
                    justifyFlag = TextAlignment.NoUpdateCp;
                    break;
                }
            }

            destRect = new Rectangle(leftTop, boundingRect.Size());
        }
    }
}
