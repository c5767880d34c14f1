/*
 * Renders drawing calls as SVG text and writes the finished document to a file. Body elements
 * collect in svgString, while svgDocument receives the XML header from StartDraw and the pattern
 * definitions that BrushToString creates on first use; EndDraw closes the definitions, appends the
 * body and writes the file, so StartDraw must come first and EndDraw last. Points pass through the
 * top of a stack of composed transforms, and lengths such as radii, stroke widths and font sizes
 * are multiplied by the scale GetSizeScaleFactor reads from that matrix. PushTransform and
 * PushClip return disposables that must be disposed in reverse order to keep the stacks and nested
 * g elements matched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using SharpDX.Mathematics.Interop;
using RectangleF = System.Drawing.RectangleF;
using TRotationBy90 = Rt_Schematic.TRotationBy90;

namespace Melnotro.GeometryMaker.SVG;

using Melnotro.GeometryMaker.GeometryItem;
using System.Globalization;
using System.IO;
using System.Numerics;

public class SvgGraphics : I2DGraphics, IDisposable
{
    private readonly String filename;
    private readonly float svgWidth;
    private readonly float svgHeight;
    private readonly string rootId;
    /// <summary>
    /// Holds the header and pattern defs; EndDraw appends the body after them, so defs always
    /// precede the elements that use them.
    /// </summary>
    private readonly StringBuilder svgDocument = new StringBuilder();
    private readonly StringBuilder svgString = new StringBuilder();

    /// <summary>
    /// Counts every clip pushed so each ClipRect id is unique; currentClipCount is the number of
    /// clips still open.
    /// </summary>
    private int totalClipCount;
    private int currentClipCount;
    /// <summary>
    /// Number of pattern definitions written; the first one also opens the defs element that
    /// EndDraw closes.
    /// </summary>
    private int patternCount;
    private readonly Stack<int> activeClips = new Stack<int>();
    /// <summary>
    /// Each entry is already the product of all pushed matrices, so only the top one is ever
    /// applied.
    /// </summary>
    private readonly Stack<Matrix3x2> transforms = new Stack<Matrix3x2>();

    public SvgGraphics(string filename, float svgWidth, float svgHeight, string rootId)
    {
        this.filename = filename;
        this.svgWidth = svgWidth;
        this.svgHeight = svgHeight;
        this.rootId = rootId;
    }

    public bool? ForcedAntiAliasing { get; set; }

    /// <summary>
    /// Maps a point through the combined transform; with an empty stack the point comes back
    /// unchanged.
    /// </summary>
    private void ApplyTransformXy(float x, float y, out float resX, out float resY)
    {
        if (transforms.Count > 0)
        {
            var transformMatrix = transforms.Peek();
            var pout = Vector2.Transform(new Vector2(x, y), transformMatrix);
            resX = pout.X;
            resY = pout.Y;
        } 
        else
        {
            resX = x;
            resY = y;
        }
    }

    /// <summary>
    /// Places an image under the current transform, allowing only quarter-turn rotations. The angle
    /// comes from the matrix's first row and is snapped by GetOrthogonalRotation; for 90 and 270
    /// width and height swap. The transformed (x, y) is then no longer the top-left corner, so it
    /// is moved back by the scaled size: with rotation 90 and scale 1, a 10x20 image mapped to
    /// (100,50) gets width 20, height 10 and X 80. Width and Height are returned unscaled.
    /// </summary>
    private GeometryUtils.TransformParameters ApplyImageTransform(float x, float y, float imgWidth, float imgHeight)
    {
        if (transforms.Count == 0)
        {
            return new GeometryUtils.TransformParameters {
                Height = imgHeight,
                Width = imgWidth,
                X = x,
                Y = y, 
            };
        }
        var transformMatrix = transforms.Peek();
        var pOut = Vector2.Transform(new Vector2(x, y), transformMatrix);
        var scale = GetSizeScaleFactor();
        var rotation = GeometryUtils.GetOrthogonalRotation((float)Math.Atan2(transformMatrix.M12, transformMatrix.M11));
        var isSpin = rotation is TRotationBy90.eRotate90 or TRotationBy90.eRotate270;
        var result = new GeometryUtils.TransformParameters
        {
            Rotation = rotation,
            Width = isSpin ? imgHeight : imgWidth,
            Height = isSpin ? imgWidth: imgHeight,
            X = pOut.X,
            Y = pOut.Y,
        };

        switch (result.Rotation)
        {
            case TRotationBy90.eRotate90:
                result.X -= result.Width * scale;
                break;
            case TRotationBy90.eRotate180:
                result.X -= result.Width * scale;
                result.Y -= result.Height * scale;
                break;
            case TRotationBy90.eRotate270:
                result.Y -= result.Height * scale;
                break;
        }
        return result;
    }

    /// <summary>
    /// Measures how long a unit step along x becomes under the current transform; translation
    /// cancels in the difference. A matrix that scales by 2 and rotates 90 degrees gives 2, and an
    /// empty stack gives 1. Only the x axis is measured, so a different y scale is not reflected.
    /// </summary>
    private float GetSizeScaleFactor()
    {
        ApplyTransformXy(1, 0, out var resX1Zero, out var resX1One);
        ApplyTransformXy(0, 0, out var resX2Zero, out var resX2One);
        var dx = resX2Zero - resX1Zero;
        var dy = resX2One - resX1One;
        return (float)Math.Sqrt(dx * dx + dy * dy);
    }

    private string GetArcStr(float centerX, float centerY, float r1, float r2, float startAngle, float endAngle)
    {
        Point point1 = GeometryUtils.GetPointFromAngleForEllipse(centerX, centerY, r1, r2, endAngle);
        Point point2 = GeometryUtils.GetPointFromAngleForEllipse(centerX, centerY, r1, r2, startAngle);
        ApplyTransformXy(point1.X, point1.Y, out var x1, out var y1);
        ApplyTransformXy(point2.X, point2.Y, out var x2, out var y2);
            
        // Angles are negated and the end is raised in 360-degree steps until it is not below the
        // start, giving the span for the large-arc flag: start 10 and end 300 become -10 and -300,
        // then 60, a span of 70, so the flag is 0.
        var endAngle1 = -endAngle;
        var startAngle1 = -startAngle;
        while (endAngle1 < startAngle1)
        {
            endAngle1 += 360f;
        }

        var large = endAngle1 - startAngle1 > 180 ? 1 : 0;
        var scale = GetSizeScaleFactor();
        // The path moves to the end-angle point and sweeps with flag 1 to the start-angle point;
        // both radii get the scale factor.
        return $@"M{x1.ToInvariantStr()},{y1.ToInvariantStr()} A{(r1 * scale).ToInvariantStr()},{(r2 * scale).ToInvariantStr()} 0 {large},1 {x2.ToInvariantStr()},{y2.ToInvariantStr()}";
    }

    public void DrawArc(PenInfo pen, float centerX, float centerY, float width, float height, float startAngle, float endAngle, ref IDisposable cacheItem)
    {
        // When both angles normalize to the same value, an SVG arc would have identical endpoints
        // and draw nothing, so a whole ellipse is written instead.
        if (GeometryUtils.IsApproximatelyEqual(GeometryUtils.NormalizeAngle(startAngle), GeometryUtils.NormalizeAngle(endAngle), 0.0001f))
        {
            ApplyTransformXy(centerX, centerY, out var resX, out var resY);
            var scale = GetSizeScaleFactor();
            svgString.AppendFormat("<ellipse cx=\"{0}\" cy=\"{1}\" rx=\"{2}\" ry=\"{3}\" {4}/>", resX.ToInvariantStr(), resY.ToInvariantStr(), (width / 2 * scale).ToInvariantStr(), (height / 2 * scale).ToInvariantStr(), PenToString(pen));
        }
        else
        {
            var arcStr = GetArcStr(centerX, centerY, width / 2, height / 2, startAngle, endAngle);
            svgString.AppendFormat("<path{0} {1} d=\"{2}\"/>", PenToString(pen), String.Empty, arcStr);
        }

        svgString.AppendLine(); 
    }

    /// <summary>
    /// x and y are the center; no fill attribute is written, so the root's fill none leaves the
    /// ellipse unfilled.
    /// </summary>
    public void DrawEllipse(PenInfo pen, float x, float y, float width, float height)
    {
        ApplyTransformXy(x, y, out var resX, out var resY);
        var scale = GetSizeScaleFactor();
        svgString.AppendFormat("<ellipse cx=\"{0}\" cy=\"{1}\" rx=\"{2}\" ry=\"{3}\" {4}/>", resX.ToInvariantStr(), resY.ToInvariantStr(), (width / 2 * scale).ToInvariantStr(), (height / 2 * scale).ToInvariantStr(), PenToString(pen));
    }

    /// <summary>
    /// Encodes the image as a base64 PNG data URI; the scope from RotateImageWithScopedUndo is held
    /// across the save and disposed when the method returns.
    /// </summary>
    private string ImageToPngString(Image image, TRotationBy90 rotation)
    {
        using var ms = new MemoryStream();
        using var _ = GeometryUtils.RotateImageWithScopedUndo(image, rotation);
        image.Save(ms, ImageFormat.Png);
        var imData = ms.ToArray();
        return "data:image/png;base64," + Convert.ToBase64String(imData);
    }

    public void DrawImage(Image image, float x, float y, float width, float height, float alpha, ref IDisposable cacheItem)
    {
        var transformParameters = ApplyImageTransform(x, y, width, height);
        var scale = GetSizeScaleFactor();
        // Size is scaled here, after ApplyImageTransform has already used the scale to shift the
        // origin.
        transformParameters.Width *= scale;
        transformParameters.Height *= scale;


        svgString.AppendFormat("<image x = \"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" xlink:href=\"{4}\"/>",
                               transformParameters.X.ToInvariantStr(), transformParameters.Y.ToInvariantStr(), transformParameters.Width.ToInvariantStr(), transformParameters.Height.ToInvariantStr(), ImageToPngString(image, transformParameters.Rotation));
        svgString.AppendLine();
    }

    public void DrawImage(Image image, RawRectangleF source, RawRectangleF dest, float alpha, ref IDisposable cacheItem)
    {
        // Converts the destination rectangle's edges to a position and size and draws there.
        DrawImage(image, dest.Left, dest.Top, dest.Right - dest.Left, dest.Bottom - dest.Top, alpha, ref cacheItem);
    }

    public bool UseColorAlphaChannel { get; set; }

    /// <summary>
    /// Builds #RRGGBB and adds an alpha byte only when UseColorAlphaChannel is on and the color is
    /// not opaque: red with alpha 128 gives #FF0000, or #FF000080 with the flag set.
    /// </summary>
    private string ColorToString(Color color)
    {
        var result = new StringBuilder("#");
        result.Append(color.R.ToString("X2"));
        result.Append(color.G.ToString("X2"));
        result.Append(color.B.ToString("X2"));

        if (UseColorAlphaChannel && color.A != 255)
            result.Append(color.A.ToString("X2"));

        return result.ToString();
    }

    private string PenToString(PenInfo pen)
    {
        var colorStr = ColorToString(pen.Color);
        // A zero width means a hairline of 0.5px that stays fixed when the SVG is zoomed; other
        // widths use ZoomedWidth times the transform scale.
        var penWidth = pen.Width == 0 ? $" stroke=\"{colorStr}\" stroke-width=\"0.5px\" vector-effect=\"non-scaling-stroke\"" : $" stroke=\"{colorStr}\" stroke-width=\"{(pen.ZoomedWidth * GetSizeScaleFactor()).ToInvariantStr()}px\"";
        var penDashStyle = "";
        // Styles not listed, such as solid, add no dasharray.
        switch (pen.DashStyle)
        {
            case DashStyleInfo.Dash:
                penDashStyle = " stroke-dasharray=\"4\"";
                break;
            case DashStyleInfo.Dot:
                penDashStyle = " stroke-dasharray=\"2\"";
                break;
            case DashStyleInfo.DashDot:
                penDashStyle = " stroke-dasharray=\"4 2\"";
                break;
            case DashStyleInfo.DashDotDot:
                penDashStyle = " stroke-dasharray=\"4 2 2\"";
                break;
            case DashStyleInfo.Custom:
                penDashStyle = $" stroke-linecap=\"butt\" stroke-dasharray=\"{ConvertDashPattern(pen)}\"";
                break;
        }
        return penWidth + penDashStyle;
    }
    /// <summary>
    /// Custom dash entries are multiples of the pen width: pattern 2,1 with width 3 becomes "6,3".
    /// </summary>
    private string ConvertDashPattern(PenInfo pen)
    {
        var rescaledPattern = pen.DashPattern.Select(ratio => ratio * pen.Width);
        return string.Join(",", rescaledPattern.Select(x => x.ToString(CultureInfo.InvariantCulture)));
    }

    public void DrawLine(PenInfo pen, float x1, float y1, float x2, float y2)
    {
        ApplyTransformXy(x1, y1, out var resX1, out var resY1);
        ApplyTransformXy(x2, y2, out var resX2, out var resY2);
        svgString.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\"{4}/>", resX1.ToInvariantStr(), resY1.ToInvariantStr(), resX2.ToInvariantStr(), resY2.ToInvariantStr(), PenToString(pen));
        svgString.AppendLine();
    }

    public void DrawLines(PenInfo pen, RawVector2[] points, ref IDisposable cacheItem)
    {
        DrawLines(pen, points);
    }

    /// <summary>
    /// Emits one line element per consecutive pair, so n points give n-1 lines and fewer than two
    /// give none.
    /// </summary>
    public void DrawLines(PenInfo pen, RawVector2[] points)
    {
        for (var i = 0; i < points.Length - 1; i++)
        {
            DrawLine(pen, points[i].X, points[i].Y, points[i + 1].X, points[i + 1].Y);
        }
    }

    public void DrawRectangle(PenInfo pen, float x1, float y1, float x2, float y2)
    {
        ApplyTransformXy(x1, y1, out var resX1, out var resY1);
        ApplyTransformXy(x2, y2, out var resX2, out var resY2);
        // Corners are transformed separately and then ordered, so reversed corners still give
        // positive sizes: (10,20) and (0,5) give x 0, y 5, width 10, height 15.
        svgString.AppendFormat("<rect x = \"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"{4}{5}{6}/>",
            Math.Min(resX1, resX2).ToInvariantStr(), Math.Min(resY1, resY2).ToInvariantStr(), Math.Abs(resX1 - resX2).ToInvariantStr(), Math.Abs(resY1 - resY2).ToInvariantStr(), PenToString(pen), string.Empty, string.Empty);
        svgString.AppendLine();
    }

    public void DrawString(string s, FontInfo font, BrushInfo brush, float x, float y, ref IDisposable cacheItem)
    {
        DrawString(s, font, brush, x, y);
    }

    /// <summary>
    /// Joins two parts with the delimiter, dropping an empty side so no stray delimiter appears.
    /// </summary>
    private string AppendStr(string str1, string str2, string delimiter)
    {
        if (string.IsNullOrEmpty(str1))
            return str2;
        if (string.IsNullOrEmpty(str2))
            return str1;
        return str1 + delimiter + str2;
    }

    /// <summary>
    /// Underline, strikeout and bold together give text-decoration="underline line-through"
    /// font-weight="bold"; a plain font gives an empty string.
    /// </summary>
    private string GetTextStyle(FontInfo font)
    {
        var textDecoration = string.Empty;
        if (font.Underline || font.Strikout)
        {
            string TextDecorationStr = string.Empty;
            if (font.Underline)
                TextDecorationStr = "underline";
            if (font.Strikout)
                TextDecorationStr = AppendStr(TextDecorationStr, "line-through", " ");
            textDecoration = $"text-decoration=\"{TextDecorationStr}\"";
        }

        if (font.Bold)
            textDecoration = AppendStr(textDecoration, $"font-weight=\"bold\"", " ");
        if (font.Italic)
            textDecoration = AppendStr(textDecoration, $"font-style=\"italic\"", " ");
        return textDecoration;
    }

    /// <summary>
    /// Escapes XML markup characters, then removes characters XML does not allow. A valid surrogate
    /// pair is kept whole, an invalid pair is removed whole, and a lone surrogate fails IsXmlChar
    /// and is removed. After a removal the index stays put, so the character that moved into that
    /// place is checked next.
    /// </summary>
    private string EscapeXmlCharacters(string s)
    {
        var xmlStr = System.Security.SecurityElement.Escape(s);
        for (var i = 0; i < xmlStr.Length;)
        {
            var c = xmlStr[i];
            if (Char.IsHighSurrogate(c) && i + 1 < xmlStr.Length)
            {
                var c2 = xmlStr[i + 1];
                if (Char.IsLowSurrogate(c2))
                {
                    if (XmlConvert.IsXmlSurrogatePair(c2, c))
                    {
                        i += 2;
                    }
                    else
                        xmlStr = xmlStr.Substring(0, i) + xmlStr.Substring(i + 2);
                    continue;
                }
            }
            if (XmlConvert.IsXmlChar(c))
                i++;
            else
                xmlStr = xmlStr.Substring(0, i) + xmlStr.Substring(i + 1);
        }
        return xmlStr;
    }

    public void DrawString(string s, FontInfo fontInfo, BrushInfo brush, float x, float y)
    {
        ApplyTransformXy(x, y, out var resX, out var resY);
        // The scaled size is truncated to an integer and kept at least 1, so 9.7 becomes 9 and 0.4
        // becomes 1.
        var scaledFontSize = (int)(fontInfo.TransformedSize * GetSizeScaleFactor());
        scaledFontSize = scaledFontSize <= 0 ? 1 : scaledFontSize;
        var rotation = string.Empty;
        // SVG places text by its baseline, so the anchor moves down by the font size; with
        // rotation the shift is taken at rotation plus 90 degrees and the text is rotated around
        // the moved point.
        if (fontInfo.TransformedRotation != 0)
        {
            var point = GeometryUtils.GetPointFromAngle(resX, resY, scaledFontSize, fontInfo.TransformedRotation + 90f);
            resX = point.X;
            resY = point.Y;
            rotation = $"transform= \"rotate({fontInfo.TransformedRotation.ToInvariantStr()} {resX.ToInvariantStr()} {resY.ToInvariantStr()})\"";
        }
        else
            resY += scaledFontSize;
        
        var clip = string.Empty;
        // Only text is given an explicit clip-path, and it refers to the innermost clip that is
        // still active.
        if (currentClipCount > 0)
            clip = $"clip-path=\"url(#ClipRect{activeClips.Peek()})\"";
        svgString.AppendFormat(
            "<text {0} x = \"{1}\" y=\"{2}\" font-size=\"{3}px\" font-family=\"{4}\" fill=\"{5}\" {6} {7} xml:space=\"preserve\">{8}</text>"
            , clip, resX.ToInvariantStr(), resY.ToInvariantStr(), ((float)scaledFontSize).ToInvariantStr(), fontInfo.FontName, ColorToString(brush.Color), GetTextStyle(fontInfo), rotation, EscapeXmlCharacters(s));
        svgString.AppendLine();
    }

    public void FillEllipse(BrushInfo brush, float x, float y, float width, float height)
    {
        ApplyTransformXy(x, y, out var resX, out var resY);
        var scale = GetSizeScaleFactor();
        svgString.AppendFormat("<ellipse cx=\"{0}\" cy=\"{1}\" rx=\"{2}\" ry=\"{3}\" {4}/>", resX.ToInvariantStr(), resY.ToInvariantStr(), (width / 2 * scale).ToInvariantStr(), (height / 2 * scale).ToInvariantStr(), BrushToString(brush));
    }

    /// <summary>
    /// Produces the "x,y x,y" list for polygon points, each point transformed.
    /// </summary>
    private string PointsToString(RawVector2[] points)
    {
        var result = new StringBuilder();
        for (var i = 0; i < points.Length; i++)
        {
            if (result.Length > 0)
                result.Append(" ");
            ApplyTransformXy(points[i].X, points[i].Y, out var resX, out var resY);
            result.AppendFormat("{0},{1}", resX.ToInvariantStr(), resY.ToInvariantStr());
        }
        return result.ToString();
    }
    
    public void DrawPolygons(PenInfo pen, RawVector2[][] points, ref IDisposable cacheItem)
    {
        for (int i = 0; i < points.Length; i++)
        {
            // One polygon element per ring, with no line breaks between them.
            svgString.AppendFormat("<polygon points = \"{0}\"{1}{2}/>", PointsToString(points[i]), PenToString(pen), string.Empty);
        }
    }

    public void FillPolygons(BrushInfo brush, RawVector2[][] points, FillMode fillMode, ref IDisposable cacheItem)
    {
        for (int i = 0; i < points.Length; i++)
        {
            svgString.AppendFormat("<polygon points = \"{0}\"{1}{2}/>", PointsToString(points[i]), string.Empty, BrushToString(brush));
        }
    }

    /// <summary>
    /// A pattern brush with a bitmap becomes a reference to a pattern definition. If the brush
    /// carries no SvgBrushCache, a new definition is appended to svgDocument, opening defs on the
    /// first one. The tile is the pattern size times the scale, and the viewBox is the bitmap's
    /// pixel size, so the bitmap is stretched over one tile. Any other brush, including gradients
    /// and pattern brushes without a bitmap, becomes a solid fill.
    /// </summary>
    private string BrushToString(BrushInfo brush)
    {
        if (brush.Type == BrushType.Pattern && brush.Pattern != null)
        {
            SvgBrushCache? cacheItem = brush.GetCache() as SvgBrushCache; 
            if (cacheItem == null)
            {
                if (patternCount == 0)
                    svgDocument.AppendLine("<defs>");
                patternCount++;

                cacheItem = new SvgBrushCache
                {
                    PatternName = $"pattern{patternCount}"
                };

                var scale = GetSizeScaleFactor();
                svgDocument.AppendFormat("<pattern id=\"{0}\" x=\"0\" y=\"0\" width=\"{1}\" height=\"{2}\" patternUnits=\"userSpaceOnUse\" viewBox=\"0 0 {3} {4}\">", cacheItem.PatternName, ((float)(brush.PatternSize.Width * scale)).ToInvariantStr(), ((float)(brush.PatternSize.Height * scale)).ToInvariantStr(), brush.Pattern.Width, brush.Pattern.Height);
                svgDocument.AppendLine();

                svgDocument.AppendFormat("<image x = \"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" xlink:href=\"{4}\"/>",
                    0, 0, brush.Pattern.Width, brush.Pattern.Height, ImageToPngString(brush.Pattern, TRotationBy90.eRotate0));
                svgDocument.AppendLine();

                svgDocument.AppendLine("</pattern>");
            }
            return $" fill=\"url(#{cacheItem.PatternName})\"";
        }
        // Opacity is alpha over 255, so alpha 128 gives about 0.502.
        return $" fill=\"{ColorToString(brush.Color)}\" fill-opacity=\"{(brush.Color.A / 255.0).ToString(CultureInfo.InvariantCulture)}\"";
    }

    public void FillRectangle(BrushInfo brush, float x1, float y1, float x2, float y2)
    {
        ApplyTransformXy(x1, y1, out var resX1, out var resY1);
        ApplyTransformXy(x2, y2, out var resX2, out var resY2);
        svgString.AppendFormat("<rect x = \"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"{4}{5}{6}/>",
            Math.Min(resX1, resX2).ToInvariantStr(), Math.Min(resY1, resY2).ToInvariantStr(), Math.Abs(resX1 - resX2).ToInvariantStr(), Math.Abs(resY1 - resY2).ToInvariantStr(), string.Empty, string.Empty, BrushToString(brush));
        svgString.AppendLine();
    }

    /// <summary>
    /// Rough estimate with each character as wide as the font size: size 10 and "abc" give 30 by
    /// 10.
    /// </summary>
    public SizeF MeasureString(string text, FontInfo font)
    {
        return new SizeF((float)(font.Size * text.Length), (float)font.Size);
    }

    /// <summary>
    /// Only the open-clip counter is cleared, so text loses its clip-path until the next PushClip;
    /// the clip stack and any open g elements stay as they are.
    /// </summary>
    public void ResetClip()
    {
        currentClipCount = 0;
    }

    /// <summary>
    /// No effect; the output changes only through PushTransform.
    /// </summary>
    public void ResetTransform()
    {
    }

    public void Dispose()
    {
    }

    public void SetTransform(Matrix transform)
    {
    }

    public void SetClip(float x1, float y1, float x2, float y2)
    {
    }

    /// <summary>
    /// Stores the new matrix multiplied by the current top; with System.Numerics row vectors this
    /// applies the new matrix first and the parent's after. Disposing the result pops it, so
    /// disposals must run in reverse order of pushes.
    /// </summary>
    public IDisposable PushTransform(Matrix3x2 transformMatrix)
    {
        transforms.Push(transforms.Count > 0 ? Matrix3x2.Multiply(transformMatrix, transforms.Peek()) : transformMatrix);
        return new EventDisposible(() =>
                                   {
                                       transforms.Pop();
                                   });
    }

    /// <summary>
    /// Opens a g element holding a clipPath whose box bounds the two transformed corners. Disposing
    /// closes the g and pops the clip, so clips must be released innermost first.
    /// </summary>
    public IDisposable PushClip(float x1, float y1, float x2, float y2)
    {
        totalClipCount++;
        currentClipCount++;
        var clipNumber = totalClipCount;
        activeClips.Push(clipNumber);
        ApplyTransformXy(x1, y1, out var resX1, out var resY1);
        ApplyTransformXy(x2, y2, out var resX2, out var resY2);
        svgString.AppendFormat("<g> <clipPath id = \"ClipRect{0}\"> <rect x = \"{1}\" y=\"{2}\" width=\"{3}\" height=\"{4}\"/></clipPath>",
                                                   clipNumber, Math.Min(resX1, resX2).ToInvariantStr(), Math.Min(resY1, resY2).ToInvariantStr(), Math.Abs(resX1 - resX2).ToInvariantStr(), Math.Abs(resY1 - resY2).ToInvariantStr());

        return new EventDisposible(() =>
                                   {
                                       svgString.Append("</g>");
                                       currentClipCount--;
                                       activeClips.Pop();
                                   });
    }

    public void DrawRoundedRectangle(PenInfo pen, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
    {
        ApplyTransformXy(x1, y1, out var resX1, out var resY1);
        ApplyTransformXy(x2, y2, out var resX2, out var resY2);

        var corner = string.Empty;
        // Radii are written only when at least one is nonzero, and are scaled like other lengths.
        if (cornerXRadius != 0 || cornerYRadius != 0)
        {
            var scale = GetSizeScaleFactor();
            corner = $" rx=\"{(cornerXRadius * scale).ToInvariantStr()}\" ry=\"{(cornerYRadius * scale).ToInvariantStr()}\"";
        }

        svgString.AppendFormat("<rect x = \"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"{4}{5}{6}/>",
            Math.Min(resX1, resX2).ToInvariantStr(), Math.Min(resY1, resY2).ToInvariantStr(), Math.Abs(resX1 - resX2).ToInvariantStr(), Math.Abs(resY1 - resY2).ToInvariantStr(), PenToString(pen), corner, string.Empty);
        svgString.AppendLine();
    }

    public void FillRoundedRectangle(BrushInfo brush, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
    {
        ApplyTransformXy(x1, y1, out var resX1, out var resY1);
        ApplyTransformXy(x2, y2, out var resX2, out var resY2);

        var corner = string.Empty;
        if (cornerXRadius != 0 || cornerYRadius != 0)
        {
            var scale = GetSizeScaleFactor();
            corner = $" rx=\"{(cornerXRadius * scale).ToInvariantStr()}\" ry=\"{(cornerYRadius * scale).ToInvariantStr()}\"";
        }
        var brushStr = BrushToString(brush);
        svgString.AppendFormat("<rect x = \"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"{4}{5}{6}/>",
            Math.Min(resX1, resX2).ToInvariantStr(), Math.Min(resY1, resY2).ToInvariantStr(), Math.Abs(resX1 - resX2).ToInvariantStr(), Math.Abs(resY1 - resY2).ToInvariantStr(), string.Empty, corner, brushStr);
        svgString.AppendLine();
    }
    
    /// <summary>
    /// The path data is inserted unchanged, without the current transform. A null pen or brush
    /// formats as an empty string, and with no brush the root's fill none applies.
    /// </summary>
    public void DrawPath(string path, PenInfo pen, BrushInfo brush)
    {
        var penStr = pen != null ? PenToString(pen) : null;
        var brushStr = brush != null ? BrushToString(brush) : null;
        svgString.AppendFormat("<path{0} {1} d=\"{2}\"/>", penStr, brushStr, path);
        svgString.AppendLine();
    }
    
    /// <summary>
    /// Must follow StartDraw and all drawing; the builders are never cleared, so calling again
    /// appends a second copy of the body.
    /// </summary>
    public void EndDraw()
    {
        if (patternCount > 0)
            svgDocument.AppendLine("</defs>");
        
        svgDocument.Append(svgString);
        svgDocument.AppendLine("</svg>");
        
        File.WriteAllText(filename, svgDocument.ToString());
    }

    public void StartDraw()
    {
        // Clip counters restart, but patternCount does not.
        currentClipCount = 0;
        totalClipCount = 0;

        svgDocument.AppendLine("<?xml version=\"1.0\"  encoding=\"UTF-8\" standalone=\"no\"?>");
        var scale = GetSizeScaleFactor();
        // The root sets round caps and joins and fill none as defaults; its size uses the
        // transform scale, which is 1 unless a transform was pushed before this call.
        svgDocument.AppendFormat("<svg {0} {1} width=\"{2}\" height=\"{3}\" data-doc-id=\"{4}\"  data-doc-ver=\"2\">", "version=\"1.1\" xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\"",
                                                        "stroke-linecap=\"round\" stroke-linejoin=\"round\" fill=\"none\"", (svgWidth * scale).ToInvariantStr(), (svgHeight * scale).ToInvariantStr(), rootId);
        svgDocument.AppendLine();
    }

    public void HandleResize()
    {
    }

    public IntPtr GetDC()
    {
        return IntPtr.Zero;
    }

    public void ReleaseDC()
    {
    }
   
    /// <summary>
    /// When the parameters mention variant, the id is the text after the = that follows the first
    /// "id": "variant id = A1" splits into "id " and " A1" and yields A1. With no id, or more than
    /// one =, the whole parameter string is kept.
    /// </summary>
    public void BeginGroup(GeometryItemsGroup geometryGroup, string parameters)
    {
        var id = parameters;
        var isVariant = parameters.IndexOf("variant", StringComparison.OrdinalIgnoreCase) != -1;
        if (isVariant)
        {
            var idIndex = parameters.IndexOf("id", StringComparison.OrdinalIgnoreCase);
            var arr = idIndex < 0 ? Array.Empty<string>() : parameters.Substring(idIndex)
                                         .Split('=');
            if (arr.Length == 2)
                id = arr[1].Trim();
        }
        // Each extended parameter becomes a data- attribute. The values are XML-escaped.
        var extParameters = string.Join(" ", geometryGroup.ExtendedParameters().Select(p => $"data-{p.Key} = \"{EscapeXmlCharacters($"{p.Value}")}\""));

        if (isVariant)
        {
            svgString.AppendFormat("<g data-variant-id=\"{0}\"{1}>", id, " " + extParameters);
        } 
        else
        {
            // Other groups use the parameter string as the g id, or scene when it is empty.
            id = string.IsNullOrEmpty(id) ? "scene" : id;
            svgString.AppendFormat("<g id = \"{0}\"{1}>", id, " " + extParameters);
        }
    }

    /// <summary>
    /// Closes the g from BeginGroup, so calls must pair.
    /// </summary>
    public void EndGroup()
    {
        svgString.AppendLine("</g>");
    }
}
