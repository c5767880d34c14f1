/*
 * Draws one sheet entry of a sheet symbol as a filled and outlined polygon, with its label beside
 * it. DoDraw may replace the entry's stored arrow style with one derived from its IO type and
 * side, then DrawEntry picks one of four shape builders by the entry's arrow kind. Each builder
 * lays its outline out along +X from the origin. It shifts the outline back over the origin for
 * right and top sides, rotates it by 90 degrees for top and bottom sides and moves it to the entry
 * location. It then paints it in the entry's own colors, or through the harness style, which first
 * paints an offset, semi-transparent shadow. The class also overrides guideline color and drawing
 * and returns an in-place-edit hit for selected entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Numerics;
using Melnotro.GeometryMaker;
using Melnotro.Sch.TypeHelpers.Extensions;
using Rt_Schematic;
using SCHInterfaces;
using ColorManager = Melnotro.Sch.Painter.ColorManager;
using Rectangle = System.Drawing.Rectangle;
using Utils = Melnotro.Sch.Painter.Extensions.Utils;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class SheetEntryDrawGraphObject : ParametrizedGroupDrawGraphObject
    {
        /// <summary>
        /// Reduces any arrow style to one of the four values the shape builders test for:
        /// ePortNone, ePortLeft, ePortRight and ePortLeftRight. For example, ePortLeft on eTopSide
        /// becomes ePortRight, and ePortRightLeftDouble on any side becomes ePortLeftRight.
        /// </summary>
        private TPortArrowStyle ConvertStyleToLeftRight(TPortArrowStyle value, TLeftRightSide side)
        {
            TPortArrowStyle result = value;
            // Top and bottom shapes are built horizontally and then rotated by 90 degrees, so left
            // and right are swapped here before the rotation.
            if (side == TLeftRightSide.eTopSide || side == TLeftRightSide.eBottomSide)
            {
                switch (result)
                {
                    case TPortArrowStyle.ePortLeft:
                        result = TPortArrowStyle.ePortRight;
                        break;

                    case TPortArrowStyle.ePortRight:
                        result = TPortArrowStyle.ePortLeft;
                        break;
                }
            }

            // This switch runs on the possibly swapped value. The empty and double variants are
            // not touched by the swap above, so their mapping here is the same on every side.
            switch (result)
            {
                case TPortArrowStyle.ePortLeftEmpty:
                    result = TPortArrowStyle.ePortNone;
                    break;

                case TPortArrowStyle.ePortRightEmpty:
                    result = TPortArrowStyle.ePortRight;
                    break;

                case TPortArrowStyle.ePortLeftRightDouble:
                    result = TPortArrowStyle.ePortLeft;
                    break;

                case TPortArrowStyle.ePortRightLeftDouble:
                    result = TPortArrowStyle.ePortLeftRight;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Paints poly twice: first a shadow copy offset by (50000, -100000), then the polygon at
        /// its own place on top of it. Swapping the order would hide the shadow's edge behind
        /// nothing and let the shadow cover the shape. The list is moved in place and moved back
        /// afterwards, so the caller's points end where they started.
        /// </summary>
        private void DrawPolyWithHarnessStyle(ISchPainterContext context, DrawObjectInfo drawObject,
            ISchSheetEntry entry, List<Point> poly)
        {
            Color color;
            Color secondaryColor;
            // With harness coloring, the fill is the harness color lightened by 40 and the outline
            // is that fill darkened by 100. Both are then adjusted by GetDrawingColorForObject
            // against the owning sheet symbol's area color when there is one. Without it, the
            // entry's area and border colors are used unchanged.
            if (context.Preferences.Get_UseHarnessColor())
            {
                color = ColorManager.ApplyLight(
                    ColorManager.FromDelphiColor(entry.GetState_HarnessColor()), 40);
                secondaryColor = ColorManager.ApplyDark(color, 100);
                var headerTypeEntry = entry.GetState_OwnerSheetSymbol();
                if (headerTypeEntry != null)
                {
                    var symbolColor =
                        ColorManager.FromDelphiColor(headerTypeEntry.GetState_AreaColor());
                    color = GetDrawingColorForObject(drawObject, context, color, symbolColor);
                    secondaryColor = GetDrawingColorForObject(drawObject, context, secondaryColor, symbolColor);
                }
            }
            else
            {
                color = ColorManager.FromDelphiColor(entry.GetState_AreaColor());
                secondaryColor = ColorManager.FromDelphiColor(entry.GetState_Color());
            }

            // The shadow color mixes the fill with the shadow base at weight 60. Both shadow
            // colors are then lightened and given alpha 125, so the shadow stays semi-transparent.
            var bkColor = ColorManager.ModifyColor(60, color,
                GetDrawingColorForObject(drawObject, context, ColorManager.ShadowBase));
            var linesColor1 = Color.FromArgb(125, ColorManager.ApplyLight(bkColor, 80));
            var linesColor2 = Color.FromArgb(125, ColorManager.ApplyLight(bkColor, 100));

            var penInfo1 = GetPenInfo(context, linesColor1, 0, DashStyleInfo.Solid, 1);
            var brushInfo1 = GetBrushInfo(context, linesColor2);

            // ToArray snapshots the shifted points before the list is moved again, so the shadow
            // is drawn at the offset position.
            Utils.PointListMoveBy(poly, 50000, -100000);
            var polyPointsCopy = poly.ToArray();
            FillPolygon(context, brushInfo1, polyPointsCopy);
            DrawPolygon(context, penInfo1, polyPointsCopy);

            var penInfo2 = GetPenInfo(context, secondaryColor, 0, DashStyleInfo.Solid, 1);
            var brushInfo2 = GetBrushInfo(context, color);

            // This exact opposite of the earlier shift restores the original coordinates for the
            // main polygon.
            Utils.PointListMoveBy(poly, -50000, 100000);
            var polyPointsCopy2 = poly.ToArray();
            FillPolygon(context, brushInfo2, polyPointsCopy2);
            DrawPolygon(context, penInfo2, polyPointsCopy2);
        }

        /// <summary>
        /// Builds the triangle shape from two halves. Each half of width symbolWidth / 2 and
        /// half-height 400000 is either a triangle or a flat edge. dx tracks the total X extent so
        /// right and top entries can be moved back over the origin.
        /// </summary>
        private void DrawEntryTriangle(ISchPainterContext context, DrawObjectInfo drawObject, ISchSheetEntry entry,
            TPortArrowStyle style, TLeftRightSide side)
        {
            // Half-height of the shape, in the same units as the entry location and symbol width.
            var height = 400000;
            var width = entry.GetState_SymbolWidth() / 2;
            var arrowKind = ConvertStyleToLeftRight(style, side);
            var loc = entry.GetState_Location();
            int dx;

            var pointList = new List<Point>();

            // For a right-pointing end, a closed triangle spans X 0..width with its tip at (width,
            // 0). Otherwise a flat edge is placed at X 0.
            if (arrowKind == TPortArrowStyle.ePortLeftRight || arrowKind == TPortArrowStyle.ePortRight)
            {
                pointList.Add(new Point { X = 0, Y = -height });
                pointList.Add(new Point { X = 0, Y = height });
                pointList.Add(new Point { X = width, Y = 0 });
                pointList.Add(new Point { X = 0, Y = -height });
                dx = width;
            }
            else
            {
                pointList.Add(new Point { X = 0, Y = height });
                pointList.Add(new Point { X = 0, Y = -height });
                dx = 0;
            }

            // For a left-pointing end, the right part is pushed over by width and a triangle with
            // its tip at (0, 0) is added. For example, symbolWidth 1000000 gives width 500000, and
            // ePortLeftRight spans X 0..1000000 with dx 1000000.
            if (arrowKind == TPortArrowStyle.ePortLeftRight || arrowKind == TPortArrowStyle.ePortLeft)
            {
                Utils.PointListMoveBy(pointList, width, 0);
                pointList.Add(new Point { X = width, Y = -height });
                pointList.Add(new Point { X = 0, Y = 0 });
                pointList.Add(new Point { X = width, Y = height });
                dx = dx + width;
            }
            else
            {
                // With no arrow (ePortNone), the first edge is pushed to X = 2 * width, so the two
                // flat edges form a rectangle of the full symbol width. For ePortRight the
                // triangle stays at 0..width and dx stays width.
                if (arrowKind != TPortArrowStyle.ePortLeftRight && arrowKind != TPortArrowStyle.ePortRight)
                {
                    Utils.PointListMoveBy(pointList, width * 2, 0);
                    dx = dx + width * 2;
                }

                pointList.Add(new Point { X = 0, Y = -height });
                pointList.Add(new Point { X = 0, Y = height });
            }

            // Right and top entries extend toward -X from the location, so the shape is moved left
            // by its own extent.
            if (side == TLeftRightSide.eRightSide || side == TLeftRightSide.eTopSide)
            {
                Utils.PointListMoveBy(pointList, -dx, 0);
            }

            // Top and bottom entries use the same horizontal shape, turned by 90 degrees around
            // the origin before the move to the entry location.
            if (side == TLeftRightSide.eBottomSide || side == TLeftRightSide.eTopSide)
            {
                Utils.PointListRotate(pointList, 0, 0, TRotationBy90.eRotate90);
            }

            Utils.PointListMoveBy(pointList, loc.X, loc.Y);
            // Harness entries get the shadowed harness coloring. Other entries are filled with
            // their area color and outlined with their border color.
            if (entry.GetState_IsHarnessObject())
            {
                DrawPolyWithHarnessStyle(context, drawObject, entry, pointList);
            }
            else
            {
                var pointArray = pointList.ToArray();
                FillPolygon(context, GetBrushInfo(context, entry.GetState_AreaColor()), pointArray);
                DrawPolygon(context,
                    GetPenInfo(context, entry.GetState_Color(), 0, DashStyleInfo.Solid), pointArray);
            }
        }
        
        /// <summary>
        /// Returns the outline of a chevron stroke of the given thickness, with its tip at (width,
        /// 0) and its open ends near Y = ±height / 2. Each open end is closed by a semicircular cap
        /// of radius thickness / 2. The upper half is 183 points: a start point, 181 arc points and
        /// the tip. It is then mirrored about the X axis in reverse order, so the list grows to 366
        /// points and the outline runs on without crossing itself.
        /// </summary>
        private List<Point> CreateArrow(int height, int width, int thickness)
        {
            var polyY = new List<Point>();

            var dy = height / 2;
            var p = thickness / 2;
            // angle is the slope of the chevron's edge. For example, height 800000 and width
            // 400000 give dy 400000 and an angle of 45 degrees, so x1, the horizontal width of the
            // stroke, is 200000 / sin 45° ≈ 282842.
            var angle = Math.Atan2(dy, width);
            var x1 = (int)(thickness / Math.Sin(angle));

            polyY.Add(new Point { X = width - x1 - (int)(p / Math.Tan(angle)), Y = p });
            var dy2 = dy - p;
            var dx2 = width - x1 / 2 - (int)(dy2 / Math.Tan(angle));

            // Steps from 180 down to 0, sweeping half a circle of radius p around (dx2, dy2). The
            // sweep starts perpendicular to the edge at 90 degrees minus angle, so the cap meets
            // both sides of the stroke.
            for (var i = 180; i >= 0; i--)
            {
                var ii = 1.0 * i / 180 * Math.PI + Math.PI / 2 - angle;
                polyY.Add(new Point { X = dx2 + (int)(p * Math.Cos(ii)), Y = dy2 + (int)(p * Math.Sin(ii)) });
            }

            polyY.Add(new Point { X = width, Y = 0 });

            // count is read once so the loop mirrors only the upper half, not the points it adds
            // itself.
            var count = polyY.Count;
            for (var i = 0; i < count; i++)
            {
                var pt = polyY[count - i - 1];
                polyY.Add(new Point { X = pt.X, Y = -pt.Y });
            }

            return polyY;
        }

        /// <summary>
        /// Splits the symbol width into thirds. A right-pointing end places a chevron over the last
        /// third, and a left-pointing end places a mirrored chevron over the first third. An end
        /// without an arrow becomes a short flat edge of half-height 100000. Right and top entries
        /// are moved back by the full symbol width, not by a tracked extent.
        /// </summary>
        private void DrawEntryArrow(ISchPainterContext context, DrawObjectInfo drawObject, ISchSheetEntry entry,
            TPortArrowStyle style, TLeftRightSide side)
        {
            var width = entry.GetState_SymbolWidth() / 3;
            var height = 100000;
            var arrowKind = ConvertStyleToLeftRight(style, side);
            var loc = entry.GetState_Location();

            var pointList = new List<Point>();

            List<Point> pointsList;
            // The chevron is 800000 high with a stroke of 200000, and is moved by 2 * width so its
            // tip lands at X = 3 * width.
            if (arrowKind == TPortArrowStyle.ePortLeftRight || arrowKind == TPortArrowStyle.ePortRight)
            {
                pointsList = CreateArrow(800000, width, 200000);
                
                Utils.PointListMoveBy(pointsList, width * 2, 0);
                pointList.AddRange(pointsList);
            }
            else
            {
                pointList.Add(new Point { X = width * 3, Y = height });
                pointList.Add(new Point { X = width * 3, Y = -height });
            }

            // The mirrored chevron is shifted by width and appended from its last point to its
            // first, so it continues the outline from where the right end stopped.
            if (arrowKind == TPortArrowStyle.ePortLeftRight || arrowKind == TPortArrowStyle.ePortLeft)
            {
                var polyY1 = CreateArrow(800000, width, 200000);
                
                Utils.PointListMirrorVert(polyY1, 0);
                Utils.PointListMoveBy(polyY1, width, 0);
                for (var j = polyY1.Count - 1; j >= 0; j--)
                {
                    pointList.Add(polyY1[j]);
                }
            }
            else
            {
                pointList.Add(new Point { X = 0, Y = -height });
                pointList.Add(new Point { X = 0, Y = height });
            }

            // Moving by the full symbol width makes the shape span -symbolWidth..0 for right and
            // top entries.
            if (side == TLeftRightSide.eRightSide || side == TLeftRightSide.eTopSide)
            {
                Utils.PointListMoveBy(pointList, -entry.GetState_SymbolWidth(), 0);
            }

            if (side == TLeftRightSide.eBottomSide || side == TLeftRightSide.eTopSide)
            {
                Utils.PointListRotate(pointList, 0, 0, TRotationBy90.eRotate90);
            }

            Utils.PointListMoveBy(pointList, loc.X, loc.Y);
            if (entry.GetState_IsHarnessObject())
            {
                DrawPolyWithHarnessStyle(context, drawObject, entry, pointList);
            }
            else
            {
                var pointArray = pointList.ToArray();

                FillPolygon(context, GetBrushInfo(context, entry.GetState_AreaColor()), pointArray);
                DrawPolygon(context,
                    GetPenInfo(context, entry.GetState_Color(), 0, DashStyleInfo.Solid), pointArray);
            }
        }

        /// <summary>
        /// Spans X 0..symbolWidth. Each end is either a point of depth 400000 and half-height
        /// 400000, or a V-shaped notch of the same size cut into the end.
        /// </summary>
        private void DrawEntryArrowTail(ISchPainterContext context, DrawObjectInfo drawObject, ISchSheetEntry entry,
            TPortArrowStyle style, TLeftRightSide side)
        {
            var height = 400000;
            var width = 400000;
            var arrowKind = ConvertStyleToLeftRight(style, side);
            var loc = entry.GetState_Location();
            var symbolWidth = entry.GetState_SymbolWidth();

            var pointList = new List<Point>();

            // A right-pointing end puts its tip at (symbolWidth, 0). Otherwise the notch's inner
            // point sits 400000 inside the end at (symbolWidth - width, 0).
            if (arrowKind == TPortArrowStyle.ePortLeftRight || arrowKind == TPortArrowStyle.ePortRight)
            {
                pointList.Add(new Point { X = symbolWidth - width, Y = height });
                pointList.Add(new Point { X = symbolWidth, Y = 0 });
                pointList.Add(new Point { X = symbolWidth - width, Y = -height });
            }
            else
            {
                pointList.Add(new Point { X = symbolWidth, Y = height });
                pointList.Add(new Point { X = symbolWidth - width, Y = 0 });
                pointList.Add(new Point { X = symbolWidth, Y = -height });
            }

            // A left-pointing end puts its tip at (0, 0). Otherwise the notch's inner point is at
            // (width, 0). The order of the three points keeps the outline running in one
            // direction.
            if (arrowKind == TPortArrowStyle.ePortLeftRight || arrowKind == TPortArrowStyle.ePortLeft)
            {
                pointList.Add(new Point { X = width, Y = -height });
                pointList.Add(new Point { X = 0, Y = 0 });
                pointList.Add(new Point { X = width, Y = height });
            }
            else
            {
                pointList.Add(new Point { X = 0, Y = -height });
                pointList.Add(new Point { X = width, Y = 0 });
                pointList.Add(new Point { X = 0, Y = height });
            }

            if (side == TLeftRightSide.eRightSide || side == TLeftRightSide.eTopSide)
            {
                Utils.PointListMoveBy(pointList, -symbolWidth, 0);
            }

            if (side == TLeftRightSide.eBottomSide || side == TLeftRightSide.eTopSide)
            {
                Utils.PointListRotate(pointList, 0, 0, TRotationBy90.eRotate90);
            }

            Utils.PointListMoveBy(pointList, loc.X, loc.Y);
            if (entry.GetState_IsHarnessObject())
            {
                DrawPolyWithHarnessStyle(context, drawObject, entry, pointList);
            }
            else
            {
                var pointArray = pointList.ToArray();

                FillPolygon(context, GetBrushInfo(context, entry.GetState_AreaColor()), pointArray);
                DrawPolygon(context,
                    GetPenInfo(context, entry.GetState_Color(), 0, DashStyleInfo.Solid), pointArray);
            }
        }

        /// <summary>
        /// Like DrawEntryArrowTail, but an end without an arrow is a flat edge instead of a notch.
        /// ePortNone therefore gives a plain rectangle 800000 high across the symbol width.
        /// </summary>
        private void DrawEntryRectAndTri(ISchPainterContext context, DrawObjectInfo drawObject, ISchSheetEntry entry,
            TPortArrowStyle style, TLeftRightSide side)
        {
            var height = 400000;
            var width = 400000;
            var arrowKind = ConvertStyleToLeftRight(style, side);
            var loc = entry.GetState_Location();
            var symbolWidth = entry.GetState_SymbolWidth();

            var pointList = new List<Point>();

            // The right end gets a triangular point when the style points right or both ways.
            if (arrowKind == TPortArrowStyle.ePortLeftRight || arrowKind == TPortArrowStyle.ePortRight)
            {
                pointList.Add(new Point { X = symbolWidth - width, Y = height });
                pointList.Add(new Point { X = symbolWidth, Y = 0 });
                pointList.Add(new Point { X = symbolWidth - width, Y = -height });
            }
            else
            {
                pointList.Add(new Point { X = symbolWidth, Y = height });
                pointList.Add(new Point { X = symbolWidth, Y = -height });
            }

            if (arrowKind == TPortArrowStyle.ePortLeftRight || arrowKind == TPortArrowStyle.ePortLeft)
            {
                pointList.Add(new Point { X = width, Y = -height });
                pointList.Add(new Point { X = 0, Y = 0 });
                pointList.Add(new Point { X = width, Y = height });
            }
            else
            {
                pointList.Add(new Point { X = 0, Y = -height });
                pointList.Add(new Point { X = 0, Y = height });
            }

            if (side == TLeftRightSide.eRightSide || side == TLeftRightSide.eTopSide)
            {
                Utils.PointListMoveBy(pointList, -symbolWidth, 0);
            }

            if (side == TLeftRightSide.eBottomSide || side == TLeftRightSide.eTopSide)
            {
                Utils.PointListRotate(pointList, 0, 0, TRotationBy90.eRotate90);
            }

            Utils.PointListMoveBy(pointList, loc.X, loc.Y);
            if (entry.GetState_IsHarnessObject())
            {
                DrawPolyWithHarnessStyle(context, drawObject, entry, pointList);
            }
            else
            {
                var pointArray = pointList.ToArray();

                FillPolygon(context, GetBrushInfo(context, entry.GetState_AreaColor()), pointArray);
                DrawPolygon(context,
                    GetPenInfo(context, entry.GetState_Color(), 0, DashStyleInfo.Solid), pointArray);
            }
        }

        /// <summary>
        /// Draws the shape, then the label, unless the context is in optimized mode. The label sits
        /// 500000 beyond the entry's symbol width, on the side away from the sheet symbol edge.
        /// </summary>
        private void DrawEntry(ISchPainterContext context, DrawObjectInfo drawObject, ISchSheetEntry entry,
            TPortArrowStyle style, TLeftRightSide side)
        {
            var drawKind = entry.GetState_ArrowKind();
            var arrowKind = style;

            // Harness entries ignore the given style and are drawn pointing both ways.
            if (entry.GetState_IsHarnessObject())
                arrowKind = TPortArrowStyle.ePortLeftRight;

            // Any arrow kind other than triangle, arrow and arrow tail falls through to the
            // rectangle-and-triangle shape.
            switch (drawKind)
            {
                case TArrowKind.eArrowKind_Triangle:
                    DrawEntryTriangle(context, drawObject, entry, arrowKind, side);
                    break;

                case TArrowKind.eArrowKind_Arrow:
                    DrawEntryArrow(context, drawObject, entry, arrowKind, side);
                    break;

                case TArrowKind.eArrowKind_ArrowTail:
                    DrawEntryArrowTail(context, drawObject, entry, arrowKind, side);
                    break;

                default:
                    DrawEntryRectAndTri(context, drawObject, entry, arrowKind, side);
                    break;
            }

            // In optimized mode only the shape is drawn, with no label.
            if (context.Settings.Optimized)
            {
                return;
            }

            // Vertical entries draw their label rotated by 90 degrees, centred on the entry's X by
            // half the measured text height.
            if (entry.IsVertical())
            {
                var loc = entry.GetState_Location();
                var symWidth = entry.GetState_SymbolWidth();

                var fontID = entry.GetState_TextFontID();
                var fontInfo = GetFontInfo(context, fontID);
                var displayString = entry.GetState_DisplayString();

                var textSize = MeasureString(context, displayString, fontInfo, false);

                var htxt = textSize.Height / 2;
                int y;
                TextAlignment ta;
                if (side == TLeftRightSide.eBottomSide)
                {
                    // For example, loc.Y 2000000 and symbol width 1000000 put a bottom-side label
                    // at Y 3500000, and any other vertical side at Y 500000 with right alignment.
                    y = loc.Y + (symWidth + 500000);
                    ta = TextAlignment.NoUpdateCp;
                }
                else
                {
                    y = loc.Y - (symWidth + 500000);
                    ta = TextAlignment.Right;
                }

                var x = loc.X + htxt;
                var drawingColor = GetDrawingColorForObject(drawObject, context,
                    ColorManager.FromDelphiColor(entry.GetState_TextColor()),
                    ColorManager.FromDelphiColor(entry.GetState_AreaColor()));
                DrawTextWithOverline(context, x, y, displayString, fontInfo, drawingColor,
                    ta.Or(TextAlignment.Bottom),
                    TRotationBy90.eRotate90);
            }
            else
            {
                // Horizontal entries draw the label unrotated, shifted up by half the text height.
                var loc = entry.GetState_Location();
                var symWidth = entry.GetState_SymbolWidth();

                var fontID = entry.GetState_TextFontID();
                var fontInfo = GetFontInfo(context, fontID);
                // A font that the font manager does not report as vertical is given a rotated copy
                // using the eRotate0 angle before measuring.
                if (!context.FontManager.IsFontVertical(fontID))
                {
                    fontInfo =
                        fontInfo.GetRotated(
                            SchematicConstants.RotateBy90Angle[TRotationBy90.eRotate0]);
                }

                var displayString = entry.GetState_DisplayString();

                var textSize = MeasureString(context, displayString, fontInfo, false);

                var htxt = textSize.Height / 2;
                int x;
                TextAlignment ta;
                // A right-side label goes left of the entry with right alignment. For example,
                // loc.X 1000000 and symbol width 1000000 give X -500000. Other sides place the
                // label at X 2500000.
                if (side == TLeftRightSide.eRightSide)
                {
                    x = loc.X - (symWidth + 500000);
                    ta = TextAlignment.Right;
                }
                else
                {
                    x = loc.X + (symWidth + 500000);
                    ta = TextAlignment.NoUpdateCp;
                }

                var y = loc.Y - htxt;
                var drawingColor = GetDrawingColorForObject(drawObject, context,
                    ColorManager.FromDelphiColor(entry.GetState_TextColor()),
                    ColorManager.FromDelphiColor(entry.GetState_AreaColor()));
                DrawTextWithOverline(context, x, y, displayString, fontInfo, drawingColor,
                    ta.Or(TextAlignment.Bottom),
                    TRotationBy90.eRotate0);
            }
        }

        /// <summary>
        /// Ignores draw objects that are not sheet entries.
        /// </summary>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ISchSheetEntry entry))
            {
                return;
            }

            var style = entry.GetState_Style();
            var ioType = entry.GetState_IOType();
            var side = entry.GetState_Side();
            // When entry direction display is on, the IO type and side replace the stored style.
            // Bidirectional always gives ePortLeftRight. Input and output pick a single direction
            // by side. Combinations not listed here keep the stored style.
            if (context.Preferences.Get_ShowSheetEntryDirection())
            {
                if (!entry.IsVertical())
                {
                    if (ioType == TPortIO.ePortBidirectional)
                    {
                        style = TPortArrowStyle.ePortLeftRight;
                    }
                    else if (ioType == TPortIO.ePortOutput && side == TLeftRightSide.eRightSide)
                    {
                        style = TPortArrowStyle.ePortRight;
                    }
                    else if (ioType == TPortIO.ePortInput && side == TLeftRightSide.eLeftSide)
                    {
                        style = TPortArrowStyle.ePortRight;
                    }
                    else if (ioType == TPortIO.ePortInput && side == TLeftRightSide.eRightSide)
                    {
                        style = TPortArrowStyle.ePortLeft;
                    }
                    else if (ioType == TPortIO.ePortOutput && side == TLeftRightSide.eLeftSide)
                    {
                        style = TPortArrowStyle.ePortLeft;
                    }
                }
                else
                {
                    // Vertical sides use the opposite values from the horizontal ones.
                    // ConvertStyleToLeftRight then swaps left and right again for top and bottom
                    // before the shape is rotated.
                    if (ioType == TPortIO.ePortBidirectional)
                    {
                        style = TPortArrowStyle.ePortLeftRight;
                    }
                    else if (ioType == TPortIO.ePortOutput && side == TLeftRightSide.eTopSide)
                    {
                        style = TPortArrowStyle.ePortLeft;
                    }
                    else if (ioType == TPortIO.ePortInput && side == TLeftRightSide.eBottomSide)
                    {
                        style = TPortArrowStyle.ePortLeft;
                    }
                    else if (ioType == TPortIO.ePortInput && side == TLeftRightSide.eTopSide)
                    {
                        style = TPortArrowStyle.ePortRight;
                    }
                    else if (ioType == TPortIO.ePortOutput && side == TLeftRightSide.eBottomSide)
                    {
                        style = TPortArrowStyle.ePortRight;
                    }
                }
            }

            DrawEntry(context, graphicalObject, entry, style, side);
        }

        /// <summary>
        /// Guidelines for an entry inside a container use the container's area color darkened by
        /// 60. Entries with no container and non-entry objects use the base color.
        /// </summary>
        protected override Color GetGuidlineColor(ISchPainterContext context, DrawObjectInfo obj)
        {
            if (!(obj.DrawObj is IBasicEntry entry))
            {
                return base.GetGuidlineColor(context, obj);
            }

            var container = entry.GetState_OwnerEntryContainer();
            if (container != null)
            {
                return ColorManager.ApplyDark(
                    ColorManager.FromDelphiColor(container.GetState_AreaColor()), 60);
            }

            return base.GetGuidlineColor(context, obj);
        }

        /// <summary>
        /// After the base guidelines, adds a rectangle around the object's non-accessible children
        /// bounds with the guideline pen.
        /// </summary>
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            base.DrawGuideLines(graphicalObject, context);
            var rectangle = graphicalObject.NonAccessibleChildrenBounds;
            var penInfo = GetGuideLinePenInfo(context, graphicalObject);
            DrawRectangle(context, penInfo, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
        }

        /// <summary>
        /// Returns the hit tester's result, except that a hit on a selected entry becomes an
        /// in-place-edit hit when in-place editing is enabled.
        /// </summary>
        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x,
            int y)
        {
            if (!(graphObject.DrawObj is IBasicEntry entry))
            {
                return THitTestResult.eHitTest_Fail;
            }

            var hit = hitTester.GetState_HitTestResult(graphObject.DrawObj, x, y);
            if (hit == THitTestResult.eHitTest_Fail)
                return hit;

            // A failed hit has already returned, so this upgrade applies only to points that
            // actually hit the entry.
            if (entry.GetState_Selection() && context.Preferences.Get_RunInPlaceEditing())
            {
                bool mustHoldShift = context.Preferences.Get_MustHoldShiftToSelect();
                var holdShiftObjectSet = context.Preferences.Get_HoldShiftToSelectObjectSet();
                TObjectId objectId = entry.GetState_ObjectId();
                // Shift is required only when the preference demands it and this object's id is in
                // the hold-shift set. Otherwise the in-place-edit result is returned without
                // checking the key.
                bool needsShift = mustHoldShift && holdShiftObjectSet.ContainsValue(objectId);
                if (!needsShift || ShiftPressed())
                {
                    return THitTestResult.eHitTest_InPlaceEdit;
                }
            }

            return hit;
        }
    }
}
