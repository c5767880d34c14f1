/*
 * Turns the generic drawing calls of DrawingContextWrapper into Teigha DXF entities (lines, arcs,
 * solids, single-line text) appended to the current space of a database. The constructor opens one
 * transaction plus the block record and text style table. AddDBObject and GetFontStyle write into
 * these, and they stay open until Commit and Dispose; ExportToDxf commits before saving the file.
 * Every coordinate, size and angle passes through one shared TransformGroup of pushed transforms,
 * ending in a scale from points to the document's units, and Y is negated on output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Runtime;
using Color = System.Windows.Media.Color;
using FontStyle = Melnotro.Designer.PcbDrawing.Contracts.FontStyle;
using Rect = System.Windows.Rect;
using Point = System.Windows.Point;
using Size = System.Windows.Size;


namespace Melnotro.Designer.PcbDrawing.Importers.Implementation
{
    public partial class DxfDrawingContextWrapper : DrawingContextWrapper, IDisposable
    {
        /// <summary>
        /// Font scale factor used when the cap height of the font cannot be determined.
        /// </summary>
        private const double FontScale = 0.5;
        private const double Epsilon = 0.00001;

        /// <summary>
        /// TransformGroup applies its children in order, and pushes insert at index 0. So the
        /// innermost scope's transform reaches a point first and the constructor's units scale
        /// reaches it last.
        /// </summary>
        private TransformGroup transform = new TransformGroup();

        /// <summary>
        /// The two imported services are filled by SatisfyImportsOnce in the constructor and are
        /// null before that call.
        /// </summary>
        [Import]
        private ITextCachingService textCachingService;

        [Import]
        private IMeasurementUnitsService measurementUnitsService;

        public DxfDrawingContextWrapper(Database dataBase, IComponentCompositionService composition,
            MeasurementSystem units)
        {
            fonts = new Dictionary<FontStyle, ObjectId>(new FontComparer());
            this.dataBase = dataBase;
            tran = dataBase.TransactionManager.StartTransaction();
            blockRecord = (BlockTableRecord)dataBase.CurrentSpaceId.GetObject(OpenMode.ForWrite);
            textStyle = (TextStyleTable)dataBase.TextStyleTableId.GetObject(OpenMode.ForWrite);

            // This must run before the switch below, which calls measurementUnitsService.
            composition.SatisfyImportsOnce(this);

#pragma warning disable CA1416
            // Converts drawing points to millimetres, mils or inches. For any other system the
            // factor stays 1 and no scale is pushed. Pushed first, it remains the last step
            // applied while pushes and pops stay balanced.
            var factor = 1d;
            switch (units)
            {
                case MeasurementSystem.Metric:
                    {
                        factor = measurementUnitsService.PointsToMms(1);
                        break;
                    }
                case MeasurementSystem.Imperial:
                    {
                        factor = measurementUnitsService.PointsToMils(1);
                        break;
                    }

                case MeasurementSystem.Mixed:
                    {
                        factor = MeasurementUnitsService.PointsToInches(1);
                        break;
                    }
            }
#pragma warning restore CA1416

            if (factor != 1d)
            {
                PushTransform(new ScaleTransform(factor, factor));
            }
        }

        /// <summary>
        /// Example: with only a units scale f, (10, 20) becomes (10f, -20f, 0); negating Y mirrors
        /// the drawing vertically.
        /// </summary>
        public Point3d TransformPoint(Point p)
        {
            Point res = transform.Transform(p);
            return new Point3d(res.X, -res.Y, 0);
        }

        /// <summary>
        /// Measures the transformed length of a vertical vector, so translations cancel, rotations
        /// keep the length, and under a non-uniform scale only the Y factor counts. Example: scale
        /// 2 plus any translation turns 3 into 6.
        /// </summary>
        public double TransformSize(double size)
        {
            Point start = new Point(0, 0);
            Point end = new Point(0, size);

            return (transform.Transform(end) - transform.Transform(start)).Length;
        }

        /// <summary>
        /// Transforms a unit vector at the angle (radians) and reads its direction back with Atan2,
        /// negated to match the Y flip in TransformPoint. Example: identity transform, π/2 gives
        /// (0, 1), Atan2 π/2, result -π/2.
        /// </summary>
        public double TransformAngle(double angle)
        {
            Point start = new Point(0, 0);
            Point end = new Point(Math.Cos(angle), Math.Sin(angle));

            Point start2 = transform.Transform(start);
            Point end2 = transform.Transform(end);

            return -Math.Atan2(end2.Y - start2.Y, end2.X - start2.X);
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

        public void AddDBObject(Entity obj)
        {
            blockRecord.AppendEntity(obj);
            tran.AddNewlyCreatedDBObject(obj, true);
        }

        protected override void PushTransformInScope(Transform transform)
        {
            this.transform.Children.Insert(0, transform);
        }

        /// <summary>
        /// Removes the most recently pushed transform; unbalanced pops would start removing the
        /// units scale.
        /// </summary>
        protected override void PopTransformInScope()
        {
            transform.Children.RemoveAt(0);
        }

        /// <summary>
        /// Clipping is not applied here; SupportsClipping reports false to callers.
        /// </summary>
        public override void PushClip(StreamGeometryWrapper clip)
        {
        }

        public override void PopClip()
        {
        }

        public override void DrawArc(Rect rect, double startAngle, double sweepAngle,
            LineStyle lineStyle, FillStyle fillStyle)
        {
            if ((lineStyle == null) && (fillStyle == null))
            {
                // nothing to draw
                return;
            }

            // The center is the rectangle's midpoint; the radius below uses only half the width,
            // so a non-square rect yields a circular arc.
            Point3d center = TransformPoint(new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2));

            // Both end angles go through TransformAngle, which negates them along with the Y flip.
            // The color is the line color, or the fill color without a line style, and thickness
            // falls back to one unit.
            var arc = new Teigha.DatabaseServices.Arc(
                center, TransformSize(rect.Width / 2), TransformAngle(startAngle),
                TransformAngle(startAngle + sweepAngle))
            {
                Center = center,
                Thickness = TransformSize(lineStyle?.Thickness ?? 1),
                Color = Teigha.Colors.Color.FromColor((lineStyle?.Color ?? fillStyle.Color).ToDrawingColor()),
            };

            AddDBObject(arc);
        }

        /// <summary>
        /// Unlike DrawArc, this dereferences lineStyle, so it must not be null; the cap arguments
        /// are not used.
        /// </summary>
        public override void DrawLine(Point p1, Point p2, LineStyle lineStyle, PenLineCap startLineCap = PenLineCap.Round,
            PenLineCap endLineCap = PenLineCap.Round)
        {
            Teigha.DatabaseServices.Line line = new Teigha.DatabaseServices.Line(TransformPoint(p1), TransformPoint(p2));
            line.Thickness = TransformSize(lineStyle.Thickness);
            line.Color = Teigha.Colors.Color.FromColor(lineStyle.Color.ToDrawingColor());

            AddDBObject(line);
        }

        public override void DrawRectangle(Rect rect, LineStyle lineStyle, FillStyle fillStyle)
        {
            if (lineStyle != null)
            {
                DrawLine(rect.TopLeft, rect.TopRight, lineStyle);
                DrawLine(rect.TopRight, rect.BottomRight, lineStyle);
                DrawLine(rect.BottomRight, rect.BottomLeft, lineStyle);
                DrawLine(rect.BottomLeft, rect.TopLeft, lineStyle);
            }

            // A fully transparent fill adds no entity.
            if (fillStyle != null && fillStyle.Color.A != 0)
            {
                Point3d p1 = TransformPoint(rect.TopLeft);
                Point3d p2 = TransformPoint(rect.TopRight);
                Point3d p3 = TransformPoint(rect.BottomRight);
                Point3d p4 = TransformPoint(rect.BottomLeft);

                // A DXF Solid takes its corners in crossing order (first, second, then the third
                // and fourth swapped). Passing top-left, top-right, bottom-left, bottom-right
                // fills the rectangle instead of a bow-tie.
                var solid = new Solid(p1, p2, p4, p3);
                solid.Color = Teigha.Colors.Color.FromColor(fillStyle.Color.ToDrawingColor());
                AddDBObject(solid);
            }
        }

        public override void DrawRoundedRectangle(Rect rect, Size radius, LineStyle lineStyle, FillStyle fillStyle)
        {
            if ((lineStyle == null) && (fillStyle == null))
            {
                // nothing to draw
                return;
            }

            if (radius.Width == 0 && radius.Width == 0)
            {
                DrawRectangle(rect, lineStyle, fillStyle);
                return;
            }

            // With only a fill, the straight edges are outlined in the fill color at thickness 1.
            // The corner arcs keep the original styles, so DrawArc also falls back to the fill
            // color. No filled solid is produced.
            LineStyle arcLineStyle = lineStyle;
            if (arcLineStyle == null)
            {
                arcLineStyle = new LineStyle
                {
                    Color = fillStyle.Color,
                    Thickness = 1,
                };
            }

            // Radii are clamped to half a side so opposite corners cannot overlap. Example: a 10x4
            // rect with radius 3x3 gives r1 3, r2 2. The top edge runs from Left+3 to Right-3, and
            // the left edge has zero length.
            double r1 = Math.Min(rect.Width / 2, radius.Width);
            double r2 = Math.Min(rect.Height / 2, radius.Height);

            Point p1;
            Point p2;

            p1 = new Point(rect.Left + r1, rect.Top);
            p2 = new Point(rect.Right - r1, rect.Top);
            DrawLine(p1, p2, arcLineStyle);

            p1 = new Point(rect.Left, rect.Top + r2);
            p2 = new Point(rect.Left, rect.Bottom - r2);
            DrawLine(p1, p2, arcLineStyle);

            p1 = new Point(rect.Right, rect.Top + r2);
            p2 = new Point(rect.Right, rect.Bottom - r2);
            DrawLine(p1, p2, arcLineStyle);

            p1 = new Point(rect.Left + r1, rect.Bottom);
            p2 = new Point(rect.Right - r1, rect.Bottom);
            DrawLine(p1, p2, arcLineStyle);

            // Each corner arc is bounded by a box from the corner to the point two radii inward,
            // centring it r1, r2 in from that corner; each sweeps a quarter turn.
            p1 = rect.TopLeft;
            p2 = new Point(rect.Left + r1 * 2, rect.Top + r2 * 2);
            DrawArc(new Rect(p1, p2), Math.PI * 3 / 2, -Math.PI / 2, lineStyle, fillStyle);

            p1 = rect.TopRight;
            p2 = new Point(rect.Right - r1 * 2, rect.Top + r2 * 2);
            DrawArc(new Rect(p1, p2), 0, -Math.PI / 2, lineStyle, fillStyle);

            p1 = rect.BottomRight;
            p2 = new Point(rect.Right - r1 * 2, rect.Bottom - r2 * 2);
            DrawArc(new Rect(p1, p2), Math.PI / 2, -Math.PI / 2, lineStyle, fillStyle);

            p1 = rect.BottomLeft;
            p2 = new Point(rect.Left + r1 * 2, rect.Bottom - r2 * 2);
            DrawArc(new Rect(p1, p2), Math.PI, -Math.PI / 2, lineStyle, fillStyle);

        }

        public override void DrawBitmap(Rect rect, System.Drawing.Bitmap bitmap, ref IDisposable cache)
        {
        }

        /// <summary>
        /// Rotation is the transformed direction of angle 0, so the text follows any rotation
        /// pushed around it.
        /// </summary>
        private void DrawSingleLine(string text, Point location, double size, Teigha.Colors.Color color, ObjectId style)
        {
            DBText tobj = new DBText();
            tobj.Position = TransformPoint(location);
            tobj.TextStyleId = style;
            tobj.TextString = text;
            tobj.Height = size;
            tobj.Color = color;
            tobj.Rotation = TransformAngle(0);

            AddDBObject(tobj);
        }

        /// <summary>
        /// Joins the family name with the numeric decorations value, the same two values
        /// FontComparer keys on, so each cached style gets its own name; family Arial with value 3
        /// gives Arial3.
        /// </summary>
        private string GetFontName(FontStyle font)
        {
            StringBuilder tmp = new StringBuilder();
            tmp.Append(font.FamilyName);
            tmp.Append((int)font.Decorations);
            return tmp.ToString();
        }

        /// <summary>
        /// The cache is keyed by family and decorations only, so a font differing only in size
        /// reuses the first record and that first font's TextSize.
        /// </summary>
        private ObjectId GetFontStyle(FontStyle font)
        {
            if (fonts.ContainsKey(font))
            {
                return fonts[font];
            }

            FontDescriptor fd = new FontDescriptor(font.FamilyName, font.IsBold(), font.IsItalic(), 0, 0);

            TextStyleTableRecord ttr = new TextStyleTableRecord();
            ttr.Name = GetFontName(font);

            // The record is added to the table before its size and font are set; its ObjectId is
            // then stored in the cache.
            textStyle.Add(ttr);

            ttr.TextSize = TransformSize(font.Size);
            ttr.Font = fd;

            fonts.Add(font, ttr.ObjectId);

            return fonts[font];
        }

        /// <summary>
        /// Returns cap height over full glyph height, or FontScale when the family has no glyph
        /// typeface.
        /// </summary>
        private double GetFactor(FontStyle font)
        {
            var typeFace = new System.Windows.Media.Typeface(font.FamilyName);
            if (typeFace.TryGetGlyphTypeface(out GlyphTypeface glyphTypeFace))
            {
                // The glyph height is very large because it takes into account various 
                // ascenders and accent heights, so we use the cap height for capital letters instead
                return glyphTypeFace.CapsHeight / glyphTypeFace.Height;
            }
            return FontScale;
        }

        /// <summary>
        /// Text height is the transformed font size times the cap-height ratio from GetFactor.
        /// Lines come from the text caching service's layout, and each becomes its own DBText.
        /// </summary>
        public override void DrawText(string text, Point location, FontStyle font, Color color,
            Contracts.HorizontalAlignment horizontalAlignment = Contracts.HorizontalAlignment.Left,
            Contracts.VerticalAlignment verticalAlignment = Contracts.VerticalAlignment.Top,
            double? maxTextWidth = null, double? maxTextHeight = null)
        {
            // The method currently ignores verticalAlignment
            var size = TransformSize(font.Size * GetFactor(font));
            Teigha.Colors.Color drawingColor = Teigha.Colors.Color.FromColor(color.ToDrawingColor());

            ObjectId fontStyle = GetFontStyle(font);

            IFormattedText formattedText = textCachingService.GetFormattedText(
                text, font, color, horizontalAlignment, maxTextWidth);
            // The first line sits at location.Y plus the font size minus the total laid-out
            // height; each later line moves down by its fragment height.
            var cursorLocation = new Point(location.X, location.Y + font.Size);
            cursorLocation.Y -= formattedText.Height;

            double currentFeedLength = 0;
            foreach (var fragment in formattedText.FormattedLines)
            {
                // Output stops at the first line that would push the accumulated height past
                // maxTextHeight; the remaining lines are dropped.
                if (maxTextHeight != null && (currentFeedLength + fragment.Size.Height) > maxTextHeight.Value)
                {
                    break;
                }

                var currText = text.Substring(fragment.TextStartIndex, fragment.TextLength);
                var currentCursorLocation = cursorLocation;
                if (maxTextWidth != null)
                {
                    switch (horizontalAlignment)
                    {
                        case Contracts.HorizontalAlignment.Center:
                            {
                                currentCursorLocation = new Point(
                                    cursorLocation.X + (maxTextWidth.Value - fragment.Size.Width) / 2,
                                    cursorLocation.Y);
                                break;
                            }

                        case Contracts.HorizontalAlignment.Right:
                            {
                                currentCursorLocation = new Point(
                                    cursorLocation.X + (maxTextWidth.Value - fragment.Size.Width), cursorLocation.Y);
                                break;
                            }
                    }
                }

                // Trailing line breaks are trimmed because each fragment is already its own
                // single-line entity.
                DrawSingleLine(currText.TrimEnd('\r', '\n'), currentCursorLocation, size, drawingColor, fontStyle);
                cursorLocation.Y += fragment.Size.Height;
                currentFeedLength += fragment.Size.Height;
            }
        }

        /// <summary>
        /// Creates a new StreamGeometryWrapper.
        /// </summary>
        public override StreamGeometryWrapper CreateStreamGeometry()
        {
            return new DxfStreamGeometryWrapper(this);
        }

        /// <summary>
        /// ExportToDxf calls this after rendering and before SaveToFile.
        /// </summary>
        public void Commit()
        {
            tran.Commit();
        }

        /// <summary>
        /// The two opened table objects are disposed before the transaction that opened them.
        /// </summary>
        public void Dispose()
        {
            textStyle.Dispose();
            blockRecord.Dispose();
            tran.Dispose();
        }

        /// <summary>
        /// These flags tell shared drawing code that this context is a non-screen, non-PDF, non-WPF
        /// export target.
        /// </summary>
        public override bool IsPdf
        {
            get
            {
                return false;
            }
        }

        public override bool IsExport
        {
            get
            {
                return true;
            }
        }

        public override bool SupportsClipping
        {
            get
            {
                return false;
            }
        }

        public override bool IsWpf
        {
            get
            {
                return false;
            }
        }

        public override bool IsScreen
        {
            get
            {
                return false;
            }
        }

        public override bool IsSnap
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// A private class that compares two FontStyles so it uses their values and not their references
        /// </summary>
        private class FontComparer : IEqualityComparer<FontStyle>
        {
            /// <summary>
            /// Two nulls are equal. Families compare ordinally, so case matters, and size and any
            /// other FontStyle members are ignored.
            /// </summary>
            public bool Equals(FontStyle x, FontStyle y)
            {
                if (x == null)
                {
                    return y == null;
                }

                if (y == null)
                {
                    return false;
                }

                if (String.CompareOrdinal(x.FamilyName, y.FamilyName) != 0)
                {
                    return false;
                }

                return x.Decorations == y.Decorations;
            }

            /// <summary>
            /// Hashes the same two values that Equals compares, so equal fonts land in the same
            /// bucket.
            /// </summary>
            public int GetHashCode(FontStyle obj)
            {
                return obj.FamilyName.GetHashCode() ^ obj.Decorations.GetHashCode();
            }
        }
    }
}
