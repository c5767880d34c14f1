/*
 * Writes the program's drawing calls as entities into a Teigha database. The constructor starts a
 * transaction, opens the current space's block record and the text style table for writing,
 * satisfies the imported services, and scales by the points-to-unit factor of the chosen
 * measurement system. Each drawing method maps WPF-space values through TransformPoint,
 * TransformSize and TransformAngle, which apply the transform stack and flip the Y axis, then
 * passes the entity to AddDBObject. Stream geometries created here convert their shapes with the
 * same helpers when drawn. Callers finish with Commit and then Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Teigha4
{
    public partial class DxfDrawingContextWrapper : DrawingContextWrapper, IDisposable
    {
        /// <summary>
        /// Fallback ratio of cap height to font height, used when the family has no glyph typeface.
        /// </summary>
        private const double FontScale = 0.5;

        private const double Epsilon = 0.00001;

        /// <summary>
        /// Transform stack; the most recently pushed transform sits at index 0.
        /// </summary>
        private TransformGroup transform;

        [Import]
        private ITextCachingService textCachingService;

        [Import]
        private IMeasurementUnitsService measurementUnitsService;

        public DxfDrawingContextWrapper(Database dataBase, IComponentCompositionService composition, MeasurementSystem units)
        {
            transform = new TransformGroup();
            // Fonts are keyed only by family name and decorations, through FontComparer.
            fonts = new Dictionary<Contracts.FontStyle, ObjectId>(new FontComparer());
            this.dataBase = dataBase;
            tran = dataBase.TransactionManager.StartTransaction();
            blockRecord =
                (BlockTableRecord)dataBase.CurrentSpaceId.GetObject(OpenMode.ForWrite);
            textStyle =
                (TextStyleTable)dataBase.TextStyleTableId.GetObject(OpenMode.ForWrite);

            // This must run before the switch, which reads measurementUnitsService.
            composition.SatisfyImportsOnce(this);
            double factor = 1;
            // The factor converts one point to the drawing unit: millimetres for Metric, mils for
            // SIUnits, inches for USUnits. Any other value keeps 1.
            switch (units)
            {
                case MeasurementSystem.Metric:
                    factor = measurementUnitsService.PointsToMms(1);
                    break;
                case MeasurementSystem.SIUnits:
                    factor = measurementUnitsService.PointsToMils(1);
                    break;

                case MeasurementSystem.USUnits:
                    factor = MeasurementUnitsService.PointsToInches(1);
                    break;
            }

            // scale to current drawing units
            if (factor != 1)
            {
                this.PushTransform(new ScaleTransform(factor, factor));
            }
        }

        public Point3d TransformPoint(Point p)
        {
            Point t = transform.Transform(p);
            // Y is negated because WPF's Y axis points down while the drawing's points up; Z is
            // always 0.
            return new Point3d(t.X, -t.Y, 0);
        }

        /// <summary>
        /// Returns the length of a vertical vector of the given size after the transform.
        /// Translations cancel, and under a non-uniform scale only the Y factor counts. With scale
        /// 2 and translation (5,5), size 3 maps (0,0) and (0,3) to (5,5) and (5,11), giving 6.
        /// </summary>
        public double TransformSize(double size)
        {
            Point sp = new Point(0, 0);
            Point ep = new Point(0, size);
            return (transform.Transform(ep) - transform.Transform(sp)).Length;
        }

        /// <summary>
        /// Maps a unit direction through the transform and measures its angle. The sign is inverted
        /// to match the Y flip in TransformPoint, so with no rotation, π/2 (downward in WPF)
        /// becomes -π/2.
        /// </summary>
        public double TransformAngle(double angle)
        {
            Point sp = new Point(0, 0);
            Point ep = new Point(Math.Cos(angle), Math.Sin(angle));
            var startPoint = transform.Transform(sp);
            var endPoint = transform.Transform(ep);
            return -Math.Atan2(endPoint.Y - startPoint.Y, endPoint.X - startPoint.X);
        }

        protected override void PushTranslateTransformInScope(double x, double y)
        {
            PushTransformInScope(new TranslateTransform(x, y));
        }

        protected override void PushRotateTransformInScope(double angleInDegrees, double centerX, double centerY)
        {
            PushTransformInScope(new RotateTransform(angleInDegrees, centerX, centerY));
        }

        protected override void PushScaleTransformInScope(double x, double y)
        {
            PushTransformInScope(new ScaleTransform(x, y));
        }

        /// <summary>
        /// Appends the entity to the current space and registers it with the open transaction;
        /// every entity this wrapper creates passes through here.
        /// </summary>
        public void AddDBObject(Entity obj)
        {
            blockRecord.AppendEntity(obj);
            tran.AddNewlyCreatedDBObject(obj, true);
        }

        protected override void PushTransformInScope(Transform transform)
        {
            // Inserting at the front makes the newest transform act on points first, as the
            // innermost one, and PopTransformInScope removes exactly that one.
            this.transform.Children.Insert(0, transform);
        }

        protected override void PopTransformInScope()
        {
            transform.Children.RemoveAt(0);
        }

        /// <summary>
        /// Clips are not carried into the drawing, which matches SupportsClipping returning false.
        /// </summary>
        public override void PushClip(StreamGeometryWrapper clip)
        {
        }

        public override void PopClip()
        {
        }

        public override void DrawArc(Rect rect, double startAngle, double sweepAngle, Contracts.LineStyle lineStyle, Contracts.FillStyle fillStyle)
        {
            if (lineStyle == null && fillStyle == null)
            {
                return;
            }

            // The circle's center is the rect's midpoint, and its radius is half the rect's width;
            // the rect's height is not used.
            var center = this.TransformPoint(new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2));
            var arc = new Teigha.DatabaseServices.Arc(
                center,
                this.TransformSize(rect.Width / 2),
                this.TransformAngle(startAngle),
                this.TransformAngle(startAngle + sweepAngle));

            arc.Center = center;
            // When only a fill is given, the arc is 1 unit thick before the transform and takes
            // the fill color.
            arc.Thickness = this.TransformSize((lineStyle != null) ? lineStyle.Thickness : 1);
            var color = (lineStyle != null) ? lineStyle.Color : fillStyle.Color;
            arc.Color = Teigha.Colors.Color.FromColor(WpfColorExtension.ToDrawingColor(color));

            this.AddDBObject(arc);
        }

        public override void DrawLine(Point p1, Point p2, Contracts.LineStyle lineStyle, PenLineCap startLineCap = PenLineCap.Round, PenLineCap endLineCap = PenLineCap.Round)
        {
            var line = new Teigha.DatabaseServices.Line(this.TransformPoint(p1), this.TransformPoint(p2));
            // lineStyle is dereferenced without a null check, so callers must pass a non-null
            // style.
            line.Thickness = this.TransformSize(lineStyle.Thickness);
            line.Color = Teigha.Colors.Color.FromColor(WpfColorExtension.ToDrawingColor(lineStyle.Color));
            this.AddDBObject(line);
        }

        public override void DrawRectangle(Rect rect, Contracts.LineStyle lineStyle, Contracts.FillStyle fillStyle)
        {
            if (lineStyle != null)
            {
                this.DrawLine(rect.TopLeft, rect.TopRight, lineStyle);
                this.DrawLine(rect.TopRight, rect.BottomRight, lineStyle);
                this.DrawLine(rect.BottomRight, rect.BottomLeft, lineStyle);
                this.DrawLine(rect.BottomLeft, rect.TopLeft, lineStyle);
            }

            if (fillStyle != null)
            {
                // A fully transparent fill adds no entity.
                if (fillStyle.Color.A != 0)
                {
                    Point3d[] pts = new[] { TransformPoint(rect.TopLeft), TransformPoint(rect.TopRight), TransformPoint(rect.BottomRight), TransformPoint(rect.BottomLeft) };

                    // A DXF solid takes its third and fourth corners in swapped order, so
                    // top-left, top-right, bottom-left, bottom-right traces the rectangle without
                    // crossing.
                    var solid = new Solid(pts[0], pts[1], pts[3], pts[2]);
                    solid.Color = Teigha.Colors.Color.FromColor(WpfColorExtension.ToDrawingColor(fillStyle.Color));
                    this.AddDBObject(solid);
                }
            }
        }

        public override void DrawRoundedRectangle(Rect rect, Size radius, Contracts.LineStyle lineStyle, Contracts.FillStyle fillStyle)
        {
            if (lineStyle == null && fillStyle == null)
            {
                return;
            }

            if (radius.Width == 0 && radius.Width == 0)
            {
                this.DrawRectangle(rect, lineStyle, fillStyle);
                return;
            }

            // With only a fill, the straight edges use a 1-unit line in the fill color. The corner
            // arcs receive the original styles, and DrawArc makes the same choice itself.
            var ls = lineStyle;
            if (ls == null)
            {
                ls = new Contracts.LineStyle { Color = fillStyle.Color, Thickness = 1 };
            }

            // Radii are clamped to half the rect's size so opposite corners never overlap; a 10 by
            // 4 rect with radius 3 by 3 gets xr 3 and yr 2.
            double xr = Math.Min(rect.Width / 2, radius.Width);
            double yr = Math.Min(rect.Height / 2, radius.Height);

            // Top
            Point p1 = new Point(rect.Left + xr, rect.Top);
            Point p2 = new Point(rect.Right - xr, rect.Top);
            this.DrawLine(p1, p2, ls);

            // Left
            p1 = new Point(rect.Left, rect.Top + yr);
            p2 = new Point(rect.Left, rect.Bottom - yr);
            this.DrawLine(p1, p2, ls);

            // Right
            p1 = new Point(rect.Right, rect.Top + yr);
            p2 = new Point(rect.Right, rect.Bottom - yr);
            this.DrawLine(p1, p2, ls);

            // Bottom
            p1 = new Point(rect.Left + xr, rect.Bottom);
            p2 = new Point(rect.Right - xr, rect.Bottom);
            this.DrawLine(p1, p2, ls);

            // Top left
            p1 = rect.TopLeft;
            p2 = new Point(rect.Left + (2 * xr), rect.Top + (2 * yr));
            // Each corner passes a rect from the corner to twice the radii inward, so the rect's
            // midpoint is that corner's circle center. DrawArc takes the radius from the rect's
            // width of 2*xr, so every corner arc has radius xr.
            DrawArc(new Rect(p1, p2), 3 * Math.PI / 2, -Math.PI / 2, lineStyle, fillStyle);

            // Top right
            p1 = rect.TopRight;
            p2 = new Point(rect.Right - (2 * xr), rect.Top + (2 * yr));
            this.DrawArc(new Rect(p1, p2), 0, -Math.PI / 2, lineStyle, fillStyle);

            // Bottom right
            p1 = rect.BottomRight;
            p2 = new Point(rect.Right - (2 * xr), rect.Bottom - (2 * yr));
            this.DrawArc(new Rect(p1, p2), Math.PI / 2, -Math.PI / 2, lineStyle, fillStyle);

            // Bottom left
            p1 = rect.BottomLeft;
            p2 = new Point(rect.Left + (2 * xr), rect.Bottom - (2 * yr));
            this.DrawArc(new Rect(p1, p2), Math.PI, -Math.PI / 2, lineStyle, fillStyle);
        }

        /// <summary>
        /// Bitmaps add no entity to the drawing.
        /// </summary>
        public override void DrawBitmap(Rect rect, System.Drawing.Bitmap bitmap, ref IDisposable cache)
        {
            // Not supported
        }

        private void DrawSingleLine(string text, Point location, double size, Teigha.Colors.Color color, ObjectId style)
        {
            DBText dbText = new DBText();
            dbText.Position = TransformPoint(location);
            dbText.TextStyleId = style;
            dbText.TextString = text;
            dbText.Height = size;
            dbText.Color = color;
            // The rotation is the transformed angle of 0, so text follows any pushed rotation and
            // the Y flip; size already arrives in drawing units.
            dbText.Rotation = TransformAngle(0);
            this.AddDBObject(dbText);
        }

        private string GetFontName(Contracts.FontStyle font)
        {
            // The style record name is the family followed by the decorations' integer value; a
            // family "Sans" with decorations 2 gives "Sans2".
            StringBuilder sb = new StringBuilder();
            sb.Append(font.FamilyName);
            sb.Append((int)font.Decorations);
            return sb.ToString();
        }

        private ObjectId GetFontStyle(Contracts.FontStyle font)
        {
            // There is one style record per family and decoration pair. Fonts that differ only in
            // size reuse the record whose TextSize came from the first size seen.
            if (fonts.ContainsKey(font))
            {
                return fonts[font];
            }

            var tx = new Teigha.GraphicsInterface.FontDescriptor(font.FamilyName, font.IsBold(), font.IsItalic(), 0, 0);

            TextStyleTableRecord doorTable = new TextStyleTableRecord()
            {
                Name = GetFontName(font),
            };

            // The record is added to the table before its size and font are set, and its ObjectId
            // is what gets cached.
            this.textStyle.Add(doorTable);

            doorTable.TextSize = this.TransformSize(font.Size);
            doorTable.Font = tx;
            fonts.Add(font, doorTable.ObjectId);
            return fonts[font];
        }

        private double GetFactor(Contracts.FontStyle font)
        {
            if (new System.Windows.Media.Typeface(font.FamilyName).TryGetGlyphTypeface(out GlyphTypeface gtf))
            {
                // Ratio of cap height to full font height; a ratio of 0.7 turns a 10-point font
                // into a 7-point text height before the transform.
                return gtf.CapsHeight / gtf.Height;
            }

            return FontScale;
        }

        public override void DrawText(string text, Point location, Contracts.FontStyle font, System.Windows.Media.Color color, Contracts.HorizontalAlignment horizontalAlignment = Contracts.HorizontalAlignment.Left, Contracts.VerticalAlignment verticalAlignment = Contracts.VerticalAlignment.Bottom, double? maxTextWidth = null, double? maxTextHeight = null)
        {
            var size = this.TransformSize(font.Size * GetFactor(font));

            var dxfColor = Teigha.Colors.Color.FromColor(WpfColorExtension.ToDrawingColor(color));
            var dxfStyle = this.GetFontStyle(font);
            var formattedText = textCachingService.GetFormattedText(text, font, color, horizontalAlignment, maxTextWidth);
            // The first line starts at location.Y plus the font size minus the whole block's
            // formatted height, and each following line is placed its own height lower.
            Point newLocation = new Point(location.X, location.Y + font.Size);
            newLocation.Y -= formattedText.Height;
            double processedHeight = 0;
            foreach (var line in formattedText.FormattedLines)
            {
                if (maxTextHeight.HasValue == true)
                {
                    // A line that would push the total past maxTextHeight ends the loop, so a
                    // partly fitting line is dropped whole along with all later lines.
                    if (processedHeight + line.Size.Height > maxTextHeight.Value)
                    {
                        break;
                    }
                }

                var part = text.Substring(line.TextStartIndex, line.TextLength);
                var nlocation = newLocation;

                // Alignment shifts a line only when a maximum width is given. With width 100 and a
                // 60-wide line, Center moves it 20 and Right moves it 40; Left keeps the X.
                if (maxTextWidth.HasValue == true)
                {
                    switch (horizontalAlignment)
                    {
                        case Contracts.HorizontalAlignment.Center:
                            nlocation = new Point(newLocation.X + (maxTextWidth.Value - line.Size.Width) / 2, newLocation.Y);
                            break;
                        case Contracts.HorizontalAlignment.Right:
                            nlocation = new Point(newLocation.X + (maxTextWidth.Value - line.Size.Width), newLocation.Y);
                            break;
                    }
                }

                // Trailing line breaks are cut from each line's text before it becomes a
                // single-line text entity.
                this.DrawSingleLine(part.TrimEnd(new char[] { '\r', '\n' }), nlocation, size, dxfColor, dxfStyle);
                newLocation.Y += line.Size.Height;
                processedHeight += line.Size.Height;
            }
        }

        public override StreamGeometryWrapper CreateStreamGeometry()
        {
            // The geometry keeps this wrapper, so its shapes are converted with the transforms in
            // effect when it is drawn.
            return new DxfStreamGeometryWrapper(this);
        }

        /// <summary>
        /// Completes the transaction opened in the constructor, to which every added entity
        /// belongs.
        /// </summary>
        public void Commit()
        {
            tran.Commit();
        }

        public void Dispose()
        {
            // Releases the text style table, the block record and the transaction opened in the
            // constructor.
            this.textStyle.Dispose();
            this.blockRecord.Dispose();
            this.tran.Dispose();
        }

        public override bool IsPdf
        {
            get { return false; }
        }

        /// <summary>
        /// Reports this context as an export target; every other mode flag here is false.
        /// </summary>
        public override bool IsExport
        {
            get { return true; }
        }

        public override bool SupportsClipping
        {
            get { return false; }
        }

        public override bool IsWpf
        {
            get { return false; }
        }

        public override bool IsScreen
        {
            get { return false; }
        }

        public override bool IsSnap
        {
            get { return false; }
        }

        /// <summary>
        /// Fonts are equal when their family names match ordinally and their decorations match,
        /// with size ignored. The hash combines the same two values, so equal fonts hash alike.
        /// </summary>
        private class FontComparer : IEqualityComparer<Contracts.FontStyle>
        {
            public bool Equals(Contracts.FontStyle x, Contracts.FontStyle y)
            {
                if (x == null)
                {
                    return y == null;
                }

                if (y == null)
                {
                    return false;
                }

                if (string.CompareOrdinal(x.FamilyName, y.FamilyName) != 0)
                {
                    return false;
                }
                else
                {
                    return x.Decorations == y.Decorations;
                }
            }

            public int GetHashCode(Contracts.FontStyle obj)
            {
                return obj.FamilyName.GetHashCode() ^ obj.Decorations.GetHashCode();
            }
        }
    }
}
