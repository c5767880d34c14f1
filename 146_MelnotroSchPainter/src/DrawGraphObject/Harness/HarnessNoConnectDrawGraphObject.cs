/*
 * Draws a harness no-connect marker and, optionally, its name. DoDraw reads the marker style,
 * which selects both a half length and a thickness from SchematicConstants tables. It then draws a
 * cross, a check box or a triangle at the object's location, using a solid pen in the object's
 * color. Afterwards, if the name is shown, DisplayName places the display string beside the marker
 * according to its 90-degree orientation. Nothing at all is drawn when the object is not an
 * ISchHarnessNoConnect or when the context has no owner document.
 */
using Melnotro.Sch.Painter.Extensions;
using SharpDXD2d1 = SharpDX.Direct2D1;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;

#nullable enable
namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessNoConnectDrawGraphObject : NoErcDrawGraphObject
    {


        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is SCHInterfaces.ISchHarnessNoConnect harnessNoConnectObj))
            {
                return;
            }

            Rt_Schematic.TNoERCSymbol style = harnessNoConnectObj.GetState_Style();
            // Without an owner document the method returns early, so the marker's name is not
            // drawn either.
            if (context.DrawProperties.OwnerDocument == null)
            {
                return;
            }

            System.Drawing.Point point = harnessNoConnectObj.GetState_Location().ToPoint();

            // The same style value selects the half length, the thickness and, in the switch
            // below, the shape.
            int halfLength = SchematicConstants.NoERCSymbolHalfLengths[style];
            int thickness = SchematicConstants.NoERCSymbolThicknesses[style];


            System.Drawing.Color color = ColorManager.FromDelphiColor(harnessNoConnectObj.GetState_Color());
            PenInfo pen = GetPenInfo(context, color, thickness, DashStyleInfo.Solid);
            // The three cross variants share DrawCross and differ only in the looked-up length and
            // thickness. A style not listed here draws no shape, but its name can still be shown.
            switch (style)
            {
                case Rt_Schematic.TNoERCSymbol.eCross:
                case Rt_Schematic.TNoERCSymbol.eNoERCSymbolCross60:
                case Rt_Schematic.TNoERCSymbol.eNoERCSymbolWideX:
                    DrawCross(context, point, pen, halfLength);
                    break;
                case Rt_Schematic.TNoERCSymbol.eNoERCSymbolCheckBox:
                    {
                        // The check box uses a second pen of ThicknessStem width for its stem,
                        // while its outline uses the style thickness.
                        PenInfo stemPen = GetPenInfo(context, color, ThicknessStem, DashStyleInfo.Solid);
                        DrawCheckBox(context, point, pen, stemPen, halfLength, harnessNoConnectObj.GetState_Orientation());
                        break;
                    }
                case Rt_Schematic.TNoERCSymbol.eNoERCSymbolTriangle:
                    DrawTriangle(context, point, pen, DrawGraphObjectBase.GetBrushInfo(context, color, false), halfLength, harnessNoConnectObj.GetState_Orientation());
                    break;
            }

            if (harnessNoConnectObj.GetState_ShowName())
            {
                DisplayName(context, harnessNoConnectObj);
            }
        }

        private void DisplayName(ISchPainterContext context, SCHInterfaces.ISchHarnessNoConnect harnessNoConnect)
        {
            rt_basic.TLocation location = harnessNoConnect.GetState_Location();
            int x = location.X;
            int y = location.Y;
            // The name is set off from the location by nameOffset, and left and right placements
            // add horizontalGap as well. For example, at eRotate0, x moves by 700000 + 200000 =
            // 900000.
            int nameOffset = 700000;
            Rt_Schematic.TRotationBy90 rotation = harnessNoConnect.GetState_Orientation();
            TextAlignment textAlignment = TextAlignment.Bottom;
            string displayString = harnessNoConnect.GetState_DisplayString();
            int i_fontId = harnessNoConnect.GetState_FontId();
            // A font id of 0 falls back to the horizontal system font from the painter settings.
            if (i_fontId == 0)
            {
                i_fontId = context.Settings.HorizontalSysFontId;
            }
            FontInfo fontInfo = GetFontInfo(context, i_fontId);
            int horizontalGap = 200000;
            // Orientation chooses both alignment and offset. Right alignment at eRotate180 makes
            // the text end at the anchor, so it extends away from the marker on the negative-x
            // side.
            switch (rotation)
            {
                case Rt_Schematic.TRotationBy90.eRotate180:
                    textAlignment = TextAlignment.Right | TextAlignment.Bottom;
                    x -= nameOffset + horizontalGap;
                    // For the horizontal cases, y is reduced by half the measured text height of
                    // the display string in the chosen font.
                    y -= MeasureString(context, displayString, fontInfo).Height / 2;
                    break;
                case Rt_Schematic.TRotationBy90.eRotate90:
                    textAlignment = TextAlignment.Center | TextAlignment.Bottom;
                    y += nameOffset;
                    break;
                // eRotate270 uses plain center alignment without Bottom, and moves y by
                // -nameOffset, the opposite direction to eRotate90.
                case Rt_Schematic.TRotationBy90.eRotate270:
                    textAlignment = TextAlignment.Center;
                    y -= nameOffset;
                    break;
                case Rt_Schematic.TRotationBy90.eRotate0:
                    x += nameOffset + horizontalGap;
                    y -= MeasureString(context, displayString, fontInfo).Height / 2;
                    break;
            }

            System.Drawing.Color textColor = ColorManager.FromDelphiColor(harnessNoConnect.GetState_Color());
            DrawTextWithOverline(context, x, y, displayString, fontInfo, textColor, textAlignment);
        }
    }
}
