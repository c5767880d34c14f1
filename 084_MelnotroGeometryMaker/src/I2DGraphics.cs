using Melnotro.GeometryMaker.GeometryItem;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Numerics;
using System.Windows;

using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker
{
    /// <summary>
    /// Drawing backend contract; methods that take a ref cacheItem keep a device resource in it
    /// between calls, and the caller owns and disposes it.
    /// </summary>
    public interface I2DGraphics
    {
        /// <summary>
        /// cacheItem holds a backend resource that is reused until the caller disposes it and sets
        /// it to null.
        /// </summary>
        void DrawArc(PenInfo pen, float centerX, float centerY, float width, float height, float startAngle, float endAngle, ref IDisposable cacheItem);

        void DrawEllipse(PenInfo pen, float x, float y, float width, float height);

        void DrawImage(System.Drawing.Image image, float x, float y,
            float width, float height, float alpha, ref IDisposable cacheItem);

        void DrawImage(System.Drawing.Image image, RawRectangleF source,
            RawRectangleF dest, float alpha, ref IDisposable cacheItem);

        void DrawLine(PenInfo pen, float x1, float y1, float x2, float y2);

        void DrawLines(PenInfo pen, RawVector2[] points);
        void DrawLines(PenInfo pen, RawVector2[] points, ref IDisposable cacheItem);

        void DrawRectangle(PenInfo pen, float x1, float y1, float x2, float y2);

        /// <summary>
        /// Draws rectangle with rounded corners
        /// </summary>
        /// <param name="pen">Pen</param>
        /// <param name="x1">Left</param>
        /// <param name="y1">Top</param>
        /// <param name="x2">Right</param>
        /// <param name="y2">Bottom</param>
        /// <param name="cornerXRadius">Horizontal relative radius for corners. 0 - corners are squared, 1 - corners are half Widht/2 wide.</param>
        /// <param name="cornerYRadius">Vertical relative radius for corners. 0 - corners are squared, 1 - corners are half Height/2 high.</param>
        void DrawRoundedRectangle(PenInfo pen, float x1, float y1, float x2, float y2,
            float cornerXRadius, float cornerYRadius);

        /// <summary>
        /// Draws rectangle with rounded corners
        /// </summary>
        /// <param name="brush">Brush</param>
        /// <param name="x1">Left</param>
        /// <param name="y1">Top</param>
        /// <param name="x2">Right</param>
        /// <param name="y2">Bottom</param>
        /// <param name="cornerXRadius">Horizontal relative radius for corners. 0 - corners are squared, 1 - corners are half Widht/2 wide.</param>
        /// <param name="cornerYRadius">Vertical relative radius for corners. 0 - corners are squared, 1 - corners are half Height/2 high.</param>
        void FillRoundedRectangle(BrushInfo brush, float x1, float y1, float x2, float y2,
            float cornerXRadius, float cornerYRadius);

        void DrawString(string s, FontInfo font, BrushInfo brush,
            float x, float y, ref IDisposable cacheItem);

        void FillEllipse(BrushInfo brush, float x, float y, float width, float height);

        void DrawPolygons(PenInfo pen, RawVector2[][] points, ref IDisposable cacheItem);
        void FillPolygons(BrushInfo brush, RawVector2[][] points, System.Drawing.Drawing2D.FillMode fillMode, ref IDisposable cacheItem);

        void FillRectangle(BrushInfo brush, float x1, float y1, float x2, float y2);

        /// <summary>
        /// Gives the size of the string laid out with the given font.
        /// </summary>
        SizeF MeasureString(string text, FontInfo font);

        void ResetClip();

        void ResetTransform();

        void SetTransform(Matrix transform);

        /// <summary>
        /// Clip drawings 
        /// </summary>
        /// <param name="x1">in screen coordinates</param>
        /// <param name="y1">in screen coordinates</param>
        /// <param name="x2">in screen coordinates</param>
        /// <param name="y2">in screen coordinates</param>
        void SetClip(float x1, float y1, float x2, float y2);

        /// <summary>
        /// Returns transform item, which should be disposed at the and of region
        /// </summary>
        IDisposable PushTransform(Matrix3x2 transform);

        /// <summary>
        /// Returns clip item, which should be disposed at the and of region
        /// </summary>
        IDisposable PushClip(float x1, float y1, float x2, float y2);

        /// <summary>
        /// StartDraw and EndDraw frame each drawing pass.
        /// </summary>
        void StartDraw();

        void EndDraw();

        void HandleResize();

        /// <summary>
        /// Each GetDC call must be paired with ReleaseDC.
        /// </summary>
        IntPtr GetDC();

        void ReleaseDC();

        /// <summary>
        /// BeginGroup and EndGroup bracket the drawing of one group; parameters are passed on to
        /// the backend.
        /// </summary>
        void BeginGroup(GeometryItemsGroup geometryGroup, string parameters);

        void EndGroup();

        /// <summary>
        /// Null leaves the backend's own anti-aliasing choice in place; true or false forces it.
        /// </summary>
        bool? ForcedAntiAliasing { get; set; }
    }
}
