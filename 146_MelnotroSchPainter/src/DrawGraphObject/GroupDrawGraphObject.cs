/*
 * Draws a group by letting the base class draw it together with its children, then overlays a
 * label below the group naming the subcircuit it holds. The label is only produced when DrawObj is
 * a clipboard container with a non-empty subcircuit name; otherwise the group is drawn without it.
 * The label's size and position are derived from the measured text, so the box grows with the
 * formatted string.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using SharedTypes;
using System.Drawing;
using SCHInterfaces;
using SCHTypes;
using rt_basic;
using IClipBoardContainer = SCHInterfaces.IClipBoardContainer;
using Melnotro.Sch.Painter.Properties;

namespace Melnotro.Sch.Painter.DrawGraphObject
{    
    public class GroupDrawGraphObject : DrawGraphObjectBase
    {
        public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            // Children are drawn first, so the label painted afterwards sits on top of them.
            base.DrawWithChildren(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);

            DrawSubcircuitInfo(grafObject, context);
        }

        private void DrawSubcircuitInfo(DrawObjectInfo graphObject, ISchPainterContext context)
        {
            IClipBoardContainer container = graphObject.DrawObj as IClipBoardContainer;
            if(container == null)
            {
                return;
            }

            string name = container.GetState_SubcircuitName();
            int index = container.GetState_SubcircuitIndex();
            int count = container.GetState_SubcircuitsCount();

            // A null or empty name means there is nothing to label, and the index and count are
            // then ignored.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // The index is shown one-based through index + 1, so index 0 with count 3 is formatted
            // as 1 and 3.
            Rectangle hintBounds = graphObject.NonAccessibleChildrenBounds;

            // This is a 'I Draw It Myself' type of object which allows dynamic text replacement, so we must
            // handle this 'drawing' myself.
            string actualText = string.Format(Strings.SubcircuitInfoHintText, index + 1, count, name);

            FontInfo fi = GetFontInfo(context, 0);

            // Draw the background.
            Color backColor = GetDrawingColorForObject(graphObject, context, Color.SteelBlue);
            // The background and foreground both go through GetDrawingColorForObject, with
            // SteelBlue and White as the colours passed in.
            Color foreColor = GetDrawingColorForObject(graphObject, context, Color.White);

            int cornerradii = 250000;

            Size measuredSizeSymbol = MeasureString(context, actualText, fi, false);

            // Padding is a quarter of the text height: text 400 high and 1000 wide gives an offset
            // of 100.
            int OffsetFromSchFile = measuredSizeSymbol.Height / 4;

            int midPoint = (hintBounds.Left + hintBounds.Right) / 2;
            // Continuing that example with bounds Left 0, Right 2000 and Bottom 5000: midPoint is
            // 1000 and the box starts at 5200, two offsets past the bounds.
            int bottomPoint = hintBounds.Bottom + (2 * OffsetFromSchFile);

            // The box spans x 400 to 1600 (half the text width plus one offset on each side) and y
            // 5200 to 5800 (the text height plus one offset above and below). The cornerradii
            // value is passed for both corner radii.
            FillRoundedRectangle(
                context,
                GetBrushInfo(context, backColor, false),
                midPoint - measuredSizeSymbol.Width / 2 - OffsetFromSchFile,
                bottomPoint,
                midPoint + measuredSizeSymbol.Width / 2 + OffsetFromSchFile,
                bottomPoint + measuredSizeSymbol.Height + OffsetFromSchFile * 2,
                (int)cornerradii,
                (int)cornerradii
            );
            

            // The text is anchored at midPoint, one offset past the box's starting edge, with
            // centre and bottom alignment flags and no rotation.
            DrawSingleLineText(
                context,
                midPoint,
                bottomPoint + OffsetFromSchFile,
                actualText,
                fi,
                GetBrushInfo(context, foreColor, false),
                TextAlignment.Center | TextAlignment.Bottom,
                TRotationBy90.eRotate0,
                true);
        }
    }
}
