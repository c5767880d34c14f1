/*
 * Builds an SVG element tree from drawing calls, using a stack of open containers whose top
 * receives every new element. Groups and clip paths are pushed by their Start methods and must be
 * ended in nesting order by the matching End method. Each Write method creates one element,
 * applies the style override through GetFill and GetLine, appends it and returns it, so callers
 * can still add transforms, masks or clip paths.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;
using FontStyle = Melnotro.Designer.PcbDrawing.Contracts.FontStyle;
using HorizontalAlignment = Melnotro.Designer.PcbDrawing.Contracts.HorizontalAlignment;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgDocumentWriter
{
    private readonly SvgDocument document;
    private readonly Stack<SvgContainer> currentContainer;

    /// <summary>
    /// The element given here stays at the bottom of the stack and is never popped. Every new
    /// element gets the document found here: the element itself when it is a document, and
    /// otherwise its Document.
    /// </summary>
    public SvgDocumentWriter(SvgContainer element)
    {
        document = element as SvgDocument ?? element.Document;
        currentContainer = new Stack<SvgContainer>();
        currentContainer.Push(element);
    }

    /// <summary>
    /// When set, every fill becomes a solid fill of this color, and line colors are replaced, for
    /// elements written afterwards.
    /// </summary>
    public Color? OverridingColor { get; set; }

    public SvgGroup StartGroup(string id = null)
    {
        var group = new SvgGroup(document, id);
        AddElement(group);
        currentContainer.Push(group);
        return group;
    }

    public void EndGroup()
    {
        // The root counts as one stack entry, so a count of one or less means nothing started here
        // is still open.
        if (currentContainer.Count <= 1)
        {
            throw new InvalidOperationException("Cannot end writing document root element," +
                                                " or there is either no container element to end at all.");
        }
        var current = currentContainer.Peek();
        // A mismatched end throws instead of popping, so a group cannot end a clip path left open
        // and the reverse.
        if (!(current is SvgGroup))
        {
            throw new InvalidOperationException($"Current element {current} is not a group.");
        }
        currentContainer.Pop();
    }

    public SvgClipPath StartClipPath()
    {
        // Clip paths need an id to be referenced, so one is drawn from the document's shared id
        // dictionary.
        string unique = document.IdDictionary.GetNextUnique("clip");
        var group = new SvgClipPath(document, unique);
        AddElement(group);
        currentContainer.Push(group);
        return group;
    }

    public void EndClipPath()
    {
        if (currentContainer.Count <= 1)
        {
            throw new InvalidOperationException("Cannot end writing document root element," +
                                                " or there is either no container element to end at all.");
        }
        var current = currentContainer.Peek();
        if (!(current is SvgClipPath))
        {
            throw new InvalidOperationException($"Current element {current} is not a clip-path.");
        }
        currentContainer.Pop();
    }

    /// <summary>
    /// Embeds a bitmap; the image gets an id made from the document's running image count.
    /// </summary>
    public SvgImage WriteImage(Rect rect, System.Drawing.Bitmap bitmap, string layerIndex)
    {
        var image = new SvgImage(document, rect, bitmap)
        {
            LayerIndex = layerIndex
        };
        AddElement(image);
        return image;
    }

    /// <summary>
    /// References an existing image id instead of a bitmap; it still advances the document's image
    /// count.
    /// </summary>
    public SvgImage WriteImage(Rect rect, string imageId, string layerIndex)
    {
        var image = new SvgImage(document, rect, imageId)
        {
            LayerIndex = layerIndex
        };
        AddElement(image);
        return image;
    }

    public SvgEllipse WriteEllipse(Point center, Size size, LineStyle lineStyle, FillStyle fillStyle,
        string layerIndex)
    {
        var ellipse = new SvgEllipse(document, center, size)
        {
            LineStyle = GetLine(lineStyle),
            FillStyle = GetFill(fillStyle),
            LayerIndex = layerIndex
        };
        AddElement(ellipse);
        return ellipse;
    }

    public SvgLine WriteLine(Point p1, Point p2, LineStyle lineStyle, SvgLineCapStyle capStyle, string layerIndex,
        string id = null)
    {
        var line = new SvgLine(document, p1, p2, id)
        {
            LineStyle = GetLine(lineStyle),
            LineCapStyle = capStyle,
            LayerIndex = layerIndex
        };
        AddElement(line);
        return line;
    }

    /// <summary>
    /// A rectangle with square corners, delegating with a zero corner radius.
    /// </summary>
    public SvgRectangle WriteRectangle(Rect rect, LineStyle lineStyle, FillStyle fillStyle, string layerIndex)
    {
        return WriteRectangle(rect, new Size(0, 0), lineStyle, fillStyle, layerIndex);
    }

    public SvgRectangle WriteRectangle(Rect rect, Size radius, LineStyle lineStyle, FillStyle fillStyle,
        string layerIndex)
    {
        var rectangle = new SvgRectangle(document, rect, radius)
        {
            LineStyle = GetLine(lineStyle),
            FillStyle = GetFill(fillStyle),
            LayerIndex = layerIndex
        };
        AddElement(rectangle);
        return rectangle;
    }

    public SvgText WriteText(string text, Point location, HorizontalAlignment horizontalAlignment, FontStyle font,
        FillStyle fillStyle, string layerIndex)
    {
        // The font face comes from the document cache, so each family name is resolved once per
        // document.
        var style = new SvgFontStyle(document.Fonts.GetFontFace(font.FamilyName), font.Size, font.Decorations);
        var label = new SvgText(document, text, location, horizontalAlignment, style)
        {
            FillStyle = GetFill(fillStyle),
            LayerIndex = layerIndex
        };

        AddElement(label);
        return label;
    }

    public SvgPath WritePath(SvgPathGeometry geometry, LineStyle lineStyle, FillStyle fillStyle, string layerIndex,
        SvgLineCapStyle? lineCapStyle)
    {
        var path = new SvgPath(document, geometry)
        {
            LineStyle = GetLine(lineStyle),
            FillStyle = GetFill(fillStyle),
            LayerIndex = layerIndex,
            LineCapStyle = lineCapStyle
        };

        AddElement(path);

        return path;
    }

    private void AddElement(SvgElement element)
    {
        currentContainer.Peek().Children.Add(element);
    }

    /// <summary>
    /// A null fill stays null. Any other fill, pattern fills included, is replaced by a solid fill
    /// whenever an override color is set.
    /// </summary>
    private FillStyle GetFill(FillStyle fill)
    {
        if (fill == null)
            return null;

        if (OverridingColor.HasValue)
            return SolidFill.Of(OverridingColor.Value);

        return fill;
    }

    /// <summary>
    /// A line style is only replaced when its color differs from the override. The replacement is
    /// built by the LineStyle(line, 1) constructor with the override color.
    /// </summary>
    private LineStyle GetLine(LineStyle line)
    {
        if (OverridingColor != null && line != null && line.Color != OverridingColor.Value)
        {
            return new LineStyle(line, 1) { Color = OverridingColor.Value };
        }

        return line;
    }
}
