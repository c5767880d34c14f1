/*
 * Draws a harness wire break using the cross-sheet connector geometry computed by
 * GenerateCrossSheetConnectorSymbolLines. That call returns the symbol lines, one wire line and
 * the anchor point for the display string. When the border color differs from the main color, a
 * wider border pass is drawn first. The main symbol lines follow, then the text unless output is
 * optimized, and finally the wire line.
 */
using Melnotro.Sch.Painter.Extensions;
using System.Collections.Generic;
using SharpDXD2d1 = SharpDX.Direct2D1;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;

#nullable enable
namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public sealed class HarnessWireBreakDrawGraphObject : CrossSheetConnectorDrawGraphObject
    {


        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is SCHInterfaces.ISchHarnessWireBreak harnessWireBreakObj))
            {
                return;
            }

            DrawDefaultHarnessWireBreak(context, harnessWireBreakObj);
        }

        private void DrawDefaultHarnessWireBreak(ISchPainterContext context, SCHInterfaces.ISchHarnessWireBreak connector)
        {
            List<(int x1, int y1, int x2, int y2)> lines = GenerateCrossSheetConnectorSymbolLines(context, connector, out rt_basic.TLocation noneOrientationArrowLocation, out (int x1, int y1, int x2, int y2) wireLinesCoords);

            uint color = connector.GetState_Color();
            PenInfo pen = GetPenInfo(context, color, 100000, DashStyleInfo.Solid);

            (int wireLine1X1, int wireLine1Y1, int wireLine2X1, int wireLine2Y1) = wireLinesCoords;
            uint borderColor = connector.GetState_BorderColor();
            // uint.MaxValue means no border color is set. The border then takes the main color
            // when the break is connected to any wire, and the default border color otherwise.
            // When it equals the main color, the border pass is skipped.
            if (borderColor == uint.MaxValue)
            {
                borderColor = connector.GetState_IsConnectedToAnyWire() ? color : connector.GetState_DefaultBorderColor();
            }

            System.Drawing.Color borderColorInfo = ColorManager.FromDelphiColor(borderColor);
            if (connector.GetState_Color() != borderColor)
            {
                // The border pen is 100000 + SymbolBorderWidth wide. Because it is drawn first,
                // the narrower main lines drawn afterwards leave a visible rim on both sides.
                PenInfo borderPen = GetPenInfo(context, borderColorInfo, (int)pen.Width + SchematicConstants.SymbolBorderWidth);
                foreach (var line in lines)
                {
                    DrawLine(context, borderPen, line.x1, line.y1, line.x2, line.y2);
                }

                DrawLine(context, borderPen, wireLine1X1, wireLine1Y1, wireLine2X1, wireLine2Y1);
            }

            foreach (var line2 in lines)
            {
                DrawLine(context, pen, line2.x1, line2.y1, line2.x2, line2.y2);
            }

            if (!context.Settings.Optimized)
            {
                // The display string is drawn in the border color, not the main color.
                DrawDisplayString(context, connector, connector.GetState_Orientation(), noneOrientationArrowLocation.X, noneOrientationArrowLocation.Y, borderColorInfo);
            }

            // The wire line is drawn last, in the main pen, so it lies above the text.
            DrawLine(context, pen, wireLine1X1, wireLine1Y1, wireLine2X1, wireLine2Y1);
        }
    }
}
