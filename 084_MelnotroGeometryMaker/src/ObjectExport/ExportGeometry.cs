/*
 * Wraps drawing data in small export objects that keep copies of the values they were built from
 * and return them through getter methods of the RT_GeometryMaker interfaces. The arc, ellipse and
 * group-marker classes derive from GraphicOperation and pass their operation type and any pen and
 * brush to its constructor. The brush and font wrappers instead copy fields out of a BrushInfo or
 * FontInfo when they are built. Nothing is recomputed later, so each getter returns the value
 * captured at construction.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using RT_Sys;
using RT_GeometryMaker;

namespace Melnotro.GeometryMaker.ObjectExport;

/// <summary>
/// Arc record built with a pen and no brush; the center, size and angles are stored exactly as
/// passed.
/// </summary>
public class ExportArcOperation : GraphicOperation, IGeometryOperationArc
{
    public ExportArcOperation(PenInfo pen, double centerX, double centerY, double width, double height, double startAngle, double endAngle) : base(TGeometryOperationType.gotArc, null, pen)
    {
        this.centerX = centerX;
        this.centerY = centerY;
        this.endAngle = endAngle;
        this.startAngle = startAngle;
        this.height = height;
        this.width = width;
    }

    private double centerX;
    private double centerY;
    private double endAngle;
    private double startAngle;
    private double height;
    private double width;

    public double GetCenterX()
    {
        return centerX;
    }

    public double GetCenterY()
    {
        return centerY;
    }

    public double GetEndAngle()
    {
        return endAngle;
    }

    public double GetHeight()
    {
        return height;
    }

    public double GetStartAngle()
    {
        return startAngle;
    }

    public double GetWidth()
    {
        return width;
    }
}

/// <summary>
/// Marks the start of a group and carries no pen or brush, only the raw parameter string.
/// </summary>
public class ExportBeginGroupOperation : GraphicOperation, IGeometryOperationBeginGroup
{
    public ExportBeginGroupOperation(string parameters) : base(TGeometryOperationType.gotBeginGroup, null, null)
    {
        this.parameters = parameters;
    }
    
    private string parameters;
    
    public string GetParameters()
    {
        return parameters;
    }
}
/// <summary>
/// Snapshot of a BrushInfo with its colors packed as ARGB integers and its pattern bitmap held as a
/// separate copy.
/// </summary>
public class ExportBrushInfo : IGeometryBrushInfo
{
    public ExportBrushInfo(BrushInfo brush)
    {
        // Pattern and linear gradient map to their export types; every other brush type is
        // exported as solid.
        geometryBrushType = brush.Type switch
        {
            BrushType.LinearGradient => TGeometryBrushType.gbtLinearGradient,
            BrushType.Pattern => TGeometryBrushType.gbtPattern,
            _ => TGeometryBrushType.gbtSolid,
        };
        
        // ToArgb puts alpha in the top byte, so opaque red, 0xFFFF0000, is stored as the negative
        // int -65536.
        color = brush.Color.ToArgb();
        colorTo = brush.ColorTo.ToArgb();
        fromX = brush.PointFrom.X;
        fromY = brush.PointFrom.Y;
        toX = brush.PointTo.X;
        toY = brush.PointTo.Y;
        // The bitmap is cloned so this object owns its copy and SavePatternToFile can dispose it
        // without touching the source brush; a null pattern stays null.
        pattern = (Bitmap?) brush.Pattern?.Clone();
        patternWidth = brush.PatternSize.Width;
        patternHeight = brush.PatternSize.Height;
    }

    private TGeometryBrushType geometryBrushType;
    private int color;
    private int colorTo;
    private double fromX;
    private double fromY;
    private double toX;
    private double toY;
    private Bitmap? pattern;
    private double patternWidth;
    private double patternHeight;

    public TGeometryBrushType GetBrushType()
    {
        return geometryBrushType;
    }

    public int GetColor()
    {
        return color;
    }

    public int GetColorTo()
    {
        return colorTo;
    }

    public double GetFromX()
    {
        return fromX;
    }

    public double GetFromY()
    {
        return fromY;
    }

    public double GetPatternHeight()
    {
        return patternHeight;
    }

    public double GetPatternWidth()
    {
        return patternWidth;
    }

    public double GetToX()
    {
        return toX;
    }

    public double GetToY()
    {
        return toY;
    }
    /// <summary>
    /// Saves the pattern as PNG, then releases and clears it, so only the first call writes a file;
    /// later calls, or a brush without a pattern, write nothing.
    /// </summary>
    public void SavePatternToFile(string filename)
    {
        pattern?.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
        pattern?.Dispose();
        pattern = null;
    }
}

/// <summary>
/// Ellipse record that keeps both pen and brush, described by a center plus full width and height.
/// </summary>
public class ExportEllipseOperation : GraphicOperation, IGeometryOperationEllipse
{
    public ExportEllipseOperation(PenInfo pen, BrushInfo brush, double centerX, double centerY, double width, double height) : base(TGeometryOperationType.gotEllipse, brush, pen)
    {
        this.centerX = centerX;
        this.centerY = centerY;
        this.height = height;
        this.width = width;
    }

    private double centerX;
    private double centerY;
    private double height;
    private double width;

    public double GetCenterX()
    {
        return centerX;
    }

    public double GetCenterY()
    {
        return centerY;
    }

    public double GetHeight()
    {
        return height;
    }

    public double GetWidth()
    {
        return width;
    }
}

/// <summary>
/// Closes the group opened by the matching begin-group operation and holds no data.
/// </summary>
public class ExportEndGroupOperation : GraphicOperation, IGeometryOperationEndGroup
{
    public ExportEndGroupOperation() : base(TGeometryOperationType.gotEndGroup, null, null)
    {
    }
}

/// <summary>
/// Copies a FontInfo using its transformed size and rotation rather than the raw font size.
/// </summary>
public class ExportFontInfo : IGeometryFontInfo
{
    public ExportFontInfo(FontInfo font)
    {
        fontName = font.FontName;
        bold = font.Bold;
        italic = font.Italic;
        rotation = font.TransformedRotation;
        strikeout = font.Strikout;
        underline = font.Underline;
        size = font.TransformedSize;
    }

    private string fontName;
    private bool bold;
    private bool italic;
    private double rotation;
    private bool strikeout;
    private bool underline;
    private double size;

    public bool GetBold()
    {
        return bold;
    }

    public bool GetItalic()
    {
        return italic;
    }

    public string GetName()
    {
        return fontName;
    }

    public double GetRotation()
    {
        return rotation;
    }

    public double GetSize()
    {
        return size;
    }

    public bool GetStrikeout()
    {
        return strikeout;
    }

    public bool GetUndeline()
    {
        return underline;
    }
}
