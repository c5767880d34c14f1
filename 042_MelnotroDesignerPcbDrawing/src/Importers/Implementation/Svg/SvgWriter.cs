using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;
using HorizontalAlignment = Melnotro.Designer.PcbDrawing.Contracts.HorizontalAlignment;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

public class SvgWriter : IDisposable
{
    private const string SvgNamespace = "http://www.w3.org/2000/svg";
    private const double ZeroThicknessLineWidth = 0.25;
    private readonly XmlWriter xmlWriter;
    private readonly bool disposeWriterOnSelfDisposing;
        
    public static string FormatRotate(double angleDegrees, double centerX, double centerY)
    {
        return $"rotate({angleDegrees.ToSvgString()} {centerX.ToSvgString()} {centerY.ToSvgString()})";
    }
    public static string FormatScale(double x, double y)
    {
        return $"scale({x.ToSvgString()} {y.ToSvgString()})";
    }
    public static string FormatTranslate(double x, double y)
    {
        return $"translate({x.ToSvgString()} {y.ToSvgString()})";
    }
    public static string FormatTransform(Matrix matrix)
    {
        string a = matrix.M11.ToSvgString();
        string b = matrix.M12.ToSvgString();
        string c = matrix.M21.ToSvgString();
        string d = matrix.M22.ToSvgString();
        string x = matrix.OffsetX.ToSvgString();
        string y = matrix.OffsetY.ToSvgString();
        return $"matrix({a} {b} {c} {d} {x} {y})";
    }

    public Color? OverridingColor { get; set; }
    public SvgWriter(XmlWriter xmlWriter, bool disposeWriterOnSelfDisposing)
    {
        this.xmlWriter = xmlWriter ?? throw new ArgumentNullException("xmlWriter");
        this.disposeWriterOnSelfDisposing = disposeWriterOnSelfDisposing;
    }
    
    public SvgWriter WriteStartSvg()
    {
        xmlWriter.WriteStartDocument();
        xmlWriter.WriteStartElement("svg", SvgNamespace);
        xmlWriter.WriteAttributeString("xmlns", "xlink", null, "http://www.w3.org/1999/xlink");

        xmlWriter.WriteAttributeString("version", "1.1");
        return this;
    }

    public SvgWriter WriteEndSvg()
    {
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndDocument();
        return this;
    }

    public SvgWriter WriteStartGroup(string? id = null)
    {
        xmlWriter.WriteStartElement("g");
        if (id != null)
        {
            xmlWriter.WriteAttributeString("id", id);
        }
        return this;
    }
    public SvgWriter WriteStartDefines()
    {
        xmlWriter.WriteStartElement("defs");
        return this;
    }
    public SvgWriter WriteStartMask()
    {
        xmlWriter.WriteStartElement("mask", SvgNamespace);
        return this;
    }
    public SvgWriter WriteStartClipPath()
    {
        xmlWriter.WriteStartElement("clipPath");
        return this;
    }
    
    public void WriteAttributeClipPath(string id)
    {
        xmlWriter.WriteAttributeString("clip-path", "url(#" + id + ")");
    }
    public SvgWriter WriteStartFillPatternDefinition(string styleId, FillStyle fillStyle)
    {
        xmlWriter.WriteStartElement("pattern");
        xmlWriter.WriteAttributeString("id", styleId);
        xmlWriter.WriteAttributeString("patternUnits", "userSpaceOnUse");
        return this;
    }
    public SvgWriter WriteStartImage(SvgImage image)
    {
        if (image.Bitmap != null)
        {
            xmlWriter.WriteStartElement("symbol");
            xmlWriter.WriteAttributeString("id", image.ImageId);
            WriteAttributeSize(image.Bounds.Size);

            xmlWriter.WriteStartElement("image");
            WriteAttributeRect(new Rect(0, 0, image.Bounds.Width, image.Bounds.Height));
            WriteAttributeXLinkHref(ToBase64Png(image.Bitmap));
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();
        }
        xmlWriter.WriteStartElement("use");
        WriteAttributeHref("#" + image.ImageId);
        WriteAttributePoint(image.Bounds.TopLeft);
        return this;
    }
    public SvgWriter WriteStartLine(Point p1, Point p2)
    {
        xmlWriter.WriteStartElement("line");
        xmlWriter.WriteAttributeString("x1", p1.X.ToSvgString());
        xmlWriter.WriteAttributeString("y1", p1.Y.ToSvgString());
        xmlWriter.WriteAttributeString("x2", p2.X.ToSvgString());
        xmlWriter.WriteAttributeString("y2", p2.Y.ToSvgString());
        return this;
    }
    public SvgWriter WriteStartRectangle(Rect rect)
    {
        xmlWriter.WriteStartElement("rect");
        WriteAttributeRect(rect);
        return this;
    }
    public SvgWriter WriteStartText(Point position)
    {
        xmlWriter.WriteStartElement("text");
        WriteAttributePoint(position);
        return this;
    }
    public SvgWriter WriteStartEllipse(Point center, Size radius)
    {
        xmlWriter.WriteStartElement("ellipse");
        WriteAttributeCenter(center);
        WriteAttributeRadius(radius);
        return this;
    }
    public SvgWriter WriteStartPath(string path)
    {
        xmlWriter.WriteStartElement("path");
        xmlWriter.WriteAttributeString("d", path);
        return this;
    }
    
    public SvgWriter WriteText(string text)
    {
        xmlWriter.WriteString(text);
        return this;
    }
    
    public SvgWriter WriteAttributeTextStyle(HorizontalAlignment horizontalAlignment)
    {
        string anchor = horizontalAlignment switch
        {
            HorizontalAlignment.Left => "start",
            HorizontalAlignment.Center => "middle",
            HorizontalAlignment.Right => "end",
            _ => "start"
        };

        xmlWriter.WriteAttributeString("style", "text-anchor: " + anchor);
        return this;
    }

    public SvgWriter WriteAttributeFont(SvgFontStyle fontStyle)
    {
        xmlWriter.WriteAttributeString("font-family", fontStyle.FontFace.Name);
        xmlWriter.WriteAttributeString("font-size", fontStyle.Size.ToSvgString());

        if (fontStyle.Decorations.HasFlag(FontDecorationFlags.Bold))
        {
            xmlWriter.WriteAttributeString("font-weight", "bold");
        }

        if (fontStyle.Decorations.HasFlag(FontDecorationFlags.Italic))
        {
            xmlWriter.WriteAttributeString("font-style", "italic");
        }
        
        if (fontStyle.Decorations.HasFlag(FontDecorationFlags.Strikeout))
        {
            xmlWriter.WriteAttributeString("text-decoration", "line-through");
        }
        else if (fontStyle.Decorations.HasFlag(FontDecorationFlags.Underline))
        {
            xmlWriter.WriteAttributeString("text-decoration", "underline");
        }
        return this;
    }
    
    public SvgWriter EnsureSpacesPreserved(string text)
    {
        if (text==null)
            return this;
        if (   text.StartsWith(" ", StringComparison.Ordinal) 
            || text.EndsWith(" ", StringComparison.Ordinal) 
            || CultureInfo.InvariantCulture.CompareInfo.IndexOf(text,"  ", CompareOptions.Ordinal)>=0)
        {
            xmlWriter.WriteAttributeString("xml", "space", null, "preserve");
        }

        return this;
    }


    public SvgWriter WriteAttributeRect(Rect rect)
    {
        WriteAttributePoint(rect.TopLeft);
        WriteAttributeSize(rect.Size);

        return this;
    }
    
    public SvgWriter WriteAttributePoint(Point point)
    {
        xmlWriter.WriteAttributeString("x", point.X.ToSvgString());
        xmlWriter.WriteAttributeString("y", point.Y.ToSvgString());
        return this;
    }
        
    public SvgWriter WriteAttributeSize(Size size)
    {
        xmlWriter.WriteAttributeString("width", size.Width.ToSvgString());
        xmlWriter.WriteAttributeString("height", size.Height.ToSvgString());
        return this;
    }
    
    public SvgWriter WriteAttributeRadius(Size radius)
    {
        xmlWriter.WriteAttributeString("rx", radius.Width.ToSvgString());
        xmlWriter.WriteAttributeString("ry", radius.Height.ToSvgString());
        return this;
    }
    public SvgWriter WriteAttributeCenter(Point center)
    {
        xmlWriter.WriteAttributeString("cx", center.X.ToSvgString());
        xmlWriter.WriteAttributeString("cy", center.Y.ToSvgString());
        return this;
    }
    public SvgWriter WriteAttributeHref(string href)
    {
        xmlWriter.WriteAttributeString("href", null, href);
        return this;
    }
    public SvgWriter WriteAttributeXLinkHref(string href)
    {
        xmlWriter.WriteAttributeString("xlink", "href", null, href);
        return this;
    }

    public SvgWriter WriteAttributeLineCapStyle(SvgLineCapStyle capStyle)
    {
        switch (capStyle)
        {
            case SvgLineCapStyle.Butt:
                break;
            case SvgLineCapStyle.Round:
                xmlWriter.WriteAttributeString("stroke-linecap", "round");
                break;
            case SvgLineCapStyle.Square:
                xmlWriter.WriteAttributeString("stroke-linecap", "square");
                break;
        }
        return this;
    }

    public SvgWriter WriteAttributeLineStyle(LineStyle lineStyle)
    {
        return WriteAttributeLineStyle(lineStyle.Color, lineStyle.Thickness, lineStyle.DashPattern);
    }

    public SvgWriter WriteAttributeLineStyle(Color color, double thickness, double[]? dashPattern = null)
    {
        var overriding = OverridingColor ?? color;
        xmlWriter.WriteAttributeString("stroke", ToHexColor(overriding));
        
        var effective = thickness > 0 ? thickness : ZeroThicknessLineWidth;
        xmlWriter.WriteAttributeString("stroke-width", effective.ToSvgString());

        if (dashPattern != null && dashPattern.Length != 0)
        {
            xmlWriter.WriteAttributeString("stroke-dasharray", ComposeDashPattern(dashPattern, effective));
        }
        return this;
    }

    public SvgWriter WriteAttributeFillStyle(string style)
    {
        return WriteAttributeFill("url(#" + style + ")");
    }

    public SvgWriter WriteAttributeFill(Color color)
    {
        var overriding = OverridingColor ?? color;
        return WriteAttributeFill(ToHexColor(overriding));
    }
    public SvgWriter WriteAttributeFill(string fill)
    {
        xmlWriter.WriteAttributeString("fill", fill);
        return this;
    }

    public SvgWriter WriteAttributeFillNone()
    {
        xmlWriter.WriteAttributeString("fill", "none");
        return this;
    }

    public SvgWriter WriteAttributeTransform(string transform)
    {
        xmlWriter.WriteAttributeString("transform", transform);
        return this;
    }

    public void WriteMaskReference(string maskId)
    {
        xmlWriter.WriteAttributeString("mask", "url(#" + maskId + ")");
    }

    public SvgWriter WriteAttributeData(string key, string value)
    {
        xmlWriter.WriteAttributeString("data-" + key, value);
        return this;
    }


    private static string ToHexColor(Color color)
    {
        string r = color.R.ToString("X2");
        string g = color.G.ToString("X2");
        string b = color.B.ToString("X2");
        string a = color.A.ToString("X2");
        return $"#{r}{g}{b}{a}";
    }

    public bool RequiresDefinition(SvgFontFace font)
    {
        return !string.IsNullOrEmpty(font.Base64Body);
    }

    public void WriteFontFaceStyle(SvgFontFace font)
    {
        xmlWriter.WriteStartElement("style");
        var rule = $"@font-face{{font-family:\"{font.Name}\";src:url(data:application/font-truetype;charset=utf-8;base64,{font.Base64Body}) format(\"truetype\");}}";
        xmlWriter.WriteRaw(rule);
        xmlWriter.WriteEndElement();
    }

    public void CloseElement()
    {
        xmlWriter.WriteEndElement();
    }
    public void CloseDocument()
    {
        xmlWriter.Close();
    }

    public bool IsClosed => xmlWriter.WriteState == WriteState.Closed;
    public SvgWriter WriteAttributeString(string name, string value)
    {
        xmlWriter.WriteAttributeString(name, value);
        return this;
    }

    private static string ToBase64Png(System.Drawing.Image bitmap)
    {
        using var stream = new MemoryStream();
        bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
        return "data:image/png;base64," + Convert.ToBase64String(stream.ToArray());
    }
        
    private static string ComposeDashPattern(double[] dashArray, double lineWidth)
    {
        return string.Join(" ", dashArray.Select(length => (length * lineWidth).ToSvgString()));
    }

    public void Dispose()
    {
        if (disposeWriterOnSelfDisposing)
        {
            xmlWriter.Dispose();
        }
    }
}
