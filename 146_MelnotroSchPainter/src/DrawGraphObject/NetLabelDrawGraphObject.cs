/*
 * Draws a net label. The display string is drawn as overline text anchored at a corner of the
 * bounding rectangle chosen by orientation. An optional parenthesised superscript follows in a
 * colour derived against the document area colour. When the settings are optimized nothing is
 * drawn at all. Unlike the base label, superscript placement ignores DisplayStringsAsRotated, and
 * both texts go through overline drawing. Base-label extras such as the empty-value colour and the
 * special string are not applied.
 */
using System.Drawing;
using Melnotro.GeometryMaker;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using Basic;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class NetLabelDrawGraphObject : LabelDrawGraphObject
    {
        /// <summary>
        /// The corner follows orientation: 0 uses Left/Top, 90 uses Right/Top, 180 uses
        /// Right/Bottom and 270 uses Left/Bottom. Any other value keeps the label's own location.
        /// </summary>
        protected Point GetNetLabelJustifiedLocation(ISchPainterContext context, ILabel label)
        {
            TLocation labelLocation = label.GetState_Location();
            Rectangle labelRectangle = label.GetState_OwnBoundingRectangle().ToRectangle();
            switch (label.GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    labelLocation.X = labelRectangle.Left;
                    labelLocation.Y = labelRectangle.Top;
                    break;
                case TRotationBy90.eRotate90:
                    labelLocation.X = labelRectangle.Right;
                    labelLocation.Y = labelRectangle.Top;
                    break;
                case TRotationBy90.eRotate180:
                    labelLocation.X = labelRectangle.Right;
                    labelLocation.Y = labelRectangle.Bottom;
                    break;
                case TRotationBy90.eRotate270:
                    labelLocation.X = labelRectangle.Left;
                    labelLocation.Y = labelRectangle.Bottom;
                    break;
            }
            return new Point(labelLocation.X, labelLocation.Y);
        }

        protected void DrawNetLabelSuperscript(ISchPainterContext context, ILabel label)
        {
            // Returns early when a superscript is not allowed or there is no owner document, so
            // the offsets below always use a real rectangle.
            if (!label.CanDisplaySuperScript())
                return;

            if (context.DrawProperties.OwnerDocument == null)
                return;

            FontInfo font = GetFontInfo(context, label.GetState_SuperscriptFontId());
            string text = label.GetState_SuperscriptString();
            // Measures SuperscriptString, while the text drawn later is SuperScriptDisplayString
            // in parentheses, so the offset uses the stored string's size.
            Size size = MeasureString(context, text, font);
            TCoordRect rectangle = label.GetState_OwnBoundingRectangle();
            TRotationBy90 orientation = label.GetState_Orientation();
            TLocation location;

            // Example for orientation 90: rectangle Left 1000, Top 4000 and a size of 600 by 200
            // give (1600, 3800). Any orientation outside the four cases falls back to the label
            // location.
            switch (orientation)
            {
                case TRotationBy90.eRotate0:
                    location.X = rectangle.Right - size.Width;
                    location.Y = rectangle.Top - size.Height;
                    break;
                case TRotationBy90.eRotate90:
                    location.X = rectangle.Left + size.Width;
                    location.Y = rectangle.Top - size.Height;
                    break;
                case TRotationBy90.eRotate180:
                    location.X = rectangle.Left + size.Width;
                    location.Y = rectangle.Bottom + size.Height;
                    break;
                case TRotationBy90.eRotate270:
                    location.X = rectangle.Right - size.Width;
                    location.Y = rectangle.Bottom + size.Height;
                    break;
                default:
                    location = label.GetState_Location();
                    break;
            }

            text = label.GetState_SuperScriptDisplayString();
            text = "(" + text + ")";

            // Uses the same colour derivation and value 70 as the base label's superscript.
            Color color = ColorManager.ModifyColor(70, ColorManager.FromDelphiColor(label.GetState_Color()), context.DrawProperties.DocumentAreaColor);
            // The superscript is drawn with Orientation, while the main text uses DrawOrientation.
            DrawTextWithOverline(context, location.X, location.Y, text, font, color, TextAlignment.Bottom, orientation);
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // In optimized mode the whole label, superscript included, is skipped.
            if (context.Settings.Optimized)
                return;

            ISchNetLabel netLabel = graphicalObject.DrawObj as ISchNetLabel;
            if (netLabel == null)
                return;

            Point location = GetNetLabelJustifiedLocation(context, netLabel);
            string text = netLabel.GetState_DisplayString();
            FontInfo font = GetFontInfo(context, netLabel.GetState_FontId());
            Color color = ColorManager.FromDelphiColor(netLabel.GetState_Color());

            // The anchor comes from Orientation, but the text is drawn with DrawOrientation, which
            // may differ.
            TRotationBy90 orientation = netLabel.GetState_DrawOrientation();
            DrawTextWithOverline(context, location.X, location.Y, text, font, color, TextAlignment.Bottom, orientation);
            if (!string.IsNullOrEmpty(netLabel.GetState_SuperscriptString()))
                DrawNetLabelSuperscript(context, netLabel);
        }
    }
}
