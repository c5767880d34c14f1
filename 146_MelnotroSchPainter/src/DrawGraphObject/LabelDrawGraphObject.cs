/*
 * Draws a text label and its optional extras. DoDraw places the display string at a location
 * justified from the label's bounding rectangle and orientation, and picks its colour. A
 * moused-over label with a URL is lightened; a display string still starting with "=" gets the
 * preferences' empty-value colour. It then adds a parenthesised superscript and, when enabled, the
 * label's raw text as a special string. Both extras use the superscript font, a colour derived
 * against the document area colour, and positions taken from the bounding rectangle, the
 * orientation and DisplayStringsAsRotated. The class also provides hit testing that can turn a hit
 * into a move, a guide-line rectangle, an error zigzag and a multi-variant check.
 */
using System.Drawing;
using Melnotro.GeometryMaker;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using Basic;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class LabelDrawGraphObject : DrawGraphObjectBase
    {
        /// <summary>
        /// Passes the label's own bounding rectangle and orientation to the base overload, which
        /// computes the justified anchor.
        /// </summary>
        protected Point GetJustifiedLocation(ISchPainterContext context, ILabel label)
        {
            Rectangle labelRectangle = label.GetState_OwnBoundingRectangle().ToRectangle();
            TRotationBy90 orientation = label.GetState_Orientation();
            return GetJustifiedLocation(context, labelRectangle, orientation);
        }

        /// <summary>
        /// Returns the label's plain location when there is no owner document; otherwise it returns
        /// a corner of the bounding rectangle chosen by orientation.
        /// </summary>
        private Point CalculateDisplayNameSpecialStringLocation(ISchPainterContext context, ILabel label, FontInfo font)
        {
            TLocation labelLocation = label.GetState_Location();
            Point location = new Point(labelLocation.X, labelLocation.Y);

            // location of the special string is the same as for Supscript
            // but when DisplayStringsAsRotated is false then the DisplayString's orientation is always 0 so the special string should be at the upper left
            // regradless of what the supscript's location on the symbol

            // the Display string may be resized because "=" is replaced by the Value string
            // and this must be consider when calculating the special string's location
            // but the Superscript string is always at the upper left position meaning y = rectangle.Top

            if (context.DrawProperties.OwnerDocument == null)
                return location;

            TCoordRect rectangle = label.GetState_OwnBoundingRectangle();
            TRotationBy90 orientation = label.GetState_Orientation();
            if (context.DrawProperties.DisplayStringsAsRotated)
            {
                // With rotated strings the anchor corner turns with the label: 0 uses Left/Top, 90
                // uses Left/Bottom, 180 uses Right/Bottom and 270 uses Right/Top.
                if (orientation == TRotationBy90.eRotate0)
                {
                    location.X = rectangle.Left;
                    location.Y = rectangle.Top;
                }
                else if (orientation == TRotationBy90.eRotate90)
                {
                    location.X = rectangle.Left;
                    location.Y = rectangle.Bottom;
                }
                else if (orientation == TRotationBy90.eRotate180)
                {
                    location.X = rectangle.Right;
                    location.Y = rectangle.Bottom;
                }
                else if (orientation == TRotationBy90.eRotate270)
                {
                    location.X = rectangle.Right;
                    location.Y = rectangle.Top;
                }
            }
            else
            {
                // When strings are not drawn rotated, the display string is at orientation 0, so
                // every orientation anchors at the upper left.
                if (orientation == TRotationBy90.eRotate0 || orientation == TRotationBy90.eRotate180)
                {
                    location.X = rectangle.Left;
                    location.Y = rectangle.Top;
                }
                else if (orientation == TRotationBy90.eRotate90 || orientation == TRotationBy90.eRotate270)
                {
                    location.X = rectangle.Left;
                    location.Y = rectangle.Top;
                }
            }

            return location;
        }

        /// <summary>
        /// Offsets the measured superscript size from a corner of the bounding rectangle. With no
        /// owner document it returns the label location. Example for orientation 0: Right 5000, Top
        /// 2000 and a text size of 800 by 300 give (4200, 1700).
        /// </summary>
        private Point CalculateSuperScriptLocation(ISchPainterContext context, ILabel label, FontInfo font)
        {
            TLocation labelLocation = label.GetState_Location();
            Point location = new Point(labelLocation.X, labelLocation.Y);

            if (context.DrawProperties.OwnerDocument == null)
                return location;

            // Measures the superscript display string before DrawSuperscript adds parentheses, so
            // the offset is based on the shorter text.
            Size size = MeasureString(context, label.GetState_SuperScriptDisplayString(), font);
            TCoordRect rectangle = label.GetState_OwnBoundingRectangle();
            TRotationBy90 orientation = label.GetState_Orientation();
            if (context.DrawProperties.DisplayStringsAsRotated)
            {
                // With rotated strings each orientation has its own corner and sign. For example,
                // 180 adds the size to Left and Bottom, while 0 subtracts it from Right and Top.
                if (orientation == TRotationBy90.eRotate0)
                {
                    location.X = rectangle.Right - size.Width;
                    location.Y = rectangle.Top - size.Height;
                }
                else if (orientation == TRotationBy90.eRotate90)
                {
                    location.X = rectangle.Left + size.Width;
                    location.Y = rectangle.Top - size.Height;
                }
                else if (orientation == TRotationBy90.eRotate180)
                {
                    location.X = rectangle.Left + size.Width;
                    location.Y = rectangle.Bottom + size.Height;
                }
                else if (orientation == TRotationBy90.eRotate270)
                {
                    location.X = rectangle.Right - size.Width;
                    location.Y = rectangle.Bottom + size.Height;
                }
            }
            else
            {
                // Without rotated strings only two placements exist: 180 shares the placement of
                // 0, and 270 shares the placement of 90.
                if (orientation == TRotationBy90.eRotate0 || orientation == TRotationBy90.eRotate180)
                {
                    location.X = rectangle.Right - size.Width;
                    location.Y = rectangle.Top - size.Height;
                }
                else if (orientation == TRotationBy90.eRotate90 || orientation == TRotationBy90.eRotate270)
                {
                    location.X = rectangle.Left + size.Width;
                    location.Y = rectangle.Top - size.Height;
                }
            }

            return location;
        }

        /// <summary>
        /// Draws nothing unless the label allows a superscript, its display string is non-empty and
        /// an owner document exists. Because of that last check, the fallback location is never
        /// reached from here.
        /// </summary>
        protected void DrawSuperscript(ISchPainterContext context, ILabel label)
        {
            if (label.CanDisplaySuperScript())
            {
                string text = label.GetState_SuperScriptDisplayString();
                if (string.IsNullOrEmpty(text))
                    return;

                if (context.DrawProperties.OwnerDocument == null)
                    return;

                // The parentheses are added only to the drawn text, after measuring.
                text = "(" + text + ")";
                Color color = ColorManager.FromDelphiColor(label.GetState_Color());
                // The colour is derived from the label colour and the document area colour with
                // the value 70. The special string uses 65, so the two extras get slightly
                // different shades.
                color = ColorManager.ModifyColor(70, color, context.DrawProperties.DocumentAreaColor);
                int fontId = label.GetState_SuperscriptFontId();
                FontInfo font = GetFontInfo(context, fontId);

                Point location = CalculateSuperScriptLocation(context, label, font);
                DrawSingleLineText(context, location.X, location.Y, text, font, GetBrushInfo(context, color, false), TextAlignment.Bottom, label.GetState_DrawOrientation(), true);
            }
        }

        /// <summary>
        /// Draws the label's raw text in the superscript font. There is no owner-document check
        /// here; without one, the location helper falls back to the label location.
        /// </summary>
        protected void DrawDisplayNameSpecialString(ISchPainterContext context, ILabel label)
        {
            string text = label.GetState_Text();
            if (string.IsNullOrEmpty(text))
                return;

            Color color = ColorManager.FromDelphiColor(label.GetState_Color());
            color = ColorManager.ModifyColor(65, color, context.DrawProperties.DocumentAreaColor);
            int fontId = label.GetState_SuperscriptFontId();
            FontInfo font = GetFontInfo(context, fontId);

            Point location = CalculateDisplayNameSpecialStringLocation(context, label, font);
            DrawSingleLineText(context, location.X, location.Y, text, font, GetBrushInfo(context, color, false), TextAlignment.Bottom, label.GetState_DrawOrientation(), true);
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ILabel label = graphicalObject.DrawObj as ILabel;
            if (label == null)
                return;

            Point location = GetJustifiedLocation(context, label);
            // A null display string becomes empty, so the Length check and the text[0] index below
            // are valid.
            string text = label.GetState_DisplayString() ?? string.Empty;
            Color color = ColorManager.FromDelphiColor(label.GetState_Color());

            bool isEmptyTextColor = false;
            // The mouse-over URL case takes priority, so a hovered link starting with "=" is
            // lightened rather than given the empty-value colour.
            if (label.GetState_IsMouseOver() && !string.IsNullOrEmpty(label.GetState_Url()))
            {
                color = ColorManager.ApplyLight(color, 80);
            }
            else if (text.Length > 0 && text[0] == '=')
            {
                color = ColorManager.FromDelphiColor(context.Preferences.Get_EmptyValueTextColor());
                isEmptyTextColor = true;
            }

            // The main text is skipped only when it uses the empty-value colour and the output is
            // a metafile; every other combination draws it.
            if (!isEmptyTextColor || !context.Settings.IsMetaFile)
            {
                int fontId = label.GetState_FontId();
                FontInfo font = GetFontInfo(context, fontId);
                TRotationBy90 drawOrientation = label.GetState_DrawOrientation();
                DrawSingleLineText(context, location.X, location.Y, text, font, GetBrushInfo(context, color, false), TextAlignment.Bottom, drawOrientation, true);
            }

            // The check uses SuperscriptString, while DrawSuperscript draws
            // SuperScriptDisplayString and applies its own checks.
            if (!string.IsNullOrEmpty(label.GetState_SuperscriptString()))
            {
                DrawSuperscript(context, label);
            }

            // Drawn only when the preference is on, the output is not a metafile, and the
            // displayed text differs from the raw text. Example: raw text "=Value" displayed as
            // "10k" differs, so the raw text is drawn as the special string.
            if (context.Preferences.Get_DisplayNameSpecialString() && !string.Equals(text, label.GetState_Text()) && !context.Settings.IsMetaFile)
            {
                DrawDisplayNameSpecialString(context, label);
            }
        }

        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
        {
            ILabel label = graphObject.DrawObj as ILabel;
            if (label == null)
                return THitTestResult.eHitTest_Fail;

            THitTestResult result = hitTester.GetState_HitTestResult(graphObject.DrawObj, x, y);
            // For a selected label with in-place editing on, any non-failing hit becomes Move. The
            // exception is when hold-shift-to-select is on, this label's object id is in that set
            // and Shift is not pressed; then the tester's result is returned unchanged.
            if (label.GetState_Selection() && context.Preferences.Get_RunInPlaceEditing() && result != THitTestResult.eHitTest_Fail)
            {
                if (!(context.Preferences.Get_MustHoldShiftToSelect() && context.Preferences.Get_HoldShiftToSelectObjectSet().ContainsValue(label.GetState_ObjectId())) || ShiftPressed())
                    return THitTestResult.eHitTest_Move;
            }

            return result;
        }

        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // Uses the overridable rectangle hook, so subclasses can change the guide frame
            // without overriding this method.
            TCoordRect location = GetOwnBoundingRectangle(graphicalObject);
            PenInfo pen = GetGuideLinePenInfo(context, graphicalObject);
            DrawRectangle(context, pen, location.Left, location.Top, location.Right, location.Bottom);
        }

        public override void DrawError(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ILabel label = graphicalObject.DrawObj as ILabel;
            if (label == null)
                return;

            Color errorColor = GetErrorColorForObject(graphicalObject, context);
            TCoordRect rect = graphicalObject.OwnBoundingRectangle;

            // The zigzag runs along the rectangle, 100000 from one edge, chosen by orientation. 0
            // uses Bottom - 100000 horizontally, 90 uses Right + 100000 vertically, 180 uses Top +
            // 100000 and 270 uses Left - 100000. Any other value draws nothing.
            switch (label.GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    DrawZigZag(context, rect.Left, rect.Bottom - 100000, rect.Right, rect.Bottom - 100000, errorColor);
                    break;
                case TRotationBy90.eRotate90:
                    DrawZigZag(context, rect.Right + 100000, rect.Bottom, rect.Right + 100000, rect.Top, errorColor);
                    break;
                case TRotationBy90.eRotate180:
                    DrawZigZag(context, rect.Left, rect.Top + 100000, rect.Right, rect.Top + 100000, errorColor);
                    break;
                case TRotationBy90.eRotate270:
                    DrawZigZag(context, rect.Left - 100000, rect.Bottom, rect.Left - 100000, rect.Top, errorColor);
                    break;
            }
        }

        protected override bool HasVariants(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // Outside multi-variant export, or for non-label objects, the answer is always false.
            if (!(context.Settings.IsMultiVariantExport && graphicalObject.DrawObj is ILabel label))
                return false;

            string text = label.GetState_Text();
            // The raw text must start with "="; null, empty and whitespace-only text are rejected
            // first.
            return !string.IsNullOrWhiteSpace(text) && text.StartsWith("=");
        }

        protected virtual TCoordRect GetOwnBoundingRectangle(DrawObjectInfo graphicalObject)
        {
            return graphicalObject.OwnBoundingRectangle;
        }
    }
}
