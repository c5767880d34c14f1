/*
 * Draws a cross-sheet connector either as a built-in chevron symbol or, for custom styles, only as
 * its net-name text. For the built-in style, GenerateCrossSheetConnectorSymbolLines turns
 * location, orientation and style into four chevron strokes plus a stub line from the location.
 * DrawDefaultCrossSheetConnector then strokes those lines and places the display string beside the
 * symbol through DrawDisplayString. Children are painted through DrawWithChildren, and guide lines
 * outline the bounds of non-accessible children.
 */
using System.Drawing;
using SCHInterfaces;
using Rt_Schematic;
using rt_basic;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Rt_Schematic.Extensions;
using System.Collections.Generic;
using System;
using Melnotro.Sch.Painter.Extensions;
using Melnotro.GeometryMaker;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class CrossSheetConnectorDrawGraphObject : LabelDrawGraphObject
    {
        /// <summary>
        /// Moves the anchor clear of the symbol according to orientation and picks a matching
        /// alignment, but always draws the text unrotated; for rotation 90 at (0, 0) the text is
        /// centered at (0, 1200000), below the symbol.
        /// </summary>
        protected void DrawDisplayString(ISchPainterContext context, ICrossSheetConnector connector, TRotationBy90 orientation,
            int x, int y, Color color)
        {
            TextAlignment alignment;

            var xNew = x;
            var yNew = y;

            // if no orientation is set -> Midpoint of text is oan the left side => 0.7 mm moved + 0.7 distance in the 90° direction
            var textAlign = TextAlignment.Bottom;
            // These preset values, 1400000 right and 500000 up, serve the unrotated case and any
            // orientation not listed, since the default branch keeps them.
            xNew = x + 0xaae60 + 0xaae60;
            yNew = y - 0x7a120;

            switch (orientation)
            {
                //90° orientiation down
                case TRotationBy90.eRotate90:
                    alignment = TextAlignment.Center | TextAlignment.Bottom;
                    xNew = x;
                    yNew = y + 0xaae60 + 0x7a120;
                    break;
                //180° orientiation right
                case TRotationBy90.eRotate180:
                    // Mirrors the unrotated placement to the left, right-aligned so the text ends
                    // at the anchor.
                    alignment = TextAlignment.Right | TextAlignment.Bottom;
                    xNew = x - 0xaae60 - 0xaae60;
                    yNew = y - 0x7a120;
                    break;
                //270° orientiation up
                case TRotationBy90.eRotate270:
                    alignment = TextAlignment.Center;
                    xNew = x;
                    // Puts the text 1200000 above the location, past the upward chevrons.
                    yNew = y - 0xaae60 - 0x7a120;
                    break;
                default:
                    alignment = textAlign;
                    break;
            }

            // The label always uses the horizontal system font, whatever font id the connector
            // holds.
            var font = GetFontInfo(context, context.Settings.HorizontalSysFontId);
            DrawTextWithOverline(context, xNew, yNew, connector.GetState_DisplayString(), font, color, alignment, orientation: TRotationBy90.eRotate0);
        }

        /// <summary>
        /// Routes drawing through DrawWithChildren so child objects are drawn along with the
        /// connector.
        /// </summary>
        public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            DrawWithChildren(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (graphicalObject.DrawObj is not ICrossSheetConnector graphicalObj)
            {
                return;
            }

            // Only the built-in style goes through the symbol generator; custom styles draw no
            // lines here.
            if (!graphicalObj.GetState_IsCustomStyle())
            {
                DrawDefaultCrossSheetConnector(context, graphicalObj);
            }
            else
            {
                // Custom CrossSheetConnector styles directly draw into the context (without creating DrawInfos for children objects)

                // draw net name if needed
                if (!context.Settings.Optimized && graphicalObj is ISchematicCustomTextRectObject customTextRectObj && graphicalObj.GetState_ShowNetName())
                {
                    // Reached only outside optimized mode, for objects that carry a text rectangle
                    // and have the net-name flag set.
                    var color = ColorManager.FromDelphiColor(graphicalObj.GetState_Color());
                    var text = graphicalObj.GetState_DisplayString();
                    var fontId = graphicalObj.GetState_FontId();
                    // A font id of 0 falls back to the horizontal system font.
                    if (fontId == 0)
                    {
                        fontId = context.Settings.HorizontalSysFontId;
                    }
                    var font = GetFontInfo(context, fontId);

                    // The text is anchored at the rectangle's x1 and y2 edges, with the NoUpdateCp
                    // alignment flag and no rotation.
                    DrawTextWithOverline(context, customTextRectObj.TextRect.x1, customTextRectObj.TextRect.y2, text, font, color,
                        TextAlignment.NoUpdateCp, orientation: TRotationBy90.eRotate0);
                }
            }
        }

        /// <summary>
        /// Returns four strokes forming two chevrons beyond the location along the orientation,
        /// plus the stub from the location toward them. Rotation 0 points toward +x, 90 toward +y,
        /// 180 toward -x and 270 toward -y. The text location returned is the connector location
        /// unchanged, and DrawDisplayString applies the offset.
        /// </summary>
        protected virtual List<(int x1, int y1, int x2, int y2)> GenerateCrossSheetConnectorSymbolLines(ISchPainterContext context,
            ICrossSheetConnector connector, out TLocation textLocation, out (int x1, int y1, int x2, int y2) connectingLine)
        {
            var connectorLocation = connector.GetState_Location();

            int locX = connectorLocation.X;
            int locY = connectorLocation.Y;

            TCrossSheetConnectorStyle connectorStyle = connector.GetCrossSheetConnectorStyle();
            int lilSize;
            // Here lilSize is the stub length: 700000 for Double and 200000 otherwise.
            switch (connectorStyle)
            {
                case TCrossSheetConnectorStyle.Double:
                    lilSize = 0xaae60; // 700000
                    break;
                default:
                    lilSize = 0x30d40; // 200000
                    break;
            }

            TRotationBy90 orientation = connector.GetState_Orientation();

            int x1;
            int y1;
            switch (orientation)
            {
                case TRotationBy90.eRotate90:
                    x1 = locX;
                    y1 = locY + lilSize;
                    break;
                case TRotationBy90.eRotate180:
                    x1 = locX - lilSize;
                    y1 = locY;
                    break;
                case TRotationBy90.eRotate270:
                    x1 = locX;
                    y1 = locY - lilSize;
                    break;
                default:
                    x1 = locX + lilSize;
                    y1 = locY;
                    break;
            }



            // lilSize is reused as a signed chevron depth: +500000 for Double makes both chevrons
            // point away from the location, and -500000 turns them back toward it.
            lilSize = 0x7a120; // 500000
            if (connectorStyle != TCrossSheetConnectorStyle.Double)
            {
                lilSize = -lilSize;
            }

            var lines = new List<(int x1, int y1, int x2, int y2)>();
            switch (orientation)
            {
                case TRotationBy90.eRotate180:
                    lines.Add((locX - 0xaae60, locY, locX - 0xaae60 + lilSize, locY - 0x7a120)); //zigzag top    0xaae60=700000
                    lines.Add((locX - 0xaae60, locY, locX - 0xaae60 + lilSize, locY + 0x7a120)); //zigzag bottom 0x7a120=500000
                    lines.Add((locX - 0xaae60 - lilSize, locY, locX - 0xaae60, locY - 0x7a120));
                    lines.Add((locX - 0xaae60 - lilSize, locY, locX - 0xaae60, locY + 0x7a120));
                    break;
                case TRotationBy90.eRotate90:
                    lines.Add((locX, locY + 0xaae60, locX - 0x7a120, locY + 0xaae60 - lilSize));
                    lines.Add((locX, locY + 0xaae60, locX + 0x7a120, locY + 0xaae60 - lilSize));
                    lines.Add((locX, locY + 0xaae60 + lilSize, locX - 0x7a120, locY + 0xaae60));
                    lines.Add((locX, locY + 0xaae60 + lilSize, locX + 0x7a120, locY + 0xaae60));
                    break;
                case TRotationBy90.eRotate270:
                    lines.Add((locX, locY - 0xaae60, locX - 0x7a120, locY - 0xaae60 + lilSize));
                    lines.Add((locX, locY - 0xaae60, locX + 0x7a120, locY - 0xaae60 + lilSize));
                    lines.Add((locX, locY - 0xaae60 - lilSize, locX - 0x7a120, locY - 0xaae60));
                    lines.Add((locX, locY - 0xaae60 - lilSize, locX + 0x7a120, locY - 0xaae60));

                    break;
                default:
                    // At rotation 0 from (0, 0), Double gives chevron tips at x 700000 and 1200000
                    // with arms back to 200000 and 700000, so the 700000 stub meets the first tip.
                    // Otherwise the tips lie at 700000 and 200000 with arms out to 1200000 and
                    // 700000, and the 200000 stub meets the inner tip. Arms spread 500000 to each
                    // side.
                    lines.Add((locX + 0xaae60, locY, locX + 0xaae60 - lilSize, locY - 0x7a120));
                    lines.Add((locX + 0xaae60, locY, locX + 0xaae60 - lilSize, locY + 0x7a120));
                    lines.Add((locX + 0xaae60 + lilSize, locY, locX + 0xaae60, locY - 0x7a120));
                    lines.Add((locX + 0xaae60 + lilSize, locY, locX + 0xaae60, locY + 0x7a120));
                    break;
            }

            connectingLine = (locX, locY, x1, y1);

            textLocation = new TLocation() { X = locX, Y = locY };

            return lines;
        }

        private void DrawDefaultCrossSheetConnector(ISchPainterContext context, ICrossSheetConnector connector)
        {
            var lines = GenerateCrossSheetConnectorSymbolLines(context, connector, out TLocation textLocation, out (int x1, int y1, int x2, int y2) connectingLine);

            var color = connector.GetState_Color();
            // All chevron strokes and the stub share one pen of width 100000 built from the
            // connector's stored color.
            var pen = GetPenInfo(context, color, 100000, 0);
            foreach (var line in lines)
            {
                DrawLine(context, pen, line.x1, line.y1, line.x2, line.y2);
            }

            if (!context.Settings.Optimized)
            {
                // In optimized mode only the label is skipped; the chevrons and stub are still
                // drawn.
                DrawDisplayString(context, connector, connector.GetState_Orientation(), textLocation.X, textLocation.Y, ColorManager.FromDelphiColor(connector.GetState_Color()));
            }

            var connStart = connectingLine;
            DrawLine(context, pen, connStart.x1, connStart.y1, connStart.x2, connStart.y2);
        }

        /// <summary>
        /// The guide line is a rectangle around the non-accessible children's bounds, drawn with
        /// the guide-line pen.
        /// </summary>
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            var nonAccessibleChildrenBounds = graphicalObject.NonAccessibleChildrenBounds;
            var pen = GetGuideLinePenInfo(context, graphicalObject);
            DrawRectangle(context, pen, nonAccessibleChildrenBounds);
        }
    }
}
