/*
 * Draws a harness entry as a small dot at its location, with its display string placed beside the
 * dot according to the entry's side. DoDraw reads the side, font, colours and text from the entry
 * and measures the text. It then calls one of four side helpers; each paints the same dot and
 * writes the text anchor back through its ref parameters. The text is then drawn at that anchor
 * with the alignment chosen for the side. Left and right sides use rotation 0; top and bottom use
 * 90. Hot spots are not drawn.
 */
using System;
using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class HarnessEntryDrawGraphObject : BasicEntryDrawGraphObject
    {
        /// <summary>
        /// The text anchor sits 500000 units left of the dot. In Y it sits half of the larger of
        /// 1000000 and the text height before the dot, so short text keeps a 1000000-high band.
        /// Example: location (2000000, 3000000) and text height 600000 give textx 1500000 and texty
        /// 2500000; a height of 1400000 gives texty 2300000.
        /// </summary>
        private void DrawBulletPointRight(ISchPainterContext context, Size size, Color color, Point location, ref int textx, ref int texty)
        {
            texty = (location.Y - Math.Max(1000000, size.Height) / 2);
            textx = location.X - 500000;
            // The dot has radius 100000. It is filled first and then outlined in the same colour,
            // so the outline lies on top.
            FillCircle(context, GetBrushInfo(context, color, false), location.X, location.Y, 100000);
            DrawCircle(context, GetPenInfo(context, color), location.X, location.Y, 100000);
        }

        /// <summary>
        /// Mirrors the right-side helper: the anchor is 500000 to the right of the dot, with the
        /// same Y offset.
        /// </summary>
        private void DrawBulletPointLeft(ISchPainterContext context, Size size, Color color, Point location, ref int textx, ref int texty)
        {
            texty = (location.Y - Math.Max(1000000, size.Height) / 2);
            textx = location.X + 500000;
            FillCircle(context, GetBrushInfo(context, color, false), location.X, location.Y, 100000);
            DrawCircle(context, GetPenInfo(context, color), location.X, location.Y, 100000);
        }

        /// <summary>
        /// For top and bottom the text is drawn rotated by 90, so the text height runs along X.
        /// That is why the half of max(1000000, height) shifts X here, while Y moves by a fixed
        /// 500000.
        /// </summary>
        private void DrawBulletPointTop(ISchPainterContext context, Size size, Color color, Point location, ref int textx, ref int texty)
        {
            texty = location.Y - 500000;
            textx = location.X + Math.Max(1000000, size.Height) / 2;
            FillCircle(context, GetBrushInfo(context, color, false), location.X, location.Y, 100000);
            DrawCircle(context, GetPenInfo(context, color), location.X, location.Y, 100000);
        }

        /// <summary>
        /// Same as the top helper, but Y moves +500000 instead of -500000.
        /// </summary>
        private void DrawBulletPointBottom(ISchPainterContext context, Size size, Color color, Point location, ref int textx, ref int texty)
        {
            texty = location.Y + 500000;
            textx = location.X + Math.Max(1000000, size.Height) / 2;
            FillCircle(context, GetBrushInfo(context, color, false), location.X, location.Y, 100000);
            DrawCircle(context, GetPenInfo(context, color), location.X, location.Y, 100000);
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // Objects that are not harness entries are ignored silently.
            ISchHarnessEntry interf = graphicalObject.DrawObj as ISchHarnessEntry;
            if (interf == null)
                return;

            TLeftRightSide side = interf.GetState_Side();
            int textFontId = interf.GetState_TextFontID();
            bool isVertical = context.FontManager.IsFontVertical(textFontId);
            // Left and right sides draw the text unrotated; every other side value, including top
            // and bottom, draws it rotated by 90.
            TRotationBy90 rot = side == TLeftRightSide.eLeft || side == TLeftRightSide.eRightSide
                ? TRotationBy90.eRotate0
                : TRotationBy90.eRotate90;

            FontInfo font = GetFontInfo(context, textFontId);

            var pointWithLocation = interf.GetState_Location().ToPoint();
            int locationX = pointWithLocation.X;
            int locationY = pointWithLocation.Y;
            // If the side matches none of the switch cases, no dot is drawn, the anchor stays at
            // the entry location and this default alignment is used.
            TextAlignment textAlignment = TextAlignment.NoUpdateCp;
            string displayString = interf.GetState_DisplayString();
            // The text is measured before the switch because every side helper needs its height.
            Size textSize = MeasureString(context, displayString, font);

            Color textColor = ColorManager.FromDelphiColor(interf.GetState_TextColor());
            // One colour is derived from the text and area colours and is used for both the dot
            // and the text.
            Color color = GetDrawingColorForObject(graphicalObject, context, textColor, ColorManager.FromDelphiColor(interf.GetState_AreaColor()));

            switch (side)
            {
                case TLeftRightSide.eRightSide:
                    textAlignment = TextAlignment.Right;
                    DrawBulletPointRight(context, textSize, color, pointWithLocation, ref locationX, ref locationY);
                    break;

                case TLeftRightSide.eLeft:
                    textAlignment = TextAlignment.NoUpdateCp;
                    DrawBulletPointLeft(context, textSize, color, pointWithLocation, ref locationX, ref locationY);
                    break;

                case TLeftRightSide.eTopSide:
                    textAlignment = TextAlignment.Right;
                    DrawBulletPointTop(context, textSize, color, pointWithLocation, ref locationX, ref locationY);
                    break;

                case TLeftRightSide.eBottomSide:
                    textAlignment = TextAlignment.NoUpdateCp;
                    DrawBulletPointBottom(context, textSize, color, pointWithLocation, ref locationX, ref locationY);
                    break;
            }

            // The Bottom flag is combined with whichever side alignment the switch chose.
            DrawTextWithOverline(context, locationX, locationY, displayString, font, color, textAlignment.Or(TextAlignment.Bottom), rot);
        }

        /// <summary>
        /// Deliberately empty, so this object draws no hot spots.
        /// </summary>
        public override void DrawHotSpots(SCHInterfaces.IGraphicalObject graphicalObject, ISchPainterContext context) { }
    }
}
