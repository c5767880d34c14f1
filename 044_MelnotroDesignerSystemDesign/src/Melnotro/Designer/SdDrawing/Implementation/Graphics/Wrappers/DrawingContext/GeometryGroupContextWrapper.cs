/*
 * Turns drawing calls into items added to an IGeometryGroupContext, so a page can be drawn into a
 * geometry group instead of directly onto the screen. Shapes are converted to pens and brushes
 * through GeometryMakerDrawing and sent straight to the context. Glyphs are flattened, fitted to
 * their target rectangle and replayed through a GeometryMakerStreamWrapper. Text is laid out by
 * the text caching service and added one line at a time as TextGeometryItem objects. Each
 * transform push keeps the handle the context returns on a stack, so pops must match pushes in
 * last-in-first-out order. Clipping is not supported.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using HorizontalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment;
using VerticalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment;

#endregion

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext
{
    using Math = System.Math;
	public class GeometryGroupContextWrapper : DrawingContextWrapper
	{
		/// <summary>
		/// Handles returned by context.PushTransform; PopTransform disposes the most recent one.
		/// </summary>
		private readonly Stack<IDisposable> transforms;
		private readonly ITextCachingService textCachingService;
		private readonly bool isScreen;
		private readonly IGeometryGroupContext context;

		public GeometryGroupContextWrapper(IGeometryGroupContext context, ITextCachingService textCachingService, bool isScreen
			)
		{
			transforms = new System.Collections.Generic.Stack<IDisposable>();
			this.textCachingService = textCachingService;
			this.context = context;
			this.isScreen = isScreen;
			// Exposes the wrapped geometry context to callers that read RenderingContext instead
			// of using the draw methods.
			RenderingContext = new Melnotro.Designer.SdDrawing.Interfaces.Graphics.RenderingContext
			{
				GeometryContext = context
			};
		}

		public override void PushTransform(Transform transform)
		{
			// Only the WPF transform's current matrix value is copied, so later changes to that
			// Transform object do not affect the pushed transform.
			var transformDisposable = context.PushTransform(new Melnotro.GeometryMaker.MatrixTransform(transform.Value));
			transforms.Push(item: transformDisposable);
		}

		public override void PushRotateTransform(double angleInDegrees, double centerX, double centerY)
		{
			// Rotation about a centre is built as one matrix, for example 90 degrees about (10,
			// 10).
			var matrix = Matrix.Identity;
			matrix.RotateAt(angleInDegrees, centerX, centerY);
			var rotateTransform = context.PushTransform(new Melnotro.GeometryMaker.MatrixTransform(matrix));
			transforms.Push(item: rotateTransform);
		}

		public override void PushTranslateTransform(double x, double y)
		{
			var translateTransform = context.PushTransform(new Melnotro.GeometryMaker.TranslateTransform(x, y));
			transforms.Push(item: translateTransform);
		}

		public override void PushScaleTransform(double x, double y)
		{
			var scaleTransform = context.PushTransform(new Melnotro.GeometryMaker.ScaleTransform(0, 0, x, y));
			transforms.Push(item: scaleTransform);
		}

		public override void PopTransform()
		{
			// An unbalanced pop fails loudly instead of silently doing nothing on an empty stack.
			if (transforms.Count == 0) throw new InvalidOperationException("No transforms to pop.");
			transforms.Pop()
				?.Dispose();
		}

		public override void PushClip(StreamGeometryWrapper clip)
		{
			throw new NotImplementedException("PushClip");
		}

		public override void PopClip()
		{
			throw new NotImplementedException("PopClip");
		}

		public override void DrawArc(Rect rect, double startAngle, double sweepAngle, LineStyle lineStyle, FillStyle? fillStyle)
		{
			var pen = GeometryMakerDrawing.GetPen(lineStyle);
			// The centre is the midpoint of the rectangle. A rectangle at (10, 20) sized 40 by 30
			// gives a centre of (30, 35), with width 40 and height 30 passed on.
			var center = rect.TopLeft + ((rect.BottomRight - rect.TopLeft) / 2d);
			context.DrawArc(pen, center.X, center.Y, rect.Width, rect.Height, startAngle, sweepAngle);
		}

		public override void DrawLine(Point p1, Point p2, LineStyle lineStyle)
		{
			var pen = GeometryMakerDrawing.GetPen(lineStyle);
			context.DrawLine(pen, p1.X, p1.Y, p2.X, p2.Y);
		}

		public override void DrawRectangle(Rect rect, LineStyle lineStyle, FillStyle? fillStyle)
		{
			// Fill is added before stroke so the outline lies on top of the filled area; either
			// part is skipped when its style is null.
			if (fillStyle != null)
			{
				var brush = GeometryMakerDrawing.GetBrush(fillStyle);
				context.FillRectangle(brush, rect.Left, rect.Top, rect.Right, rect.Bottom);
			}
			if (lineStyle != null)
			{
				var pen = GeometryMakerDrawing.GetPen(lineStyle);
				context.DrawRectangle(pen, rect.Left, rect.Top, rect.Right, rect.Bottom);
			}
		}

		public override void DrawRoundedRectangle(Rect rect, Size radius, LineStyle lineStyle, FillStyle? fillStyle)
		{
			if (fillStyle != null)
			{
				var brush = GeometryMakerDrawing.GetBrush(fillStyle);
				context.FillRoundedRectangle(brush, rect.Left, rect.Top, rect.Right, rect.Bottom, radius.Width, radius.Height);
			}
			if(lineStyle != null)
			{
				var pen = GeometryMakerDrawing.GetPen(lineStyle);
				context.DrawRoundedRectangle(pen, rect.Left, rect.Top, rect.Right, rect.Bottom, radius.Width, radius.Height);
			}
		}

		public override void DrawBitmap(Rect rect, System.Drawing.Bitmap bitmap)
		{
			context.DrawImage(bitmap, rect.Left, rect.Top, rect.Right, rect.Bottom, 1d, false);
		}

		public override void DrawGlyph(Rect rect, BaseGlyph glyph, LineStyle lineStyle, FillStyle? fillStyle)
		{
			// Only the stroke style is required; fillStyle may be null and is passed on to Draw as
			// is.
			if(lineStyle == null)
			{
				throw new ArgumentNullException(nameof(lineStyle));
			}

			// The glyph is first scaled to the rectangle's size and then moved so its bounds start
			// at the rectangle's top-left corner.
			var geometry = ScaledGeometry(glyph.GlyphGeometry.GetFlattenedPathGeometry(), rect);
			var translated = TranslatedGeometry(geometry, rect);
			var streamWrapper = new GeometryMakerStreamWrapper(context);
			foreach (var figure in translated.Figures)
			{
				streamWrapper.BeginFigure(figure.StartPoint, figure.IsFilled, figure.IsClosed);
				foreach (var segment in figure.Segments)
				{
					// The geometry is flattened, so figures hold line, polyline and arc segments;
					// any other segment type is skipped without output.
					switch (segment)
					{
						case LineSegment line:
						{
							streamWrapper.LineTo(line.Point, line.IsStroked, line.IsSmoothJoin);
							break;
						}

						case PolyLineSegment polyLine:
						{
							foreach (var point in polyLine.Points)
							{
								streamWrapper.LineTo(point, polyLine.IsStroked, polyLine.IsSmoothJoin);
							}

							break;
						}

						case ArcSegment arc:
						{
							// Only the arc's Width is passed as the radius, so the Height of the
							// arc size is not used.
							streamWrapper.ArcTo(arc.Point, arc.Size.Width, arc.IsLargeArc, arc.SweepDirection, arc.IsSmoothJoin);
							break;
						}
					}
				}
			}
			streamWrapper.Draw(lineStyle, fillStyle);
		}
		
		public override void DrawText(
			string text,
			Point location,
			FontStyle font,
			System.Windows.Media.Color color,
			HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
			VerticalAlignment verticalAlignment = VerticalAlignment.Top,
			double? maxTextWidth = null, double? maxTextHeight = null)
		{
			// The caching service wraps and measures the text. Its FormattedLines give each line's
			// start index, length and size within the original string.
			var formattedText = textCachingService.GetFormattedText(text, font, color, horizontalAlignment, maxTextWidth, maxTextHeight);
			var lines = formattedText.FormattedLines.ToList();

			if(lines.Count == 0)
				return;

			// Lines are stacked downward starting at location.Y minus the total text height, so
			// the location marks the bottom edge of the block.
			var y = location.Y - formattedText.Height;
			var lineOffset = 0d;

			foreach (var line in lines)
			{
				if (lines.Count > 1 && maxTextHeight.HasValue)
				{
					if(lineOffset + line.Size.Height > maxTextHeight.Value)
					{
						return;
					}
				}

				// With maxTextWidth set, lines are placed inside a box that starts at location.X.
				// A 40-wide line in a 100-wide box starts at X+30 when centred. Without a width,
				// the location is the line's centre or right edge, for example X-20 when centred.
				var x = horizontalAlignment switch
				{
					HorizontalAlignment.Left => location.X,
					HorizontalAlignment.Center => maxTextWidth.HasValue
						? location.X + (maxTextWidth.Value - line.Size.Width) / 2
						: location.X - line.Size.Width / 2,
					HorizontalAlignment.Right => maxTextWidth.HasValue
						? location.X + (maxTextWidth.Value - line.Size.Width)
						: location.X - line.Size.Width,
					_ => location.X
				};

				var textFont = GeometryMakerDrawing.GetFont(font);
				var textBrush = new BrushInfo(color.AsDrawing());
				var lineText = text.Substring(line.TextStartIndex, line.TextLength);

				var yOffset = y + lineOffset;
				// The context's current world transform is captured with each text item, so pushed
				// transforms apply to the text.
				var textItem = new TextGeometryItem(lineText, textFont, textBrush, x, yOffset, false, context.WorldTransform);
				context.AddItem(textItem);
				lineOffset += line.Size.Height;
			}
		}

		/// <summary>
		/// The offset is the distance from the geometry's bounds to the rectangle's corner. Bounds
		/// at X=5 and rect.Left=100 give a shift of 95. Flattening applies the transform to the
		/// returned path.
		/// </summary>
		private static PathGeometry TranslatedGeometry(
			System.Windows.Media.Geometry scaledGeometry,
			Rect rect)
		{
			var left = rect.Left - scaledGeometry.Bounds.X;
			var top = rect.Top - scaledGeometry.Bounds.Y;
			scaledGeometry.Transform = new System.Windows.Media.TranslateTransform(left, top);
			return scaledGeometry.GetFlattenedPathGeometry();
		}

		/// <summary>
		/// Each axis is scaled on its own, so the glyph stretches to fill the rectangle instead of
		/// keeping its aspect ratio.
		/// </summary>
		private static PathGeometry ScaledGeometry(
			System.Windows.Media.Geometry geometry,
			Rect rect)
		{
			var scaleX = GetGeometryDelta(geometry.Bounds.Width, rect.Right - rect.Left);
			var scaleY = GetGeometryDelta(geometry.Bounds.Height, rect.Bottom - rect.Top);
			geometry.Transform = new System.Windows.Media.ScaleTransform(scaleX, scaleY);
			return geometry.GetFlattenedPathGeometry();

			// Returns the factor that scales the first size to the second. For example, sizes of
			// 10 and 20 give 2, and 20 and 10 give 0.5. Sizes within 0.001 of
			// each other count as equal and give 1.
			static double GetGeometryDelta(double dimension1, double dimension2)
			{
				const double EPSILON = 1e-3;
				double result;
				if (Math.Abs(dimension1 - dimension2) < EPSILON)
				{
					result = 1;
				}
				else if (dimension1 > dimension2)
				{
					result = dimension2 / dimension1;
				}
				else
				{
					// A zero or negative source size gives a factor of 1 instead of dividing by
					// zero.
					result = dimension1 > 0 ? dimension2 / dimension1 : 1;
				}

				return result;
			}
		}

		public override bool IsScreen => isScreen;
	}
}
