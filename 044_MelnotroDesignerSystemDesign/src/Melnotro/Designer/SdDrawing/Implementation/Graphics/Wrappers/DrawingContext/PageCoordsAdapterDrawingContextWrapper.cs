/*
 * Takes drawing calls in page coordinates and converts them to canvas coordinates through the page
 * renderer before passing them to another DrawingContextWrapper. Points and rectangles are mapped
 * with PointOnPageToCanvas and RectOnPageToCanvas. Angles, radii, styles, bitmaps and clips pass
 * through unchanged. Transform pushes are also adapted: translations and rotation centres are
 * converted, while scale factors and raw transforms are passed on as they are. Transform and clip
 * pushes and pops go straight to the inner context, so it keeps the matching stacks.
 */
#region Using directives

using System.ComponentModel.Composition; 
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using HorizontalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment;
using VerticalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment;

#endregion

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext
{
	public class PageCoordsAdapterDrawingContextWrapper : DrawingContextWrapper
	{
		#region Fields
		/// <summary>
		/// This field is filled only by MEF composition, since the constructor does not set it.
		/// DrawText uses it, so the instance must be composed before text is drawn.
		/// </summary>
		[Import]
		private ITextCachingService textCachingService;
		#endregion

		#region Constructors

			public PageCoordsAdapterDrawingContextWrapper(DrawingContextWrapper realContext, IDrawingPageRenderer pageRenderer)
        {
			RealContext = realContext;
			PageRenderer = pageRenderer;
        }
        #endregion

        public DrawingContextWrapper RealContext { get;  private set; }
		public IDrawingPageRenderer PageRenderer { get;  private set; }
		#region Methods
		public override void PushTranslateTransform(double x, double y)
		{
			// The translation offset is converted as the difference of two converted points, so any
			// origin shift made by the page-to-canvas mapping cancels out of the offset.
			var canvaOffset = PageRenderer.PointOnPageToCanvas(new Point(x, y)) - PageRenderer.PointOnPageToCanvas(new Point(0, 0));
			// The converted offset is pushed through this class's PushTransform, which forwards it
			// to RealContext.
			PushTransform(new TranslateTransform(canvaOffset.X, canvaOffset.Y));
		}

		public override void PushScaleTransform(double x, double y)
		{
            // Scale factors are not converted. A factor of 2 stays 2 whatever the page-to-canvas
            // mapping is.
            PushTransform(new ScaleTransform(x, y));
        }

		public override void PushRotateTransform(double angleInDegrees, double centerX, double centerY)
		{
            // Only the rotation centre is mapped to the canvas. The angle in degrees is passed
            // through unchanged.
            var centerPoint = PageRenderer.PointOnPageToCanvas(new Point(centerX, centerY));
            PushTransform(new RotateTransform(angleInDegrees, centerPoint.X, centerPoint.Y));
        }
        /// <summary>
        /// The transform is forwarded unchanged and is assumed to already be in canvas coordinates.
        /// </summary>
        public override void PushTransform(Transform transform)
        {
            RealContext.PushTransform(transform);
        }

		public override void PopTransform()
		{
			RealContext.PopTransform();
		}

		public override void DrawArc(Rect rect, double startAngle, double sweepAngle, LineStyle lineStyle, FillStyle? fillStyle)
		{
			// Start and sweep angles are passed through unchanged; only the bounding rectangle is
			// converted.
			RealContext.DrawArc(PageRenderer.RectOnPageToCanvas(rect), startAngle, sweepAngle, lineStyle, fillStyle);
		}


		public override void DrawLine(Point p1, Point p2, LineStyle lineStyle)
		{
			RealContext.DrawLine(PageRenderer.PointOnPageToCanvas(p1), PageRenderer.PointOnPageToCanvas(p2), lineStyle);
		}


		public override void DrawRectangle(Rect rect, LineStyle lineStyle, FillStyle? fillStyle)
		{
			RealContext.DrawRectangle(PageRenderer.RectOnPageToCanvas(rect), lineStyle, fillStyle);
		}

		public override void DrawGlyph(Rect rect, BaseGlyph glyph, LineStyle lineStyle, FillStyle? fillStyle)
		{
			RealContext.DrawGlyph(PageRenderer.RectOnPageToCanvas(rect), glyph, lineStyle, fillStyle);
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
			// The text is measured here only to get its height; RealContext receives the original
			// text and options and lays the text out again itself.
			var formattedText = textCachingService.GetFormattedText(text, font, color, horizontalAlignment, maxTextWidth, maxTextHeight);
			// The location is moved up by the text height in page units before conversion. With
			// location (10, 50) and height 12, the point converted is (10, 38).
			RealContext.DrawText(text, PageRenderer.PointOnPageToCanvas(location - new Vector(0, formattedText.Height)), font, color, horizontalAlignment, verticalAlignment, maxTextWidth, maxTextHeight);
		}

		public override void DrawRoundedRectangle(Rect rect, Size radius, LineStyle lineStyle, FillStyle? fillStyle)
		{
			// Only the rectangle is converted; the corner radius is passed in its original units.
			RealContext.DrawRoundedRectangle(PageRenderer.RectOnPageToCanvas(rect), radius, lineStyle, fillStyle);
		}

		public override void DrawBitmap(Rect rect, System.Drawing.Bitmap bitmap)
		{
			RealContext.DrawBitmap(PageRenderer.RectOnPageToCanvas(rect), bitmap);
		}

		public override void PushClip(StreamGeometryWrapper clip)
		{
			// Clip geometry is forwarded without conversion to canvas coordinates.
			RealContext.PushClip(clip);
        }

		public override void PopClip()
		{
			RealContext.PopClip();
        }

		public override bool IsScreen
		{
			get
			{
				// Screen or non-screen output is decided by the inner context.
				return RealContext.IsScreen;
			}
		}
		#endregion
	}
}
