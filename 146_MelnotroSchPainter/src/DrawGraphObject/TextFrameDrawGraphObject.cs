/*
 * Renders a schematic text frame: first an optional filled or dashed-outline box, then either its
 * reference items or its display text. DoDraw picks how to draw the box from the border and solid
 * flags. It then computes an inset text rectangle with GetTextRect and passes the rest to
 * DrawObjectReferences when the frame holds reference items, or to the overridable DrawTextFrame
 * otherwise. The box uses the base rectangle drawing, so for a fill without a border the frame's
 * own color state is swapped for a short time.
 */
using System;
using System.Drawing;

using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using rt_basic;
using RT_Doc;
using RT_ImageFile;
using RT_Workspace;
using SCHInterfaces;
using TPoint = System.Drawing.Point;
using ITextFrame = SCHInterfaces.ITextFrame;
using TRect = System.Drawing.Rectangle;
using Rt_Schematic;
using Melnotro.Sch.Painter.Extensions;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class TextFrameDrawGraphObject : RectangleDrawGraphObject
    {
        /// <summary>
        /// Builds a rectangle from the two corners and shrinks it by margin on every side. The left
        /// and top edges are capped at the midpoint and the size is clamped at zero, so a margin
        /// wider than half the box gives an empty rectangle rather than a negative size. Example:
        /// corners (0,0) and (100,40) with margin 30 give left min(30,50)=30, top min(30,20)=20,
        /// width 40 and height max(0,-20)=0.
        /// </summary>
        protected Rectangle GetTextRect(Point pt1, Point pt2, int margin)
        {
            Rectangle rect = new Rectangle(Math.Min(pt1.X, pt2.X), Math.Min(pt1.Y, pt2.Y), Utils.MathAbs(pt2.X - pt1.X), Utils.MathAbs(pt2.Y - pt1.Y));

            int p1x = Math.Min(rect.Left + margin, (rect.Left + rect.Right) / 2);
            int p1y = Math.Min(rect.Top + margin, (rect.Top + rect.Bottom) / 2);
            int p2x = Math.Max(0, rect.Width - 2 * margin);
            int p2y = Math.Max(0, rect.Height - 2 * margin);
            return new Rectangle(p1x, p1y, p2x, p2y);
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ITextFrame text))
            {
                return;
            }

            // Without a border, the base rectangle drawing is used only for a solid fill, and
            // inverted mode adds a dashed outline to mark the frame bounds.
            if (!text.GetState_ShowBorder())
            {
                if (text.GetState_IsSolid())
                {
                    // Before the base draw, the frame color is set to its area color so the
                    // outline matches the fill; finally restores the saved value even if drawing
                    // throws.
                    uint saveColor = text.GetState_Color();
                    text.SetState_Color(text.GetState_AreaColor());
                    try
                    {
                        base.DoDraw(graphicalObject, context);
                    }
                    finally
                    {
                        text.SetState_Color(saveColor);
                    }
                }

                if (context.Settings.Inverted)
                {
                    TLocation location = text.GetState_Location();
                    TLocation corner = text.GetState_Corner();
                    // The outline is a thin black pen created solid and then switched to dashed,
                    // whatever the frame's own colors are.
                    PenInfo pen = GetPenInfo(context, System.Drawing.Color.Black, SchematicConstants.LineWidth[TSize.eSmall], DashStyleInfo.Solid, 1);
                    pen.DashStyle = DashStyleInfo.Dash;
                    DrawRectangle(context, pen, location.X, location.Y, corner.X, corner.Y);
                }
            }
            else
            {
                base.DoDraw(graphicalObject, context);
            }

            FontInfo font = GetFontInfo(context, text.GetState_FontId());
            int thickness = SchematicConstants.LineWidth[text.GetState_LineWidth()];
            int margin = text.GetState_TextMargin();
            // The inset adds the border line thickness to the text margin, so the text keeps clear
            // of the drawn border.
            Rectangle destRect = GetTextRect(text.GetState_Location().ToPoint(), text.GetState_Corner().ToPoint(), thickness + margin);
            System.Drawing.Color areaColor = ColorManager.FromDelphiColor(text.GetState_AreaColor());
            System.Drawing.Color color = GetDrawingColorForObject(graphicalObject, context, ColorManager.FromDelphiColor(text.GetState_TextColor()), areaColor);
            // Frames with reference items are drawn item by item and skip the normal text layout
            // entirely.
            if(text.CheckAndReportIfContainsAnyReferenceItems())
            {
                DrawObjectReferences(context,text, font, color);
                return;
            }
            DrawTextFrame(context, text, font, destRect, color, areaColor);
        }

        protected void DrawObjectReferences(ISchPainterContext context, SCHInterfaces.ITextFrame text, FontInfo font, System.Drawing.Color color)
        {
            // Each item carries its own rectangle and text position, so no layout is computed
            // here.
            int numberOfReferenceItem = text.GetState_TextReferenceItemCount();
            if (numberOfReferenceItem == 0)
            {
                return;
            }
            PenInfo referenceHighlightRectPen = GetPenInfo(context, System.Drawing.Color.DarkGray, SchematicConstants.LineWidth[TSize.eZeroSize], DashStyleInfo.Solid, 1);
            BrushInfo referenceHighlightBrush = GetBrushInfo(context, System.Drawing.Color.DarkBlue, true);
            BrushInfo referenceMouseOverHighlightBrush = GetBrushInfo(context, ColorManager.ApplyLight(System.Drawing.Color.DarkBlue, 80), true);
            BrushInfo referenceErrorHighlightBrush = GetBrushInfo(context, System.Drawing.Color.DarkRed, true);
            BrushInfo referenceRectFillBrush = GetBrushInfo(context, System.Drawing.Color.WhiteSmoke, true);
            BrushInfo textBrush = GetBrushInfo(context, color, true);
            // Index of the last item under the mouse, compared against each item to choose the
            // lighter hover brush.
            int lastHitIndex = text.GetState_LastMouseOverRect();
            for (int itemIndex = 0; itemIndex < numberOfReferenceItem; itemIndex++)
            {
                ITextReferenceItem item = text.GetState_TextReferenceItem(itemIndex);
                rt_basic.TRect rect = item.GetState_Rect();
                Basic.TPoint p = item.GetState_TextPos();
                // Plain text items use the frame's text color; reference items are dark red when
                // in error, lighter blue when hovered and dark blue otherwise.
                BrushInfo itemTextBrush = item.GetState_IsText()
                    ? textBrush
                    : item.GetState_Error()
                        ? referenceErrorHighlightBrush
                        : (itemIndex == lastHitIndex ? referenceMouseOverHighlightBrush : referenceHighlightBrush);
                // The corner radius is one eighth of the item height; for example, an item 40
                // units tall gets a radius of 5.
                int roundEdge = (rect.Bottom - rect.Top) / 8;
                // Only reference items get the filled and outlined rounded box behind their text.
                if (!item.GetState_IsText())
                {
                    FillRoundedRectangle(context, referenceRectFillBrush, rect.Left, rect.Top, rect.Right, rect.Bottom, roundEdge, roundEdge);
                    DrawRoundedRectangle(context, referenceHighlightRectPen, rect.Left, rect.Top, rect.Right, rect.Bottom, roundEdge, roundEdge);
                }
                DrawString(context, item.GetState_Text(), font, itemTextBrush, p.X, p.Y);
            }
        }
        /// <summary>
        /// Overridable hook; the default draws the display string using the frame's alignment,
        /// word-wrap and clip settings, and always centers it vertically.
        /// </summary>
        protected virtual void DrawTextFrame(ISchPainterContext context, SCHInterfaces.ITextFrame text, FontInfo font, Rectangle destRect, System.Drawing.Color color, System.Drawing.Color areaColor)
        {
            DrawTextFrame(context, text.GetState_DisplayString(), font, destRect, color, areaColor,
                text.GetState_Alignment(), text.GetState_WordWrap(), text.GetState_ClipToRect(), TVerticalAlign.eVerticalAlign_Middle);
        }
    }
}
