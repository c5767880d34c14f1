/*
 * Draws schematic ports as arrow-shaped polygons with a name label, and supplies their selection
 * handles and handle hit testing. DoDraw sends ports without a custom style through
 * DrawDefaultPort. When the preference is on, DrawDefaultPort replaces the stored arrow style with
 * one derived from IO type, connected ends and which half of the document the port sits in.
 * DrawPort then picks a font and calls AdjustWidth, which can rewrite the port's width, height and
 * location. It then draws the horizontal or vertical variant. Custom-style ports only get their
 * text drawn into their text rectangle. PrepareGraphicalHandlesLocation yields four handle points
 * whose index order is shared by DrawGraphicalHandles and HitTest.
 */
using System.Collections.Generic;
using System.Drawing;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Rt_Schematic;
using SCHInterfaces;
using rt_basic;
using Point = System.Drawing.Point;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    /// <summary>
    ///     PORT DrawGraphObject
    /// </summary>
    public class PortDrawGraphObject : ParametrizedGroupDrawGraphObject
    {
        /// <summary>
        /// Grows the port so its measured name plus a fixed 2000000 margin fits; it only ever
        /// enlarges width or height, never shrinks them. Because it writes to the port, drawing
        /// changes the model. DrawPort calls it before reading geometry, so the draw methods see
        /// the enlarged size.
        /// </summary>
        private void AdjustWidth(ISchPainterContext context, ISchPort port, FontInfo font)
        {
            // The port's own AdjustWidth runs first whenever this preference is set, even when
            // auto-size is off and the method exits on the next check.
            if (context.Preferences.Get_UseDratatiaPortWidth())
            {
                port.AdjustWidth();
            }

            // Exit if not automatically resized.
            if (!port.GetState_AutoSize())
                return;

            // Connected-end state is read once and used both for the early exit and, further down,
            // to decide whether the location must shift.
            TPortConnectedEnd connectedEnd = port.GetState_ConnectedEnd();

            // Exit if connected at both ends.
            if (connectedEnd == TPortConnectedEnd.ePortConnectedEnd_Both)
            {
                return;
            }

            int width = port.GetState_Width();
            int height = port.GetState_Height();
            // The measured extent gets 2000000 added to its width only; the height comparison
            // below uses the raw measured height.
            Size extent = MeasureString(context, port.GetState_Name(), font, false);
            extent.Width += 2000000;

            // Height only grows: a port 3000000 tall with a 2500000 measured text height keeps
            // 3000000.
            if (height < extent.Height)
            {
                port.SetState_Height(extent.Height);
            }

            // Example: width 5000000 and a measured name width of 4000000 give extent 6000000, so
            // the width becomes 6000000; a measured 2000000 gives 4000000 and nothing changes.
            if (width < extent.Width)
            {
                port.SetState_Width(extent.Width);

                // Fix the X and Y if the object is attached to sheet.
                if (connectedEnd == TPortConnectedEnd.ePortConnectedEnd_Extremity)
                {
                    // Offset is old width minus new width, so it is negative. With width 5000000
                    // grown to 6000000, the port moves by -1000000 and origin plus width stays at
                    // the same coordinate. The extremity end therefore stays where it was attached
                    // and the growth goes toward the origin.
                    int offset = width - extent.Width;
                    // Vertical ports extend along Y, so the shift goes on Y; horizontal ports
                    // shift on X.
                    if (port.IsVertical())
                    {
                        port.MoveByXY(0, offset);
                    }
                    else
                    {
                        port.MoveByXY(offset, 0);
                    }
                }
            }
        }


        /// <summary>
        /// Builds the port outline from its location, running rightward over width and centred
        /// vertically on location Y. It fills and outlines that outline, then places the display
        /// string inside according to the port's alignment.
        /// </summary>
        private void DrawPortHorizontal(ISchPainterContext context, DrawObjectInfo drawObject, ISchPort port,
                                        TPortArrowStyle style, FontInfo font)
        {
            TLocation areaPt = port.GetState_Location();
            int width = port.GetState_Width();
            // Half the height serves as both the vertical half-extent and the arrow depth, so tips
            // have equal run and rise; integer division drops an odd unit.
            int half = port.GetState_Height() / 2;

            List<Point> areaPoints = new List<Point>();

            // Generate polygonal coordinates
            // Left part of the port, arrow to the left.
            if ((style == TPortArrowStyle.ePortLeftRight) || (style == TPortArrowStyle.ePortLeft))
            {
                // Left arrow: top shoulder inset by half, tip at the location itself, then bottom
                // shoulder, so the arrow tip sits exactly on the port origin.
                areaPoints.Add(new Point(areaPt.X + half, areaPt.Y - half));
                areaPoints.Add(new Point(areaPt.X, areaPt.Y));
                areaPoints.Add(new Point(areaPt.X + half, areaPt.Y + half));
            }
            else
            {
                // Square left end: top corner then bottom corner, continuing the same winding as
                // the arrow case.
                areaPoints.Add(new Point(areaPt.X, areaPt.Y - half));
                areaPoints.Add(new Point(areaPt.X, areaPt.Y + half));
            }

            // Right part of port, arrow to the right.           
            if ((style == TPortArrowStyle.ePortLeftRight) || (style == TPortArrowStyle.ePortRight))
            {
                // Right side is added bottom to top (Y+half, tip, Y-half) so the point list walks
                // around the outline without crossing itself; keep this order if points are added.
                areaPoints.Add(new Point(width + areaPt.X - half, areaPt.Y + half));
                areaPoints.Add(new Point(width + areaPt.X, areaPt.Y));
                areaPoints.Add(new Point(width + areaPt.X - half, areaPt.Y - half));
            }
            else
            {
                areaPoints.Add(new Point(width + areaPt.X, areaPt.Y + half));
                areaPoints.Add(new Point(width + areaPt.X, areaPt.Y - half));
            }

            // The border width is used as an index into SchematicConstants.LineWidth, so it has to
            // be a valid index into that table.
            int lineWidth = SchematicConstants.LineWidth[port.GetState_BorderWidth()];

            // Draw ports in a highlight way if it is in harness.
            if (port.GetState_IsHarnessObject())
            {
                Color clr, borderClr;
                if (context.Preferences.Get_UseHarnessColor())
                {
                    // With harness colouring the fill is the harness colour lightened by 40 and
                    // the border is that fill darkened by 100. Both are then passed through
                    // GetDrawingColorForObject; the else branch uses the converted area and border
                    // colours as they are.
                    clr = ColorManager.ApplyLight(ColorManager.FromDelphiColor(port.GetState_HarnessColor()), 40);
                    borderClr = ColorManager.ApplyDark(clr, 100);
                    clr = GetDrawingColorForObject(drawObject, context, clr);
                    borderClr = GetDrawingColorForObject(drawObject, context, borderClr);
                }
                else
                {
                    clr = ColorManager.FromDelphiColor(port.GetState_AreaColor());
                    borderClr = ColorManager.FromDelphiColor(port.GetState_Color());
                }

                // The shadow derives from the fill blended with the shadow base by ModifyColor(60,
                // ...), then lightened by 80 for the outline and 100 for the fill.
                Color shadowColor = GetDrawingColorForObject(drawObject, context, ColorManager.ShadowBase);
                Color shadowLightColor = ColorManager.ApplyLight(ColorManager.ModifyColor(60, clr, shadowColor), 80);
                Color shadowBorderColor = ColorManager.ApplyLight(ColorManager.ModifyColor(60, clr, shadowColor), 100);

                // Both shadow colours get alpha 125, so the shadow is semi-transparent; the shadow
                // outline uses width 0 rather than the port's line width.
                PenInfo shadowPen = this.GetPenInfo(context, Color.FromArgb(125, shadowLightColor), 0, DashStyleInfo.Solid, 1);
                BrushInfo shadowBrush = GetBrushInfo(context, Color.FromArgb(125, shadowBorderColor));
                // ToArray gives a separate array, so offsetting the shadow by (50000, -100000)
                // leaves areaPoints unchanged for the body drawn after it.
                Point[] shadowPoints = areaPoints.ToArray();
                shadowPoints.Offset(50000, -100000);
                // Shadow is filled and outlined before the body so the body paints over the
                // overlapping part.
                FillPolygon(context, shadowBrush, shadowPoints);
                DrawPolygon(context, shadowPen, shadowPoints);

                PenInfo pen = this.GetPenInfo(context, borderClr, lineWidth, DashStyleInfo.Solid, 1);
                BrushInfo brush = GetBrushInfo(context, clr);
                Point[] points = areaPoints.ToArray();
                FillPolygon(context, brush, points);
                DrawPolygon(context, pen, points);

            }
            else
            {
                // Non-harness ports pass the port's colour values straight to the pen and brush
                // helpers and draw no shadow.
                PenInfo pen = this.GetPenInfo(context, port.GetState_Color(), lineWidth);
                BrushInfo brush = GetBrushInfo(context, port.GetState_AreaColor());
                Point[] points = areaPoints.ToArray();
                FillPolygon(context, brush, points);
                DrawPolygon(context, pen, points);
            }

            int left = areaPt.X;
            int right = areaPt.X + width;
            // The -half and +half terms cancel, so textY is location Y plus half the font size
            // truncated to int.
            int textY = areaPt.Y - half + half + (int)font.Size / 2;
            int textX;
            TextAlignment alignment;
            // Calculate the proper X coordinate of text. 
            switch (port.GetState_Alignment())
            {
                // Example with left 0 and width 8000000: centre gives textX 4000000, right
                // alignment gives 7000000, and any other alignment gives 1000000 using NoUpdateCp.
                case THorizontalAlign.eHorizontalCentreAlign:
                    alignment = TextAlignment.Center;
                    textX = (left + right) / 2;
                    break;

                case THorizontalAlign.eRightAlign:
                    alignment = TextAlignment.Right;
                    textX = right - 1000000;
                    break;

                default:
                    alignment = TextAlignment.NoUpdateCp;
                    textX = left + 1000000;
                    break;
            }

            // Text colour goes through GetDrawingColorForObject with the area colour passed
            // alongside the text colour.
            Color textColor = GetDrawingColorForObject(drawObject, context, port.GetState_TextColor(), port.GetState_AreaColor());

            // Draw port name.
            this.DrawTextWithOverline(context, textX, textY, port.GetState_DisplayString(), font,
                                      textColor, alignment, TRotationBy90.eRotate0);
        }

        /// <summary>
        /// Vertical counterpart of DrawPortHorizontal: the port runs from location Y upward by
        /// width, is centred on location X, and its text is drawn rotated by 90.
        /// </summary>
        private void DrawPortVertical(ISchPainterContext context, DrawObjectInfo drawObject, ISchPort port, TPortArrowStyle style, FontInfo font)
        {
            TLocation areaPt = port.GetState_Location();
            int width = port.GetState_Width();
            // As in the horizontal case, half the height is both the side half-extent and the
            // arrow depth.
            int half = port.GetState_Height() / 2;

            // Generate polygonal coordinates
            List<Point> areaPoints = new List<Point>();
            // Bottom part of the port, arrow to the bottom.
            if ((style == TPortArrowStyle.ePortTopBottom) || (style == TPortArrowStyle.ePortBottom))
            {
                // Bottom arrow: right shoulder at Y+half, tip at the location, left shoulder, so
                // the bottom tip sits on the port origin.
                areaPoints.Add(new Point(areaPt.X + half, areaPt.Y + half));
                areaPoints.Add(new Point(areaPt.X, areaPt.Y));
                areaPoints.Add(new Point(areaPt.X - half, areaPt.Y + half));
            }
            else
            {
                areaPoints.Add(new Point(areaPt.X + half, areaPt.Y));
                areaPoints.Add(new Point(areaPt.X - half, areaPt.Y));
            }

            // Top part of port, arrow to the top.           
            if ((style == TPortArrowStyle.ePortTopBottom) || (style == TPortArrowStyle.ePortTop))
            {
                // Top part is added left to right so the four or six points form a non-crossing
                // outline together with the bottom part.
                areaPoints.Add(new Point(areaPt.X - half, width + areaPt.Y - half));
                areaPoints.Add(new Point(areaPt.X, width + areaPt.Y));
                areaPoints.Add(new Point(areaPt.X + half, width + areaPt.Y - half));
            }
            else
            {
                areaPoints.Add(new Point(areaPt.X - half, width + areaPt.Y));
                areaPoints.Add(new Point(areaPt.X + half, width + areaPt.Y));
            }

            // Same line-width lookup and harness and shadow colouring as the horizontal method;
            // changes to one usually need mirroring in the other.
            int lineWidth = SchematicConstants.LineWidth[port.GetState_BorderWidth()];
            // Draw ports in a highlight way if it is in harness.
            if (port.GetState_IsHarnessObject())
            {
                Color clr, borderClr;
                if (context.Preferences.Get_UseHarnessColor())
                {
                    clr = ColorManager.ApplyLight(ColorManager.FromDelphiColor(port.GetState_HarnessColor()), 40);
                    borderClr = ColorManager.ApplyDark(clr, 100);
                    clr = GetDrawingColorForObject(drawObject, context, clr);
                    borderClr = GetDrawingColorForObject(drawObject, context, borderClr);
                }
                else
                {
                    clr = ColorManager.FromDelphiColor(port.GetState_AreaColor());
                    borderClr = ColorManager.FromDelphiColor(port.GetState_Color());
                }

                Color shadowColor = GetDrawingColorForObject(drawObject, context, ColorManager.ShadowBase);
                Color shadowLightColor = ColorManager.ApplyLight(ColorManager.ModifyColor(60, clr, shadowColor), 80);
                Color shadowBorderColor = ColorManager.ApplyLight(ColorManager.ModifyColor(60, clr, shadowColor), 100);

                PenInfo shadowPen = this.GetPenInfo(context, Color.FromArgb(125, shadowLightColor), 0, DashStyleInfo.Solid, 1);
                BrushInfo shadowBrush = GetBrushInfo(context, Color.FromArgb(125, shadowBorderColor));
                Point[] shadowPoints = areaPoints.ToArray();
                shadowPoints.Offset(50000, -100000);
                FillPolygon(context, shadowBrush, shadowPoints);
                DrawPolygon(context, shadowPen, shadowPoints);

                PenInfo pen = this.GetPenInfo(context, borderClr, lineWidth, DashStyleInfo.Solid, 1);
                BrushInfo brush = GetBrushInfo(context, clr);
                Point[] points = areaPoints.ToArray();
                FillPolygon(context, brush, points);
                DrawPolygon(context, pen, points);
            }
            else
            {
                PenInfo pen = this.GetPenInfo(context, port.GetState_Color(), lineWidth);
                BrushInfo brush = GetBrushInfo(context, port.GetState_AreaColor());
                Point[] points = areaPoints.ToArray();
                FillPolygon(context, brush, points);
                DrawPolygon(context, pen, points);
            }

            //rotate 90
            int top = areaPt.Y + width;
            // Top is the far end (Y plus width) and bottom is the origin Y.
            int bottom = areaPt.Y;
            // The half terms cancel, so textX is location X minus half the font size.
            int textX = areaPt.X - half + half - (int)font.Size / 2;
            int textY;
            TextAlignment alignment;
            // Calculate the proper Y coordinate of text. 
            switch (port.GetState_Alignment())
            {
                // Example with Y 0 and width 8000000: centre gives 4000000, right alignment gives
                // 1000000 above the bottom with NoUpdateCp, and the default gives 7000000 with
                // Right. The alignment roles are swapped relative to the horizontal method.
                case THorizontalAlign.eHorizontalCentreAlign:
                    alignment = TextAlignment.Center;
                    textY = (top + bottom) / 2;
                    break;

                case THorizontalAlign.eRightAlign:
                    alignment = TextAlignment.NoUpdateCp;
                    textY = bottom + 1000000;
                    break;

                default:
                    alignment = TextAlignment.Right;
                    textY = top - 1000000;
                    break;
            }

            Color textColor = GetDrawingColorForObject(drawObject, context, port.GetState_TextColor(), port.GetState_AreaColor());

            // Draw port name.           
            DrawTextWithOverline(context, textX, textY, port.GetState_DisplayString(), font,
                                 textColor, alignment, TRotationBy90.eRotate90);
        }

        /// <summary>
        /// Entry for default-style drawing: exits before any work, including AdjustWidth, when
        /// there is no owner document.
        /// </summary>
        private void DrawPort(ISchPainterContext context, DrawObjectInfo drawObject, ISchPort port, TPortArrowStyle style)
        {
            if (context.DrawProperties.OwnerDocument == null)
                return;

            bool bIsVertical = port.IsVertical();

            // Font id 0 falls back to the system font for the port's orientation; the same
            // fallback is repeated in DoDraw for custom-style ports.
            int fontId = port.GetState_FontId();
            if (fontId == 0)
            {
                // Dead font ID: use vertical ID or horizontal ID depending on port orientation.
                if (bIsVertical)
                {
                    fontId = context.Settings.VerticalSysFontId;
                }
                else
                {
                    fontId = context.Settings.HorizontalSysFontId;
                }
            }

            FontInfo font = GetFontInfo(context, fontId);

            // Determine port width based on its name.
            AdjustWidth(context, port, font);

            // The draw methods read width, height and location after AdjustWidth, so they see any
            // enlarged size and shifted origin.
            if (!bIsVertical)
            {
                this.DrawPortHorizontal(context, drawObject, port, style, font);
            }
            else
            {
                this.DrawPortVertical(context, drawObject, port, style, font);
            }
        }

        /// <summary>
        /// True when location X is strictly less than the midpoint of the document bounding
        /// rectangle, and also true with no owner document. Example: Left 0 and Right 10000000 give
        /// midpoint 5000000, so X 4999999 is true and X 5000000 is false.
        /// </summary>
        private bool IsOnLeftOfDocument(ISchPainterContext context, ISchPort port)
        {
            if (context.DrawProperties.OwnerDocument == null)
            {
                return true;
            }
            Rectangle rect = context.DrawProperties.DocumentOwnBoundingRectangle;
            TLocation location = port.GetState_Location();
            return (location.X < (rect.Left + rect.Right) / 2);

        }

        /// <summary>
        /// True when location Y is strictly greater than the midpoint of Top and Bottom, and true
        /// with no owner document. Example: Top 0 and Bottom 8000000 give midpoint 4000000, so Y
        /// 4000001 is true and Y 4000000 is false.
        /// </summary>
        private bool IsOnTopOfDocument(ISchPainterContext context, ISchPort port)
        {
            if (context.DrawProperties.OwnerDocument == null)
            {
                return true;
            }
            Rectangle rect = context.DrawProperties.DocumentOwnBoundingRectangle;
            TLocation location = port.GetState_Location();
            return (location.Y > (rect.Top + rect.Bottom) / 2);
        }

        /// <summary>
        /// Objects that are not ISchPort are ignored. Default-style ports get the full outline and
        /// text. Custom-style ports only get their display string, and only when they expose a text
        /// rectangle and ShowNetName is set.
        /// </summary>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISchPort port = graphicalObject.DrawObj as ISchPort;
            if (port == null)
            {
                return;
            }

            if (!port.GetState_IsCustomStyle())
            {
                DrawDefaultPort(context, graphicalObject, port);
            }
            else
            {
                var customTextRectObject = port as ISchematicCustomTextRectObject;
                if (customTextRectObject == null || !port.GetState_ShowNetName())
                {
                    return;
                }

                // This text colour is converted from the port value and is not passed through
                // GetDrawingColorForObject, unlike the default path.
                Color textColor = ColorManager.FromDelphiColor(port.GetState_TextColor());
                string text = port.GetState_DisplayString();
                int fontId = port.GetState_FontId();
                if (fontId == 0)
                {
                    fontId = port.IsVertical() ? context.Settings.VerticalSysFontId : context.Settings.HorizontalSysFontId;
                }
                FontInfo font = GetFontInfo(context, fontId);

                // Text is anchored at TextRect x1, y2. Vertical ports draw it rotated by 90 with
                // Right alignment, horizontal ones unrotated with Left.
                DrawTextWithOverline(
                    context,
                    customTextRectObject.TextRect.x1,
                    customTextRectObject.TextRect.y2,
                    text,
                    font,
                    textColor,
                    port.IsVertical() ? TextAlignment.Right : TextAlignment.Left,
                    port.IsVertical() ? TRotationBy90.eRotate90 : TRotationBy90.eRotate0
                );
            }
        }

        /// <summary>
        /// Starts from the port's stored arrow style and overrides it only when ShowPortDirection
        /// is set. The result is a local value handed to DrawPort, and the port's stored style is
        /// not written here.
        /// </summary>
        private void DrawDefaultPort(ISchPainterContext context, DrawObjectInfo graphicalObject, ISchPort port)
        {
            TPortArrowStyle style = port.GetState_Style();

            if (context.Preferences.Get_ShowPortDirection())
            {
                TPortIO io = port.GetState_IOType();
                TPortConnectedEnd connected = port.GetState_ConnectedEnd();

                // First match wins: harness, then bidirectional, then input connected at both
                // ends, then the unconnected preference, then the IO, connection and side rules.
                // If nothing matches, for example another IO type, the stored style is kept.
                // Example: an unconnected output on the left half gives ePortLeft, and on the
                // right half gives ePortRight.
                if (!port.IsVertical())
                {
                    bool left = IsOnLeftOfDocument(context, port);
                    if (port.GetState_IsHarnessObject())
                    {
                        style = TPortArrowStyle.ePortLeftRight;
                    }
                    else if (io == TPortIO.ePortBidirectional)
                    {
                        style = TPortArrowStyle.ePortLeftRight;
                    }
                    else if ((io == TPortIO.ePortInput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Both))
                    {
                        style = TPortArrowStyle.ePortLeftRight;
                    }
                    else if (context.Preferences.Get_UnconnectedLeft2Right() &&
                             connected == TPortConnectedEnd.ePortConnectedEnd_None)
                    {
                        // The unconnected preference forces a right arrow for any IO type and
                        // takes precedence over the side-dependent unconnected rules below.
                        style = TPortArrowStyle.ePortRight;
                    }
                    else
                    {
                        if ((io == TPortIO.ePortOutput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Origin))
                        {
                            style = TPortArrowStyle.ePortRight;
                        }
                        else if ((io == TPortIO.ePortInput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Extremity))
                        {
                            style = TPortArrowStyle.ePortRight;
                        }
                        else if ((io == TPortIO.ePortOutput) &&
                                 (connected == TPortConnectedEnd.ePortConnectedEnd_None) &&
                                 !left)
                        {
                            style = TPortArrowStyle.ePortRight;
                        }
                        else if ((io == TPortIO.ePortInput) &&
                                 (connected == TPortConnectedEnd.ePortConnectedEnd_None) &&
                                 left)
                        {
                            style = TPortArrowStyle.ePortRight;
                        }
                        else if ((io == TPortIO.ePortInput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Origin))
                        {
                            style = TPortArrowStyle.ePortLeft;
                        }
                        else if ((io == TPortIO.ePortOutput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Extremity))
                        {
                            style = TPortArrowStyle.ePortLeft;
                        }
                        else if ((io == TPortIO.ePortInput) &&
                                 (connected == TPortConnectedEnd.ePortConnectedEnd_None) &&
                                 !left)
                        {
                            style = TPortArrowStyle.ePortLeft;
                        }
                        else if ((io == TPortIO.ePortOutput) &&
                                 (connected == TPortConnectedEnd.ePortConnectedEnd_None) &&
                                 left)
                        {
                            style = TPortArrowStyle.ePortLeft;
                        }
                        else if ((io == TPortIO.ePortOutput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Both))
                        {
                            // Output connected at both ends gets ePortNone, while input connected
                            // at both ends was already given a double arrow above.
                            style = TPortArrowStyle.ePortNone;
                        }
                    }
                }
                else
                {
                    // Vertical mirror of the horizontal rules, using IsOnTopOfDocument instead of
                    // the left test. Example: an unconnected output with top true gives ePortTop,
                    // and with top false gives ePortBottom.
                    bool top = IsOnTopOfDocument(context, port);
                    if (port.GetState_IsHarnessObject())
                    {
                        style = TPortArrowStyle.ePortTopBottom;
                    }
                    else if (io == TPortIO.ePortBidirectional)
                    {
                        style = TPortArrowStyle.ePortTopBottom;
                    }
                    else if ((io == TPortIO.ePortInput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Both))
                    {
                        style = TPortArrowStyle.ePortTopBottom;
                    }
                    else if (context.Preferences.Get_UnconnectedLeft2Right() &&
                             connected == TPortConnectedEnd.ePortConnectedEnd_None)
                    {
                        // For vertical ports the unconnected preference maps to ePortBottom.
                        style = TPortArrowStyle.ePortBottom;
                    }
                    else if ((io == TPortIO.ePortOutput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Origin))
                    {
                        style = TPortArrowStyle.ePortTop;
                    }
                    else if ((io == TPortIO.ePortInput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Extremity))
                    {
                        style = TPortArrowStyle.ePortTop;
                    }
                    else if ((io == TPortIO.ePortOutput) &&
                             (connected == TPortConnectedEnd.ePortConnectedEnd_None) &&
                             top)
                    {
                        style = TPortArrowStyle.ePortTop;
                    }
                    else if ((io == TPortIO.ePortInput) &&
                             (connected == TPortConnectedEnd.ePortConnectedEnd_None) &&
                             !top)
                    {
                        style = TPortArrowStyle.ePortTop;
                    }
                    else if ((io == TPortIO.ePortInput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Origin))
                    {
                        style = TPortArrowStyle.ePortBottom;
                    }
                    else if ((io == TPortIO.ePortOutput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Extremity))
                    {
                        style = TPortArrowStyle.ePortBottom;
                    }
                    else if ((io == TPortIO.ePortInput) &&
                             (connected == TPortConnectedEnd.ePortConnectedEnd_None) &&
                             top)
                    {
                        style = TPortArrowStyle.ePortBottom;
                    }
                    else if ((io == TPortIO.ePortOutput) &&
                             (connected == TPortConnectedEnd.ePortConnectedEnd_None) &&
                             !top)
                    {
                        style = TPortArrowStyle.ePortBottom;
                    }
                    else if ((io == TPortIO.ePortOutput) && (connected == TPortConnectedEnd.ePortConnectedEnd_Both))
                    {
                        // The vertical no-arrow case uses ePortNoneVertical, not ePortNone.
                        style = TPortArrowStyle.ePortNoneVertical;
                    }
                }
            }

            DrawPort(context, graphicalObject, port, style);
        }

        /// <summary>
        ///     Draw guide lines
        /// </summary>
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // Base guide lines are drawn first, then a rectangle around
            // NonAccessibleChildrenBounds.
            base.DrawGuideLines(graphicalObject, context);

            Rectangle bounds = graphicalObject.NonAccessibleChildrenBounds;
            PenInfo pen = this.GetGuideLinePenInfo(context, graphicalObject);
            this.DrawRectangle(context, pen, bounds);
        }

        /// <summary>
        ///     Generate the locations of graphic handles for port, and return the coordinate array.
        /// </summary>
        private Point[] PrepareGraphicalHandlesLocation(ISchPainterContext context, ISchPort port)
        {
            // May call the port's AdjustWidth as a side effect, so computing handles can change
            // the port. Index order is fixed: 0 origin, 1 far end, 2 and 3 side midpoints. HitTest
            // relies on that order.
            if (context.Preferences.Get_UseDratatiaPortWidth())
            {
                port.AdjustWidth();
            }

            TLocation origin = port.GetState_Location();
            int width = port.GetState_Width();
            int height = port.GetState_Height();
            Point[] points;
            // Example, horizontal with origin (0,0), width 8000000 and height 2000000: (0,0),
            // (8000000,0), (4000000,1000000), (4000000,-1000000). Vertical swaps the axes, with
            // the far end on Y and the sides offset on X.
            if (port.IsVertical())
            {
                points = new Point[]
                         {
                             new Point(origin.X, origin.Y),
                             new Point(origin.X, origin.Y + width),
                             new Point(origin.X + height / 2, origin.Y + width / 2),
                             new Point(origin.X - height / 2, origin.Y + width / 2)
                         };
            }
            else
            {
                points = new Point[]
                         {
                             new Point(origin.X, origin.Y),
                             new Point(origin.X + width, origin.Y),
                             new Point(origin.X + width / 2, origin.Y + height / 2),
                             new Point(origin.X + width / 2, origin.Y - height / 2)
                         };
            }
            return points;
        }
        /// <summary>
        ///     Draws only graphical handles, such as vertex.
        ///     Overrides PainterBase.DrawGraphicalHandles()
        ///     For port, draw the handle on the locations of the vertexes.
        /// </summary>
        public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // Base handles are always drawn; port vertex handles are added only for default-style
            // ports.
            base.DrawGraphicalHandles(graphicalObject, context);

            ISchPort port = graphicalObject.DrawObj as ISchPort;
            if (port == null || port.GetState_IsCustomStyle())
            {
                return;
            }

            Point[] points = PrepareGraphicalHandlesLocation(context, port);
            BrushInfo brush = this.GetGraphicalHandleBrush(context, graphicalObject);//Hadle Brush
            PenInfo pen = this.GetGraphicalHandlePen(context);//THandle pen

            foreach (Point point in points)
            {
                this.DrawGraphicalHandle(context, point, brush, pen);
            }
        }
        /// <summary>
        ///     Perform hit test algorithm for this object.
        /// </summary>
        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject,
                                               ISCHHitTester hitTester, int x, int y)
        {
            // Starts from the base result. Handle checks run only for selected default-style
            // ports, and the first handle the point lies on decides the result, which matters
            // where handles overlap on small ports. Vertical ports test indices 0 to 3 in order.
            // Horizontal ports test index 1 before 0 and map each index to a different result
            // code. Any change to the point order in PrepareGraphicalHandlesLocation has to be
            // matched here.
            THitTestResult result = base.HitTest(context, graphObject, hitTester, x, y);
            // Add port vertex hit test.
            ISchPort port = graphObject.DrawObj as ISchPort;
            if (port == null || port.GetState_IsCustomStyle())
            {
                return result;
            }

            Point[] points = PrepareGraphicalHandlesLocation(context, port);

            if (port.GetState_Selection())
            {
                if (port.IsVertical())
                {
                    if (context.Settings.IsPointOnHandle(points[0], x, y))
                    {
                        return THitTestResult.eHitTest_Resize_CornerBottomLeft;
                    }
                    if (context.Settings.IsPointOnHandle(points[1], x, y))
                    {
                        return THitTestResult.eHitTest_Resize_CornerBottomRight;
                    }
                    if (context.Settings.IsPointOnHandle(points[2], x, y))
                    {
                        return THitTestResult.eHitTest_Resize_SideBottom;
                    }
                    if (context.Settings.IsPointOnHandle(points[3], x, y))
                    {
                        return THitTestResult.eHitTest_Resize_SideTop;
                    }
                }
                else
                {
                    if (context.Settings.IsPointOnHandle(points[1], x, y))
                    {
                        return THitTestResult.eHitTest_Resize_SideTop;
                    }
                    if (context.Settings.IsPointOnHandle(points[0], x, y))
                    {
                        return THitTestResult.eHitTest_Resize_SideBottom;
                    }
                    if (context.Settings.IsPointOnHandle(points[2], x, y))
                    {
                        return THitTestResult.eHitTest_Resize_CornerBottomLeft;
                    }
                    if (context.Settings.IsPointOnHandle(points[3], x, y))
                    {
                        return THitTestResult.eHitTest_Resize_CornerBottomRight;
                    }
                }
            }

            // No handle hit, or an unselected port, returns the base hit test result unchanged.
            return result;
        }
    }
}
