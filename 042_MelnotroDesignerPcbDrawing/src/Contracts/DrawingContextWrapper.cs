// The drawing designer's own drawing context base, which no file of the tree held: written from its
// callers in this part (the SVG, DXF and bitmap contexts derive from it; the designer's renderer draws
// a document's items through it).
using System;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public abstract class DrawingContextWrapper
    {
        /// <summary>
        /// The layer drawn on until a caller sets another.
        /// </summary>
        public const uint DefaultLayerIndex = 0;

        public abstract bool IsScreen { get; }
        public abstract bool IsExport { get; }
        public abstract bool IsPdf { get; }
        public abstract bool IsSnap { get; }
        public abstract bool SupportsClipping { get; }
        public abstract bool IsWpf { get; }

        public abstract StreamGeometryWrapper CreateStreamGeometry();

        public abstract void DrawArc(Rect rect, double startAngle, double sweepAngle, LineStyle lineStyle, FillStyle fillStyle);

        public abstract void DrawBitmap(Rect rect, System.Drawing.Bitmap bitmap, ref IDisposable cache);

        public abstract void DrawLine(Point p1, Point p2, LineStyle lineStyle,
            PenLineCap startLineCap = PenLineCap.Round, PenLineCap endLineCap = PenLineCap.Round);

        public abstract void DrawRectangle(Rect rect, LineStyle lineStyle, FillStyle fillStyle);

        public abstract void DrawRoundedRectangle(Rect rect, Size radius, LineStyle lineStyle, FillStyle fillStyle);

        public abstract void DrawText(string text, Point location, FontStyle font, Color color,
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, VerticalAlignment verticalAlignment = VerticalAlignment.Top,
            double? maxTextWidth = null, double? maxTextHeight = null);

        public abstract void PushClip(StreamGeometryWrapper clip);

        public abstract void PopClip();

        /// <summary>
        /// What follows is drawn on that layer (a context that keeps no layers draws on as before).
        /// </summary>
        public virtual void SetLayer(uint layerIndex, bool stencilInverted = false)
        {
        }

        /// <summary>
        /// What follows cuts the layer out, until StartDrawingVisible.
        /// </summary>
        public virtual void StartDrawingStencil()
        {
        }

        public virtual void StartDrawingVisible()
        {
        }

        /// <summary>
        /// Each push returns the scope that pops the transform again when disposed.
        /// </summary>
        public IDisposable PushTransform(Transform transform)
        {
            PushTransformInScope(transform);
            return new TransformScope(this);
        }

        public IDisposable PushTranslateTransform(Point offset)
        {
            PushTranslateTransformInScope(offset.X, offset.Y);
            return new TransformScope(this);
        }

        protected abstract void PushTransformInScope(Transform transform);
        protected abstract void PushTranslateTransformInScope(double x, double y);
        protected abstract void PushRotateTransformInScope(double angleInDegrees, double centerX, double centerY);
        protected abstract void PushScaleTransformInScope(double x, double y);
        protected abstract void PopTransformInScope();

        private sealed class TransformScope : IDisposable
        {
            private DrawingContextWrapper context;

            public TransformScope(DrawingContextWrapper context)
            {
                this.context = context;
            }

            public void Dispose()
            {
                context?.PopTransformInScope();
                context = null;
            }
        }
    }
}
