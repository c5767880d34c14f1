/*
 * Root of the SVG element tree. It holds the drawing size, an id dictionary shared by all
 * elements, the font-face cache and the fill styles that need pattern definitions. Writing it
 * emits the svg start and size, then all children, and then one definitions block at the end.
 * Because that block is written in WriteEnd, after the content, it also covers fill keys requested
 * while the children were written.
 */
using System.Collections.Generic;
using System.Windows;
using System.Xml;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgDocument : SvgContainer
{
    public Size DrawingSize { get; }

    internal SvgIdDictionary IdDictionary { get; } = new SvgIdDictionary();
    private readonly Dictionary<FillStyle, string> fillStyles = new Dictionary<FillStyle, string>();

    /// <summary>
    /// Passes null as its own document, so Document is null on the root; SvgDocumentWriter uses the
    /// element itself when it is a document.
    /// </summary>
    public SvgDocument(Size drawingSize) : base(null)
    {
        Fonts = new SvgFontFaceCache();
        DrawingSize = drawingSize;
    }

    public SvgFontFaceCache Fonts { get; }

    /// <summary>
    /// Gets or sets number of images in svg document.
    /// </summary>
    public int ImageCount { get; set; }

    /// <summary>
    /// Returns one id per distinct fill style, taking a new "pattern"-prefixed id from the shared
    /// dictionary on first use. It stores the result of Clone rather than the caller's instance as
    /// the key.
    /// </summary>
    public string GetFillStyleKey(FillStyle fillStyle)
    {
        if (!fillStyles.TryGetValue(fillStyle, out var result))
        {
            result = IdDictionary.GetNextUnique("pattern");
            fillStyles.Add(fillStyle.Clone(), result);
        }
        return result;
    }

    /// <summary>
    /// Writes indented XML without an XML declaration. Disposing the writer finishes and flushes
    /// the file.
    /// </summary>
    public void SaveToFile(string fileName)
    {
        var settings = new XmlWriterSettings
        {
            OmitXmlDeclaration = true,
            Indent = true
        };
        using (var writer = XmlWriter.Create(fileName, settings))
        {
            WriteTo(writer);
        }
    }

    public void WriteTo(XmlWriter xmlWriter)
    {
        using (var writer = new SvgWriter(xmlWriter, false))
        {
            WriteTo(writer);
        }
    }

    protected override void WriteStart(SvgWriter writer)
    {
        writer.WriteStartSvg();
        writer.WriteAttributeSize(DrawingSize);
    }

    protected override void WriteEnd(SvgWriter writer)
    {
        // Definitions go before the svg end tag so they stay inside the root element.
        WriteDocumentStyles(writer);
        writer.WriteEndSvg();
        writer.CloseDocument();
    }

    private void WriteDocumentStyles(SvgWriter writer)
    {
        // The definitions block is opened for fill patterns only when at least one exists. The
        // single close at the end covers the case where only fonts opened it.
        var definesStarted = fillStyles.Count != 0;
        if (definesStarted)
            writer.WriteStartDefines();

        foreach (var kvp in fillStyles)
        {
            writer.WriteStartFillPatternDefinition(kvp.Value, kvp.Key);
            PcbDrawingSvgAppearance.WriteFillPattern(writer, kvp.Key);
            writer.CloseElement();
        }

        // Font faces are written inside the same definitions block, and only when the writer needs
        // them. The definitions block is opened for them when there are no fill styles.
        foreach (var fontFace in Fonts)
        {
            if (writer.RequiresDefinition(fontFace))
            {
                if (!definesStarted)
                {
                    writer.WriteStartDefines();
                    definesStarted = true;
                }
                writer.WriteFontFaceStyle(fontFace);
            }
        }

        if (definesStarted)
            writer.CloseElement();
    }
}
