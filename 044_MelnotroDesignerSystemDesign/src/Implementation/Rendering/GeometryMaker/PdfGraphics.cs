/*
 * Routes the drawing interface onto a PdfSharp XGraphics, so that shapes, images and text become
 * PDF page content. Pens and brushes are turned into PdfSharp objects on every call, using colour,
 * zoomed width, join and dash data. PushTransform, SetPdfTransform, GetRotation and DrawImage
 * share two stacks. One stack holds the accumulated System.Numerics product, which is read to find
 * the quarter-turn rotation. The other holds the PDF transform saved before each push, which is
 * restored when the push is disposed. Text is measured with the text caching service rather than
 * PdfSharp, and several interface members do nothing here.
 */
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Numerics;
using System.Windows.Media.Imaging;
using Image = System.Drawing.Image;
using Point = System.Windows.Point;

namespace Melnotro.Designer.SystemDesign.Implementation.Rendering.GeometryMaker
{
    using Math = System.Math;
    public class PdfGraphics : I2DGraphics
    {
        private readonly Melnotro.Designer.SdDrawing.Interfaces.Graphics.ITextCachingService textCachingService;
        private readonly XGraphics pdf;

        public bool? ForcedAntiAliasing { get; set; }

        /// <summary>
        /// Each entry is pushed alongside one in pdfOnlyTransforms, so the two stacks always have
        /// the same count. The top entry is the product GetRotation reads, and an empty stack means
        /// no rotation.
        /// </summary>
        private readonly Stack<Matrix3x2> transforms = new();
        /// <summary>
        /// Holds the PDF transform in effect just before each PushTransform. Disposing the push
        /// pops it back into the PDF, and DrawImage reads the top entry.
        /// </summary>
        private readonly Stack<XMatrix> pdfOnlyTransforms = new();

        /// <summary>
        /// Near horizontal and vertical alignment make the point given to DrawString the top-left
        /// corner of the text, not its baseline.
        /// </summary>
        private XStringFormat defaultFormat = new XStringFormat
        {
            Alignment = XStringAlignment.Near,
            LineAlignment = XLineAlignment.Near
        };

        public PdfGraphics(XGraphics pdf, ITextCachingService textCachingService)
        {
            this.pdf = pdf;
            this.textCachingService = textCachingService;
        }

        /// <summary>
        /// Groups add no PDF structure, so opening one has no effect on the page.
        /// </summary>
        public void BeginGroup(GeometryItemsGroup geometryGroup, string parameters)
        {
        }



        /// <summary>
        /// MiterOrBevel also maps to Miter, and the 10 miter limit set in GetPdfPen governs where
        /// it turns into a bevel. Bevel and any other value fall to Bevel.
        /// </summary>
        private XLineJoin ConvertLineJoin(SharpDX.Direct2D1.LineJoin lineJoin)
        {
            switch (lineJoin)
            {
                case SharpDX.Direct2D1.LineJoin.Miter:
                case SharpDX.Direct2D1.LineJoin.MiterOrBevel:
                    return XLineJoin.Miter;
                case SharpDX.Direct2D1.LineJoin.Round:
                    return XLineJoin.Round;
                default:
                    return XLineJoin.Bevel;
            }
        }

        /// <summary>
        /// Builds a new pen on each call, with round caps and the pen's zoomed width. A WpfPenInfo
        /// uses its WPF dash pattern as it stands, and a null pattern leaves it solid even if
        /// DashPattern is set. Other pens dash only when DashPattern has two or more entries, so a
        /// single entry stays solid.
        /// </summary>
        private XPen GetPdfPen(PenInfo pen)
        {
            var pdfPen = new XPen(XColor.FromArgb(pen.Color.A, pen.Color.R, pen.Color.G, pen.Color.B))
            {
                Width = pen.ZoomedWidth,
                LineCap = XLineCap.Round,
                LineJoin = ConvertLineJoin(pen.LineJoin),
                MiterLimit = 10,
            };

            if (pen is WpfPenInfo wpfPen)
            {
                if (wpfPen.WpfDashPattern != null)
                {
                    pdfPen.DashStyle = XDashStyle.Custom;
                    pdfPen.DashPattern = wpfPen.WpfDashPattern;
                }
            }
            else if (pen.DashPattern != null && pen.DashPattern.Length > 1)
            {
                pdfPen.DashStyle = XDashStyle.Custom;
                pdfPen.DashPattern = pen.DashPattern.Select(dash => (double) dash).ToArray();
            }


            return pdfPen;
        }

        /// <summary>
        /// Only the brush colour, alpha included, is used, and the result is always a solid brush.
        /// </summary>
        private XBrush GetPdfBrush(BrushInfo brush)
        {
            return new XSolidBrush(XColor.FromArgb(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B));
        }

        /// <summary>
        /// The arc's bounds are centred on the given point. For example, centre (50,40), width 20
        /// and height 10 give the rectangle (40,35,20,10). Equal start and end angles give a sweep
        /// of 0, not a full ellipse.
        /// </summary>
        public void DrawArc(PenInfo pen, float centerX, float centerY, float width, float height, float startAngle,
            float endAngle, ref IDisposable cacheItem)
        {
            var rectangle = new XRect
            {
                X = centerX - width / 2,
                Y = centerY - height / 2,
                Width = width,
                Height = height
            };

            var pdfStartAngle = startAngle;

            // Normalises the end-minus-start difference into 0..359. For example, start 10 and end
            // 250 give 240, and start 300 and end 30 give 90.
            var delta = (endAngle - startAngle + 360) % 360;

            // PdfSharp takes a start angle and a sweep angle, not an end angle, so the sweep is
            // the normalised difference above.
            pdf.DrawArc(GetPdfPen(pen), rectangle, pdfStartAngle, delta);

        }

        /// <summary>
        /// Unlike DrawArc, x and y here are the top-left corner of the ellipse's bounding box.
        /// </summary>
        public void DrawEllipse(PenInfo pen, float x, float y, float width, float height)
        {
            pdf.DrawEllipse(GetPdfPen(pen), x, y, width, height);
        }

        /// <summary>
        /// The rotation applies only for this method's scope, through the using declaration. The
        /// GDI handle from GetHbitmap is deleted in the finally block even when creating the
        /// BitmapSource throws.
        /// </summary>
        private XImage ConvertImage(Bitmap bitmap, Rt_Schematic.TRotationBy90 rotation)
        {
            using var _ = GeometryUtils.RotateImageWithScopedUndo(bitmap, rotation);
            var handle = bitmap.GetHbitmap();
            BitmapSource source;
            try
            {
                source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, System.Windows.Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                Melnotro.Designer.SdDrawing.Implementation.Native.NativeMethods.DeleteObject(handle);
            }
            return Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.PdfSharpConversions.ToXImage(source);
        }

        /// <summary>
        /// Takes the angle of the accumulated matrix's x axis. For a 90° rotation, M11 is 0 and M12
        /// is 1, so Atan2 gives π/2, and GetOrthogonalRotation turns that into a quarter-turn
        /// value.
        /// </summary>
        private Rt_Schematic.TRotationBy90 GetRotation()
        {
            if (transforms.Count == 0)
            {
                return Rt_Schematic.TRotationBy90.eRotate0;
            }

            var transform = transforms.Peek();
            return GeometryUtils.GetOrthogonalRotation((float)Math.Atan2(transform.M12, transform.M11));
        }

        /// <summary>
        /// Images that are not Bitmaps are skipped without drawing. For a rotated transform the
        /// pixels are rotated first, and the PDF transform is switched for the one saved before the
        /// innermost push, so that matrix does not act on the image again. The box is then swapped
        /// and shifted to match.
        /// </summary>
        public void DrawImage(
            Image image,
            float x,
            float y,
            float width,
            float height,
            float alpha,
            ref IDisposable cacheItem)
        {
            var bitmap = image as Bitmap;
            if (bitmap == null)
                return;

            var rotation = GetRotation();
            using (var pdfImage = ConvertImage(bitmap, rotation))
            {
                // The PDF transform is saved here so it can be put back after drawing, whether or
                // not it was switched.
                var tempMatrix = pdf.Transform;
                if (rotation != Rt_Schematic.TRotationBy90.eRotate0)
                {
                    // Enumerating a Stack starts at its top, so ElementAt(0) is the most recently
                    // saved PDF transform. A non-zero rotation means transforms is not empty, so
                    // this stack is not empty either.
                    SetPdfTransform(pdfOnlyTransforms.ElementAt(0));
                    if (rotation is Rt_Schematic.TRotationBy90.eRotate90 or Rt_Schematic.TRotationBy90.eRotate270)
                    {
                        (width, height) = (height, width);
                    }
                    // For example, with x=10, y=20, width 30 and height 40, eRotate90 swaps the
                    // box to 40×30 and moves y to 60. With the same input, eRotate180 moves the
                    // corner to (40,60).
                    switch (rotation)
                    {
                        case Rt_Schematic.TRotationBy90.eRotate90:
                            y += width;
                            break;
                        case Rt_Schematic.TRotationBy90.eRotate180:
                            x += width;
                            y += height;
                            break;
                        case Rt_Schematic.TRotationBy90.eRotate270:
                            x += height;
                            break;
                        default:
                            break;
                    }
                }


                pdf.DrawImage(
                    pdfImage,
                    x,
                    y,
                    width,
                    height);

                SetPdfTransform(tempMatrix);
            }
        }

        public void DrawImage(
            Image image,
            SharpDX.Mathematics.Interop.RawRectangleF source,
            SharpDX.Mathematics.Interop.RawRectangleF dest,
            float alpha,
            ref IDisposable cacheItem)
        {
            // Turns the destination's edges into a position and a size. For example, Left 5, Top
            // 8, Right 25 and Bottom 18 give x 5, y 8 and size 20×10.
            DrawImage(image, dest.Left, dest.Top, dest.Right - dest.Left, dest.Bottom - dest.Top, alpha, ref cacheItem);
        }

        public void DrawLine(PenInfo pen, float x1, float y1, float x2, float y2)
        {
            pdf.DrawLine(GetPdfPen(pen), x1, y1, x2, y2);
        }

        public void DrawLines(PenInfo pen, SharpDX.Mathematics.Interop.RawVector2[] points)
        {
            // Draws one open polyline through the points in array order.
            pdf.DrawLines(GetPdfPen(pen), points.Select(point => new XPoint(point.X, point.Y)).ToArray());
        }

        public void DrawLines(PenInfo pen, SharpDX.Mathematics.Interop.RawVector2[] points, ref IDisposable cacheItem)
        {
            pdf.DrawLines(GetPdfPen(pen), points.Select(point => new XPoint(point.X, point.Y)).ToArray());
        }

        public void DrawPolygons(
            PenInfo pen,
            SharpDX.Mathematics.Interop.RawVector2[][] points,
            ref IDisposable cacheItem)
        {
            // Each inner array is outlined as its own closed polygon, with a new pen for each.
            for (int i = 0; i < points.Length; i++)
            {
                pdf.DrawPolygon(GetPdfPen(pen), points[i].Select(point => new XPoint(point.X, point.Y)).ToArray());
            }
        }

        public void DrawRectangle(PenInfo pen, float x1, float y1, float x2, float y2)
        {
            // x1 and y1 give the corner, and the size is the absolute difference of the
            // coordinates. For example, (10,10) and (40,30) give a 30×20 rectangle at (10,10).
            pdf.DrawRectangle(GetPdfPen(pen), x1, y1, Math.Abs(x1 - x2), Math.Abs(y1 - y2));
        }

        public void DrawRoundedRectangle(PenInfo pen, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
        {
            // PdfSharp takes the width and height of the corner ellipse, so each radius is
            // doubled. A radius of 4 becomes 8.
            pdf.DrawRoundedRectangle(GetPdfPen(pen), x1, y1, Math.Abs(x1 - x2), Math.Abs(y1 - y2), cornerXRadius * 2, cornerYRadius * 2);
        }

        private XFontStyleEx GetPdfFontStyle(FontInfo font)
        {
            // The flags add up, so a bold italic font yields Bold | Italic.
            XFontStyleEx xFontStyle = XFontStyleEx.Regular;

            if (font.Italic)
            {
                xFontStyle |= XFontStyleEx.Italic;
            }

            if (font.Bold)
            {
                xFontStyle |= XFontStyleEx.Bold;
            }

            if (font.Underline)
            {
                xFontStyle |= XFontStyleEx.Underline;
            }

            if (font.Strikout)
            {
                xFontStyle |= XFontStyleEx.Strikeout;
            }

            return xFontStyle;
        }

        private XFont GetPdfFont(FontInfo font)
        {
            // Uses TransformedSize and Unicode encoding, and builds a new XFont on every call.
            return new XFont(font.FontName, font.TransformedSize, GetPdfFontStyle(font),
                new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default));
        }

        /// <summary>
        /// Measures text for PdfSharp by rebuilding decoration flags from the XFont. It then asks
        /// the text caching service for black, left-aligned formatted text in that family and size,
        /// and returns its width and height.
        /// </summary>
        private PdfSharp.Drawing.XSize MeasureStringCallback(
            string text,
            PdfSharp.Drawing.XFont font)
        {
            FontDecorationFlags decorations = FontDecorationFlags.None;

            if (font.Bold)
            {
                decorations |= FontDecorationFlags.Bold;
            }

            if (font.Italic)
            {
                decorations |= FontDecorationFlags.Italic;
            }

            if (font.Strikeout)
            {
                decorations |= FontDecorationFlags.StrikeOut;
            }

            if (font.Underline)
            {
                decorations |= FontDecorationFlags.Underline;
            }

            IFormattedText formattedText = textCachingService.GetFormattedText(
                text,
                new Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle
                {
                    FamilyName = font.FontFamily.Name,
                    Decorations = decorations,
                    Size = font.Size
                },

                System.Windows.Media.Colors.Black,
                HorizontalAlignment.Left
            );

            return new PdfSharp.Drawing.XSize(formattedText.Width, formattedText.Height);
        }

        public void DrawString(string s, FontInfo font, BrushInfo brush, float x, float y, ref IDisposable cacheItem)
        {
            // Unrotated text is drawn at its anchor with the default top-left format.
            if (font.TransformedRotation == 0)
            {
                pdf.DrawString(s, GetPdfFont(font), GetPdfBrush(brush), new XPoint(x, y), defaultFormat);
            }
            else
            {
                var point = new XPoint(x, y);
                // The anchor is mapped through the current PDF transform, so the rotation pivots
                // on where the anchor sits after the existing transform. Degrees become radians,
                // so 90 gives π/2.
                point = pdf.Transform.Transform(point);
                // Disposing the pushed rotation at the end of the using block restores the earlier
                // PDF transform before the next draw call.
                using (PushTransform(
                           Matrix3x2.CreateRotation((float) (font.TransformedRotation * Math.PI / 180),
                               new System.Numerics.Vector2((float) point.X, (float) point.Y))))
                {
                    pdf.DrawString(s, GetPdfFont(font), GetPdfBrush(brush), new XPoint(x, y), defaultFormat);

                }
            }
        }

        public void EndDraw()
        {
        }

        public void EndGroup()
        {
        }

        public void FillEllipse(BrushInfo brush, float x, float y, float width, float height)
        {
            // x and y are the top-left corner of the bounding box, as in DrawEllipse.
            pdf.DrawEllipse(GetPdfBrush(brush), x, y, width, height);
        }

        public void FillPolygons(BrushInfo brush, SharpDX.Mathematics.Interop.RawVector2[][] points, FillMode fillMode,
            ref IDisposable cacheItem)
        {
            // Each inner array is filled as a separate polygon with the Alternate (even-odd) rule.
            for (int i = 0; i < points.Length; i++)
            {
                pdf.DrawPolygon(GetPdfBrush(brush),
                    points[i].Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
            }
        }

        public void FillRectangle(BrushInfo brush, float x1, float y1, float x2, float y2)
        {
            pdf.DrawRectangle(GetPdfBrush(brush), x1, y1, Math.Abs(x1 - x2), Math.Abs(y1 - y2));
        }

        public void FillRoundedRectangle(BrushInfo brush, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
        {
            pdf.DrawRoundedRectangle(GetPdfBrush(brush), x1, y1, Math.Abs(x1 - x2), Math.Abs(y1 - y2), cornerXRadius * 2, cornerYRadius * 2);
        }

        public IntPtr GetDC()
        {
            // A PDF surface has no device context, so a zero handle is returned.
            return IntPtr.Zero;
        }

        public void HandleResize()
        {
        }

        /// <summary>
        /// Builds decoration flags from bold, italic and underline. The caching service then lays
        /// out the text with the font name and the untransformed Size, and the resulting width and
        /// height are returned as floats.
        /// </summary>
        public SizeF MeasureString(string text, FontInfo font)
        {
            FontDecorationFlags decorations = FontDecorationFlags.None;

            if (font.Bold)
            {
                decorations |= FontDecorationFlags.Bold;
            }

            if (font.Italic)
            {
                decorations |= FontDecorationFlags.Italic;
            }
            if (font.Underline)
            {
                decorations |= FontDecorationFlags.Underline;
            }

            IFormattedText formattedText = textCachingService.GetFormattedText(
                text,
                new Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle
                {
                    FamilyName = font.FontName,
                    Decorations = decorations,
                    Size = font.Size
                },

                System.Windows.Media.Colors.Black,
                HorizontalAlignment.Left
            );

            return new SizeF((float) formattedText.Width, (float) formattedText.Height);
        }

        public IDisposable PushClip(float x1, float y1, float x2, float y2)
        {
            // Saves the graphics state so that disposing the returned object restores both the
            // clip and the transform in effect here. Nested clips must be disposed in reverse
            // order.
            var state = pdf.Save();
            // The corners may come in either order. For example, (40,30) and (10,10) give the
            // rectangle (10,10,30,20).
            pdf.IntersectClip(new XRect(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1)));
            return new EventDisposible(() => { pdf.Restore(state); });
        }

        /// <summary>
        /// Each entry keeps the product of all pushed matrices, with the new matrix applied before
        /// its parent in System.Numerics row-vector order. The returned object must be disposed in
        /// reverse push order, because disposing pops both stacks and restores the PDF transform
        /// saved here.
        /// </summary>
        /// <summary>
        /// Makes the PDF's transform the given one (PDFsharp 6 only multiplies it): the current
        /// transform's inverse is undone first.
        /// </summary>
        private void SetPdfTransform(XMatrix transform)
        {
            // Appending T⁻¹·S to the current transform T gives T·T⁻¹·S, which is S.
            var inverse = pdf.Transform;
            inverse.Invert();
            pdf.MultiplyTransform(inverse * transform, XMatrixOrder.Append);
        }

        public IDisposable PushTransform(Matrix3x2 transformMatrix)
        {
            // The PDF itself receives only the new matrix, appended to what it already has. The
            // product kept here exists for GetRotation.
            transforms.Push(transforms.Count > 0 ? Matrix3x2.Multiply(transformMatrix, transforms.Peek()) : transformMatrix);
            pdfOnlyTransforms.Push(pdf.Transform);

            var m = Matrix32ToXmatrix(transformMatrix);
            pdf.MultiplyTransform(m, XMatrixOrder.Append);
            return new EventDisposible(() =>
            {
                SetPdfTransform(pdfOnlyTransforms.Pop());
                transforms.Pop();
            });
        }

        /// <summary>
        /// Copies the six fields in the same order, since both types keep the linear part in the
        /// first two rows and the translation in the third.
        /// </summary>
        public static XMatrix Matrix32ToXmatrix(Matrix3x2 transformMatrix)
        {
            return new XMatrix(
                transformMatrix.M11,
                transformMatrix.M12,
                transformMatrix.M21,
                transformMatrix.M22,
                transformMatrix.M31,
                transformMatrix.M32);
        }

        public void ReleaseDC()
        {
        }

        /// <summary>
        /// Clip and transform resets do nothing here. Clips and transforms are undone only by
        /// disposing the objects returned from PushClip and PushTransform.
        /// </summary>
        public void ResetClip()
        {
        }

        public void ResetTransform()
        {
        }

        public void SetClip(float x1, float y1, float x2, float y2)
        {
        }

        /// <summary>
        /// The given matrix is not applied. Transforms reach the PDF only through PushTransform.
        /// </summary>
        public void SetTransform(Matrix transform)
        {
        }

        /// <summary>
        /// Drawing needs no setup, because the XGraphics is ready when it is passed to the
        /// constructor.
        /// </summary>
        public void StartDraw()
        {
        }
    }
}
