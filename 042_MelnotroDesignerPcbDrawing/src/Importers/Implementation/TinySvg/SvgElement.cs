/*
 * Base of every SVG element. WriteTo writes the start, then the attributes, then the content, and
 * always the end, which runs in a finally block even when attributes or content throw. Transforms
 * build up as a space-separated string in the order of the calls and are written as one transform
 * attribute. Masks and clip paths are written as references to their ids.
 */
using System;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public abstract class SvgElement
{
    public SvgDocument Document { get; }
    public string Id { get; }

    public SvgMask Mask { get; set; }
    public SvgClipPath ClipPath { get; set; }
    public string LayerIndex { get; set; }
    public string TransformsFormatted { get; private set; }

    /// <summary>
    /// Puts the parent's transforms in front of this element's. For example, parent "A" and own "B"
    /// give "A B", and no own transforms give "A". Each call adds the parent's string again.
    /// </summary>
    public void CombineTransforms(SvgElement parent)
    {
        TransformsFormatted = (parent.TransformsFormatted?.Trim() + " " + TransformsFormatted?.Trim()).Trim();
    }

    protected SvgElement(SvgDocument document, string id = null)
    {
        Document = document;
        Id = id;
    }

    internal protected void WriteTo(SvgWriter writer)
    {
        WriteStart(writer);
        try
        {
            WriteAttributes(writer);
            WriteContent(writer);
        }
        finally
        {
            WriteEnd(writer);
        }
    }

    /// <summary>
    /// TransformsFormatted starts null, so the first call stores " " plus the text; the leading
    /// space is trimmed when written.
    /// </summary>
    public void Translate(double x, double y)
    {
        var translateString = SvgWriter.FormatTranslate(x, y);
        TransformsFormatted += @" " + translateString;
    }

    public void Scale(double x, double y)
    {
        var scaleString = SvgWriter.FormatScale(x, y);
        TransformsFormatted += @" " + scaleString;
    }

    public void Rotate(double angleDegrees, double centerX, double centerY)
    {
        var rotateString = SvgWriter.FormatRotate(angleDegrees, centerX, centerY);
        TransformsFormatted += @" " + rotateString;
    }

    public void Transform(Matrix matrix)
    {
        var matrixString = SvgWriter.FormatTransform(matrix);
        TransformsFormatted += @" " + matrixString;
    }

    protected virtual void WriteAttributes(SvgWriter writer)
    {
        // The id and transform are skipped when blank. The layer is only skipped when null or
        // empty.
        if (!String.IsNullOrWhiteSpace(Id))
        {
            writer.WriteAttributeString("id", Id);
        }

        if (!String.IsNullOrWhiteSpace(TransformsFormatted))
        {
            writer.WriteAttributeTransform(TransformsFormatted.Trim());
        }

        if (!string.IsNullOrEmpty(LayerIndex))
        {
            PcbDrawingSvgData.WriteLayer(writer, LayerIndex);
        }

        // An element can only reference a mask or clip path that has an id; a blank id throws
        // InvalidOperationException.
        if (Mask != null)
        {
            if (String.IsNullOrWhiteSpace(Mask.Id))
            {
                throw new InvalidOperationException("Mask Id is empty. Cannot reference the mask.");
            }

            writer.WriteMaskReference(Mask.Id);
        }

        if (ClipPath != null)
        {
            if (String.IsNullOrWhiteSpace(ClipPath.Id))
            {
                throw new InvalidOperationException("ClipPath Id is empty. Cannot reference the clip-path.");
            }

            writer.WriteAttributeClipPath(ClipPath.Id);
        }
    }

    protected abstract void WriteStart(SvgWriter writer);
    protected abstract void WriteContent(SvgWriter writer);
    protected abstract void WriteEnd(SvgWriter writer);
}
