/*
 * Writes one '!'-separated row per placed component of every footprint. A row holds symbol type,
 * name, reference designator, mirror, rotation, location, a computed centre, library path and id.
 * The footprint chain and each footprint's placed-component chain are walked through Next.
 * CalcSymCenter takes its extents from the first source that yields any: boundary boxes, then pin
 * locations, then shapes with texts and drawings, then the footprint box rotated into place. All
 * bounding helpers share four ref accumulators that start at inverted int extremes and only widen.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using System;
using System.IO;

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    public class SymbolInstancesExporter : BaseExporter
    {
        public SymbolInstancesExporter(Board board, string boardFileName = null)
            : base(board, ResourceAllegro.FileTitle_AllegroSymbolInstancesView, boardFileName)
        {
        }

        /// <summary>
        /// Eleven column names. WritePlacedComponent writes exactly eleven fields in this order, so
        /// adding a column means changing both.
        /// </summary>
        protected override string[] ExporterParameters => new[]
        {
            "SYM_TYPE", "SYM_NAME", "REFDES", "SYM_MIRROR", "SYM_ROTATE", "SYM_X", "SYM_Y", "SYM_CENTER_X", "SYM_CENTER_Y", "SYM_LIBRARY_PATH", "OBJECT_ID"
        };

        /// <summary>
        /// A null Footprints head produces no rows.
        /// </summary>
        public override void RunSpecific(StreamWriter writer)
        {
            WriteFootprints(writer, Board.Footprints);
        }

        private void WriteFootprints(StreamWriter writer, Footprint footprints)
        {
            for (var footprint = footprints; footprint != null; footprint = footprint.Next)
            {
                WriteFootprint(writer, footprint);
            }
        }

        private void WriteFootprint(StreamWriter writer, Footprint footprint)
        {
            for (var placedComponent = footprint.PlacedComponent; placedComponent != null; placedComponent = placedComponent.Next)
            {
                WritePlacedComponent(writer, footprint, placedComponent);
            }
        }

        private void WritePlacedComponent(StreamWriter writer, Footprint footprint, PlacedComponent placedComponent)
        {
            // Each row starts with S!, and every field, the last included, is followed by '!'. A
            // null reference designator leaves its field empty.
            writer.Write("S!");
            writer.Write(GetFootprintTypeName(footprint.Type));
            writer.Write('!');
            writer.Write(footprint.Name);
            writer.Write('!');
            writer.Write(placedComponent.RefDes?.Name);
            writer.Write('!');
            writer.Write(placedComponent.Mirrored ? "YES" : "NO");
            writer.Write('!');
            writer.Write(FormatAngle(placedComponent.Angle));
            writer.Write('!');
            writer.Write(FormatCoord(placedComponent.Location.X));
            writer.Write('!');
            writer.Write(FormatCoord(placedComponent.Location.Y));
            writer.Write('!');
            var symCenter = CalcSymCenter(placedComponent);
            writer.Write(FormatCoord(symCenter.X));
            writer.Write('!');
            writer.Write(FormatCoord(symCenter.Y));
            writer.Write('!');
            writer.Write(footprint.LibraryPath);
            writer.Write('!');
            // The OBJECT_ID column takes the footprint's id, not the placed component's.
            writer.Write(footprint.ObjectId);
            writer.Write('!');
            writer.WriteLine();
        }

        /// <summary>
        /// Returns the midpoint of the first extent source that succeeds. Sums are formed in long
        /// so left + right cannot overflow int. Math.Round's default rounds halves to even, so 2.5
        /// becomes 2 and 3.5 becomes 4.
        /// </summary>
        private Point CalcSymCenter(PlacedComponent placedComponent)
        {
            // Sentinels: any min/max update moves them, so an unchanged set means nothing was
            // found.
            var left = int.MaxValue;
            var right = int.MinValue;
            var bottom = int.MaxValue;
            var top = int.MinValue;
            // Four passes over the same ShapeObject chain, each gathering only the boxes whose
            // TagData equals one placement or DFA boundary tag. The cast throws if ShapeObject is
            // not a GraphObjectBox.
            CalcSymShapeCenterBoxBound((GraphObjectBox)placedComponent.ShapeObject, placedComponent.Angle, ref left, ref right, ref bottom, ref top, ClassIds.PackageGeometry.PlaceBoundTopTagData);
            CalcSymShapeCenterBoxBound((GraphObjectBox)placedComponent.ShapeObject, placedComponent.Angle, ref left, ref right, ref bottom, ref top, ClassIds.PackageGeometry.PlaceBoundBottomTagData);
            CalcSymShapeCenterBoxBound((GraphObjectBox)placedComponent.ShapeObject, placedComponent.Angle, ref left, ref right, ref bottom, ref top, ClassIds.PackageGeometry.DFABoundTopTagData);
            CalcSymShapeCenterBoxBound((GraphObjectBox)placedComponent.ShapeObject, placedComponent.Angle, ref left, ref right, ref bottom, ref top, ClassIds.PackageGeometry.DFABoundBottomTagData);
            // If any boundary box was found, its box is the result and pins, shapes and texts are
            // ignored.
            if (left != int.MaxValue || right != int.MinValue || bottom != int.MaxValue || top != int.MinValue)
            {
                return new Point(
                    (int)Math.Round(((long)left + right) / (double)2),
                    (int)Math.Round(((long)bottom + top) / (double)2));
            }
            else if (placedComponent.NetPin != null)
            {
                // Pin locations alone give the box here; pins at x = 0 and x = 100 give centre x
                // 50.
                CalcSymCenterOfNetPins(placedComponent.NetPin, ref left, ref right, ref bottom, ref top);
                return new Point(
                    (int)Math.Round(((long)left + right) / (double)2),
                    (int)Math.Round(((long)bottom + top) / (double)2));
            }
            else if (placedComponent.ShapeObject is Shape shape)
            {
                // Footprint texts are rotated about (0, 0) with the placement angle and mirror
                // flag, then shifted by the component location.
                if (placedComponent.Footprint?.Texts != null)
                {
                    CalcSymCenterTexts(placedComponent.Footprint.Texts, 0, 0, placedComponent.Angle, placedComponent.Mirrored, ref left, ref right, ref bottom, ref top);
                    left += placedComponent.Location.X;
                    right += placedComponent.Location.X;
                    bottom += placedComponent.Location.Y;
                    top += placedComponent.Location.Y;
                }
                else if (placedComponent.Footprint?.Type == FootprintType.Drafting)
                {
                    // Drafting symbols without texts seed the box with the location point, which
                    // pulls the centre toward it. Other footprints start from the sentinels.
                    left = placedComponent.Location.X;
                    right = placedComponent.Location.X;
                    bottom = placedComponent.Location.Y;
                    top = placedComponent.Location.Y;
                }

                // The whole shape chain (unfiltered and unrotated) widens the box, then the draw
                // objects, then the component's own texts at their stored positions and angles.
                CalcSymCenterShapes(shape, ref left, ref right, ref bottom, ref top);
                CalcSymCenterDrawObjects(placedComponent, ref left, ref right, ref bottom, ref top);
                CalcSymCenterTexts(placedComponent.TextObject, null, null, null, null, ref left, ref right, ref bottom, ref top);
                return new Point(
                    (int)Math.Round(((long)left + right) / (double)2),
                    (int)Math.Round(((long)bottom + top) / (double)2));
            }
            else
            {
                // No shape object: the footprint's stored corners are used, or (0, 0) when no
                // footprint is linked.
                var lowerPoint = placedComponent.Footprint?.LowerPoint ?? Point.Zero;
                var upperPoint = placedComponent.Footprint?.UpperPoint ?? Point.Zero;
                left = placedComponent.Location.X + lowerPoint.X;
                right = placedComponent.Location.X + upperPoint.X;
                bottom = placedComponent.Location.Y + lowerPoint.Y;
                top = placedComponent.Location.Y + upperPoint.Y;
                // Passes both footprint corners, the angle, the mirror flag and the location to
                // RotateComponent, which assigns all four bounds from the transformed corners.
                RotateComponent(placedComponent.Location, placedComponent.Angle, lowerPoint, upperPoint, placedComponent.Mirrored, ref left, ref right, ref bottom, ref top);
                CalcSymCenterDrawObjects(placedComponent, ref left, ref right, ref bottom, ref top);
                CalcSymCenterTexts(placedComponent.TextObject, null, null, null, null, ref left, ref right, ref bottom, ref top);
                return new Point(
                    (int)Math.Round(((long)left + right) / (double)2),
                    (int)Math.Round(((long)bottom + top) / (double)2));
            }
        }

        /// <summary>
        /// Widens the accumulators by each pin location from CalcPinLocation, walking the NetPin
        /// chain through Next. Pins add points only, not pad sizes.
        /// </summary>
        private void CalcSymCenterOfNetPins(NetPin netPins, ref int lx, ref int ux, ref int ly, ref int uy)
        {
            for (; netPins != null; netPins = netPins.Next)
            {
                var point = CalcPinLocation(netPins);
                lx = Math.Min(lx, Math.Min(point.X, point.X));
                ux = Math.Max(ux, Math.Max(point.X, point.X));
                ly = Math.Min(ly, Math.Min(point.Y, point.Y));
                uy = Math.Max(uy, Math.Max(point.Y, point.Y));
            }
        }

        /// <summary>
        /// Maps the lower and upper corners through RotateAndOffsetPoint with the angle, mirror
        /// flag and origin, then assigns the bounds from their min and max. The int casts truncate
        /// toward zero, so 12.9 becomes 12 and -12.9 becomes -12.
        /// </summary>
        void RotateComponent(Point zero, int angle, Point lowerPoint, Point upperPoint, bool mirrored, ref int lx, ref int ux, ref int ly, ref int uy)
        {
            double x1 = lowerPoint.X;
            double y1 = lowerPoint.Y;
            RotateAndOffsetPoint(ref x1, ref y1, angle, 0, mirrored, zero.X, zero.Y);
            double x2 = upperPoint.X;
            double y2 = upperPoint.Y;
            RotateAndOffsetPoint(ref x2, ref y2, angle, 0, mirrored, zero.X, zero.Y);
            lx = (int)Math.Min(x1, x2);
            ly = (int)Math.Min(y1, y2);
            ux = (int)Math.Max(x1, x2);
            uy = (int)Math.Max(y1, y2);
        }

        /// <summary>
        /// Feeds each draw object's graph-object chain into the box, walking the DrawObject list
        /// through Next.
        /// </summary>
        private void CalcSymCenterDrawObjects(PlacedComponent placedComponent, ref int lx, ref int ux, ref int ly, ref int uy)
        {
            for (var drawObject = placedComponent.DrawObject; drawObject != null; drawObject = drawObject.Next)
            {
                CalcSymCenterGraphObject(drawObject.GraphObject, ref lx, ref ux, ref ly, ref uy);
            }
        }

        /// <summary>
        /// Adds the corners of each box-shaped graph object, taking min and max of both so reversed
        /// corners still count. Any other graph object type throws NotImplementedException.
        /// </summary>
        private void CalcSymCenterGraphObject(GraphObject? graphObject, ref int lx, ref int ux, ref int ly, ref int uy)
        {
            for (; graphObject != null; graphObject = graphObject.Next)
            {
                if (graphObject is GraphObjectBox graphObjectBox)
                {
                    var ll = graphObjectBox.LowerPoint;
                    var uu = graphObjectBox.UpperPoint;
                    if (graphObjectBox is BaseLine line)
                    {
                        // Integer half width: width 5 offsets the lower corner by -2 and the upper
                        // by 2, and width 1 offsets neither.
                        var halfWithd = line.LineWidth / 2;
                        ll.Offset(-halfWithd);
                        uu.Offset(halfWithd);
                    }

                    lx = Math.Min(lx, Math.Min(uu.X, ll.X));
                    ux = Math.Max(ux, Math.Max(uu.X, ll.X));
                    ly = Math.Min(ly, Math.Min(uu.Y, ll.Y));
                    uy = Math.Max(uy, Math.Max(uu.Y, ll.Y));
                }
                else
                {
                    throw new NotImplementedException($"Object {graphObject.GetType()} is not supported in CalcSymCenter");
                }
            }
        }

        /// <summary>
        /// Rotates both corners about the rectangle's lower corner, which stays fixed, and returns
        /// the ordered box of the results, truncated to int. For example, lower (0,0) and upper
        /// (10,5) at angle 90000, a quarter turn, span 5 in X and 10 in Y.
        /// </summary>
        private void RotateRect(Point rectLowerPoint, Point rectUpperPoint, int angle, out Point lowerPoint, out Point upperPoint)
        {
            var x1 = (double)rectLowerPoint.X;
            var y1 = (double)rectLowerPoint.Y;
            Utils.Rotate(rectLowerPoint.X, rectLowerPoint.Y, x1, y1, angle, false, rectLowerPoint.X, rectLowerPoint.Y, out x1, out y1);
            var x2 = (double)rectUpperPoint.X;
            var y2 = (double)rectUpperPoint.Y;
            Utils.Rotate(rectLowerPoint.X, rectLowerPoint.Y, x2, y2, angle, false, rectLowerPoint.X, rectLowerPoint.Y, out x2, out y2);
            lowerPoint = new Point(
                (int)Math.Min(x1, x2),
                (int)Math.Min(y1, y2));
            upperPoint = new Point(
                (int)Math.Max(x1, x2),
                (int)Math.Max(y1, y2));
        }

        /// <summary>
        /// Walks a Text chain through Next. Each null argument falls back to that text's own X, Y,
        /// angle or mirror flag, so a call can either force a common pivot and orientation or keep
        /// each text's own.
        /// </summary>
        private void CalcSymCenterTexts(Text? text, int? x, int? y, int? angle, bool? mirrored, ref int lx, ref int ux, ref int ly, ref int uy)
        {
            for (; text != null; text = (Text)text.Next)
            {
                CalculateTextSize(text,
                    x ?? text.X,
                    y ?? text.Y,
                    angle ?? text.Angle,
                    mirrored ?? text.Mirrored,
                    out var ll,
                    out var uu);
                lx = Math.Min(lx, Math.Min(uu.X, ll.X));
                ux = Math.Max(ux, Math.Max(uu.X, ll.X));
                ly = Math.Min(ly, Math.Min(uu.Y, ll.Y));
                uy = Math.Max(uy, Math.Max(uu.Y, ll.Y));
            }
        }

        /// <summary>
        /// Builds the text box at the text's stored X and Y, then rotates it about (rotateX,
        /// rotateY). The size record comes from the one-based TextSizeIndex, so index 1 reads
        /// TextSizes[0].
        /// </summary>
        private void CalculateTextSize(Text text, int rotateX, int rotateY, int angle, bool mirrored, out Point lowerPoint, out Point upperPoint)
        {
            var cornerX = text.X;
            var cornerY = text.Y;
            var textSize = Board.TextSizes[text.TextSizeIndex - 1];
            var chars = text.Value?.Length ?? 0;
            // Null or empty text yields a zero-size, unrotated box at its corner.
            if (chars == 0)
            {
                lowerPoint = new Point(cornerX, cornerY);
                upperPoint = lowerPoint;
                return;
            }

            // Character widths plus the gaps between them: 3 chars of width 10 with spacing 2 give
            // 34.
            var width = chars * textSize.Width + (chars - 1) * textSize.CharSpace;
            var height = textSize.Height;
            // Padding from the stroke width: half of PhotoWidth on the sides and top, and below
            // the baseline a third of the height plus that half.
            var metal = textSize.PhotoWidth / 2;
            var left = textSize.Height / 3 + textSize.PhotoWidth / 2;
            var right = textSize.PhotoWidth / 2;
            var fill = textSize.PhotoWidth / 2;
            switch (text.Align)
            {
                case TextAlign.Right:
                    // Right-aligned text extends left of the corner. The negative width puts ux
                    // below cornerX, and the later min/max puts the corners back in order.
                    width = -width;
                    goto case TextAlign.Left;
                case TextAlign.Center:
                    // Centred text splits its width around the corner, with the odd unit on the
                    // left. Width 35 adds 18 to the left padding and 17 to the right, then width
                    // is cleared.
                    right += (width + 1) / 2;
                    fill += width / 2;
                    width = 0;
                    goto case TextAlign.Left;

                case TextAlign.Left:
                    var lx = cornerX - right;
                    var ly = cornerY - left;
                    var ux = cornerX + width + fill;
                    var uy = cornerY + height + metal;
                    // Both corners turn about the pivot with the adjusted angle and mirror flag,
                    // rounding away from zero, and are then ordered by min and max.
                    angle = GetFixedAngle(angle, 0, mirrored);

                    Utils.Rotate(rotateX, rotateY, ref lx, ref ly, angle, mirrored);
                    Utils.Rotate(rotateX, rotateY, ref ux, ref uy, angle, mirrored);

                    lowerPoint = new Point(
                        Math.Min(lx, ux),
                        Math.Min(ly, uy));
                    upperPoint = new Point(
                        Math.Max(lx, ux),
                        Math.Max(ly, uy));
                    break;

                default:
                    throw new NotImplementedException($"Unknown alignment {text.Align} for text `{text.Value}`");
            }
        }

        /// <summary>
        /// Inclusive on all four edges, so a point on the border counts as inside.
        /// </summary>
        private bool IsPointInRect(int x, int y, Point lowerPoint, Point upperPoint)
        {
            return x >= lowerPoint.X && x <= upperPoint.X && y >= lowerPoint.Y && y <= upperPoint.Y;
        }

        /// <summary>
        /// True when any corner of the (lx, ly)-(ux, uy) rectangle lies in the other one, edges
        /// included.
        /// </summary>
        private bool DoRectsIntersect(Point lowerPoint, Point upperPoint, int lx, int ux, int ly, int uy)
        {
            return IsPointInRect(lx, ly, lowerPoint, upperPoint) ||
                   IsPointInRect(ux, ly, lowerPoint, upperPoint) ||
                   IsPointInRect(ux, uy, lowerPoint, upperPoint) ||
                   IsPointInRect(lx, uy, lowerPoint, upperPoint);
        }

        /// <summary>
        /// Widens the bounds by each box in the chain whose TagData equals tagData exactly, for
        /// instance 0xFB09 for the top placement boundary. Shapes use angle 0 and BaseRects their
        /// own Angle. Every box reached through Next must be a GraphObjectBox, or the cast throws.
        /// </summary>
        void CalcSymShapeCenterBoxBound(GraphObjectBox box, int angle, ref int lx, ref int ux, ref int ly, ref int uy, uint tagData)
        {
            for (; box != null; box = (GraphObjectBox)box.Next)
            {
                if (box.TagData == tagData)
                {
                    if (box is Shape) angle = 0;
                    if (box is BaseRect rectObj) angle = rectObj.Angle;

                    RotateRect(box.LowerPoint, box.UpperPoint, angle, out var lowerPoint, out var upperPoint);
                    lx = Math.Min(lx, Math.Min(upperPoint.X, lowerPoint.X));
                    ux = Math.Max(ux, Math.Max(upperPoint.X, lowerPoint.X));
                    ly = Math.Min(ly, Math.Min(upperPoint.Y, lowerPoint.Y));
                    uy = Math.Max(uy, Math.Max(upperPoint.Y, lowerPoint.Y));
                }
            }
        }

        /// <summary>
        /// Every box in the chain widens the bounds by its stored corners.
        /// </summary>
        void CalcSymCenterShapes(GraphObjectBox shape, ref int lx, ref int ux, ref int ly, ref int uy)
        {
            for (; shape != null; shape = (GraphObjectBox)shape.Next)
            {
                lx = Math.Min(lx, Math.Min(shape.UpperPoint.X, shape.LowerPoint.X));
                ux = Math.Max(ux, Math.Max(shape.UpperPoint.X, shape.LowerPoint.X));
                ly = Math.Min(ly, Math.Min(shape.UpperPoint.Y, shape.LowerPoint.Y));
                uy = Math.Max(uy, Math.Max(shape.UpperPoint.Y, shape.LowerPoint.Y));
            }
        }
    }
}
