/*
 * Converts schematic objects read through the Rt_Schematic interfaces (drawing primitives, text,
 * pins, images, notes and sheet entries) into export DTOs. Most converters read the source's
 * GetState_ values into a fresh DTO and hand shared work to PopulateArc, PopulateRectangle,
 * PopulateLabel and ParseStyle; ParseStyle passes colours through ConvertEndians. Text converters
 * take a DesignReviewFontManager to turn font ids into text styles. Images are read from a file,
 * or first written to a temporary file if embedded, then base64-encoded; formats other than PNG,
 * JPEG and GIF are re-encoded as PNG.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using ExportProject.Sch.Dto;
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Utils;
using Point = rt_basic.TLocation;
using Ellipse = ExportProject.Sch.Dto.DrawingObjects.Ellipse;
using Image = ExportProject.Sch.Dto.DrawingObjects.Image;
using Line = ExportProject.Sch.Dto.DrawingObjects.Line;
using Polygon = ExportProject.Sch.Dto.DrawingObjects.Polygon;
using Polyline = ExportProject.Sch.Dto.DrawingObjects.Polyline;
using Rectangle = ExportProject.Sch.Dto.DrawingObjects.Rectangle;

namespace ExportProject.Sch;

/// <summary>
/// Every member is static, so the converters can be called in any order and share only the
/// read-only defaults declared below.
/// </summary>
internal class SchematicGraphicalObjectExporter
{
    /// <summary>
    /// Default font name and size for the label built for each sheet entry and for
    /// LabelInLocationOf, which do not go through the font manager.
    /// </summary>
    private static readonly string DefaultFontName = "Times New Roman";
    private static readonly int DefaultFontSize = 10;

    /// <summary>
    /// Assigned straight to the style colour in LabelInLocationOf, without the ConvertEndians call
    /// that colours read from the schematic go through.
    /// </summary>
    private static readonly uint DefaultFontColor = 0x000000; 

    /// <summary>
    /// Fixed solid style whose line and area colours are the same constant and whose size is the
    /// name of TSize.eSmall.
    /// </summary>
    private static readonly Style ImageHolderStyle = new()
    {
        Color = 0x00FFC0CB,
        Solid = true,
        AreaColor = 0x00FFC0CB,
        Size = Rt_Schematic.TSize.eSmall.ToString()
    };

    #region Converters

    internal static Arc ArcGraphics(Rt_Schematic.ISch_Arc source)
    {
        var dto = new Dto.DrawingObjects.Arc();
        PopulateArc(source, dto);
        return dto;
    }

    internal static Arc EllipticalArcGraphics(Rt_Schematic.ISch_EllipticalArc source)
    {
        var dto = new Dto.DrawingObjects.Arc();
        PopulateArc(source, dto);
        // PopulateArc sets both radii to the primary radius, so this line must run after it to
        // give the elliptical arc its own vertical radius.
        dto.YRadius = source.GetState_SecondaryRadius();
        return dto;
    }

    internal static Arc PieGraphics(Rt_Schematic.ISch_Pie source)
    {
        // The Pie DTO is filled through PopulateArc and returned as an Arc, so it gets the same
        // centre, single radius and angles as a plain arc.
        var dto = new Dto.DrawingObjects.Pie();
        PopulateArc(source, dto);
        return dto;
    }

    internal static Rectangle RectangleGraphics(Rt_Schematic.ISch_Rectangle source)
    {
        var dto = new Rectangle();
        PopulateRectangle(source, dto);
        return dto;
    }

    internal static RoundRectangle RoundRectangleGraphics(Rt_Schematic.ISch_RoundRectangle source)
    {
        // PopulateRectangle takes a Rectangle, so a RoundRectangle gets the same corners,
        // transparency and style; no corner radii are read here.
        var dto = new RoundRectangle();
        PopulateRectangle(source, dto);
        return dto;
    }

    internal static Polyline PolylineGraphics(Rt_Schematic.ISch_Polyline polyline)
    {
        var points = new List<PointDto>(polyline.GetState_VerticesCount());
        // Vertex indices run from 1 to the count inclusive, not from 0; the count given to the
        // list is only its starting capacity.
        for (int i = 1; i <= polyline.GetState_VerticesCount(); ++i)
        {
            Point vertex = polyline.GetState_Vertex(i);
            points.Add(new PointDto { X = vertex.X, Y = vertex.Y });
        }

        // Line width and the start, end and size of the line shapes are exported as enum names
        // from ToString, not as numbers.
        return new Polyline
        {
            Points = points,
            Style = ParseStyle(polyline, polyline.GetState_IsSolid(), polyline.GetState_LineWidth().ToString()),
            StartLineShape = polyline.GetState_StartLineShape().ToString(),
            EndLineShape = polyline.GetState_EndLineShape().ToString(),
            LineShapeSize = polyline.GetState_LineShapeSize().ToString()
        };
    }

    internal static Line LineGraphics(Rt_Schematic.ISch_Line line)
    {
        // Unlike ParseStyle, this style copies the line colour into AreaColor instead of reading
        // the object's area colour, and Solid is fixed to false.
        uint color = line.GetState_Color().ConvertEndians();
        var style = new Style
        {
            Color = color,
            AreaColor = color,
            Solid = false,
            Size = line.GetState_LineWidth().ToString()
        };

        Point position = line.GetState_Location();
        // Location and corner become the line's two end points.
        Point corner = line.GetState_Corner();

        return new Line
        {
            X1 = position.X,
            Y1 = position.Y,
            X2 = corner.X,
            Y2 = corner.Y,
            Style = style
        };
    }

    internal static Polygon PolygonGraphics(Rt_Schematic.ISch_Polygon polygon)
    {
        var points = new List<PointDto>(polygon.GetState_VerticesCount());
        // Same 1-based vertex walk as PolylineGraphics; a polygon gets a style but no line-shape
        // fields.
        for (int i = 1; i <= polygon.GetState_VerticesCount(); ++i)
        {
            Point vertex = polygon.GetState_Vertex(i);
            points.Add(new() { X = vertex.X, Y = vertex.Y });
        }

        return new Polygon
        {
            Points = points,
            Style = ParseStyle(polygon, polygon.GetState_IsSolid(), polygon.GetState_LineWidth().ToString())
        };
    }

    internal static Dto.DrawingObjects.Symbol SymbolGraphics(Rt_Schematic.ISch_Symbol schSymbol)
    {
        // Symbols are always styled as solid; the name and orientation are the enum names of the
        // symbol kind and its rotation.
        Point location = schSymbol.GetState_Location();
        return new Dto.DrawingObjects.Symbol
        {
            BoundingBox = BoundingBoxGraphic(schSymbol),
            X = location.X,
            Y = location.Y,
            IsMirrored = schSymbol.GetState_IsMirrored(),
            Name = schSymbol.GetState_Symbol().ToString(),
            Orientation = schSymbol.GetState_Orientation().ToString(),
            ScaleFactor = schSymbol.GetState_ScaleFactor(),
            Text = schSymbol.GetState_Text(),
            Style = ParseStyle(schSymbol, true, schSymbol.GetState_LineWidth().ToString())
        };
    }

    internal static GraphicalObject BezierGraphics(Rt_Schematic.ISch_Bezier besier)
    {
        var points = new List<PointDto>(besier.GetState_VerticesCount());
        // Vertices are read 1-based as for polylines; the count decides below whether a Bezier or
        // a Line is returned.
        for (int i = 1; i <= besier.GetState_VerticesCount(); ++i)
        {
            Point vertex = besier.GetState_Vertex(i);
            points.Add(new PointDto { X = vertex.X, Y = vertex.Y });
        }

        if (points.Count == 2)
        {
            //exported a bezier with two control points, which is incorrect. Emit a line instead
            return new Line
            {
                X1 = points[0].X,
                Y1 = points[0].Y,
                X2 = points[1].X,
                Y2 = points[1].Y,
            };
        }

        // Any other count, including zero, one, three or more, is passed through unchanged as a
        // Bezier.
        return new Bezier
        {
            Points = points,
        };
    }

    internal static Ellipse EllipseGraphics(Rt_Schematic.ISch_Ellipse ellipse)
    {
        Point position = ellipse.GetState_Location();
        // XRadius comes from the primary radius and YRadius from the secondary one.
        int xRadius = ellipse.GetState_Radius();
        int yRadius = ellipse.GetState_SecondaryRadius();

        return new Ellipse
        {
            X = position.X,
            Y = position.Y,
            XRadius = xRadius,
            YRadius = yRadius,
            Style = ParseStyle(ellipse, ellipse.GetState_IsSolid(), ellipse.GetState_LineWidth().ToString())
        };
    }

    internal static Dto.Pin PinGraphics(DesignReviewFontManager fontManager, Rt_Schematic.ISch_Pin schPin)
    {
        // A fresh Point is built from the location so that endLocation can be computed from its X
        // and Y.
        var location = new Point
        {
            X = schPin.GetState_Location().X,
            Y = schPin.GetState_Location().Y // this is the position of the pin connection point
        };

        // The outer end is found by moving length units from the connection point along the
        // rotation's axis: for a pin at (100, 200) with length 30, eRotate0 gives (130, 200),
        // eRotate90 gives (100, 230), eRotate180 gives (70, 200) and eRotate270 gives (100, 170).
        int length = schPin.GetState_PinLength();
        var endLocation = new Point();
        //A pin has two edges - endLocation is the outer edge, other end is the inner edge, attached to the component
        switch (schPin.GetState_Orientation())
        {
            case Rt_Schematic.TRotationBy90.eRotate0:
                endLocation.X = location.X + length;
                endLocation.Y = location.Y;
                break;
            case Rt_Schematic.TRotationBy90.eRotate90:
                endLocation.X = location.X;
                endLocation.Y = location.Y + length;
                break;
            case Rt_Schematic.TRotationBy90.eRotate180:
                endLocation.X = location.X - length;
                endLocation.Y = location.Y;
                break;
            case Rt_Schematic.TRotationBy90.eRotate270:
                endLocation.X = location.X;
                endLocation.Y = location.Y - length;
                break;
            // Any rotation outside the four quarter turns aborts the whole pin conversion with an
            // exception.
            default: throw new ArgumentOutOfRangeException();
        }

        //Create a graphical representation of the pin
        var gfx = new Line
        {
            X1 = location.X,
            Y1 = location.Y,
            X2 = endLocation.X,
            Y2 = endLocation.Y,
            Style = ParseStyle(schPin, false, schPin.GetState_Symbol_LineWidth().ToString())
        };

        // Text labels are floating or fixed (pin) and may have other properties if floating, like orientation and style
        var designatorLabel = PinLabelGraphic(
            schPin.GetState_Designator(),
            schPin.GetState_Location(),
            schPin.GetState_Orientation(),
            DetermineFontId(schPin.GetState_Designator_CustomFontID(), schPin.GetState_Designator_FontMode(), fontManager),
            (int)schPin.GetState_Designator_CustomColor());
        // PinLabelGraphic fills only text, position, style and orientation; the margin, relative
        // rotation, anchor, position mode and visibility are set afterwards, with the enum values
        // stored as their names.
        designatorLabel.Margin = schPin.GetState_Designator_CustomPosition_Margin();
        designatorLabel.Rotation = schPin.GetState_Designator_CustomPosition_RotationRelative().ToString();
        designatorLabel.Anchor = schPin.GetState_Designator_CustomPosition_RotationAnchor().ToString();
        designatorLabel.Mode = schPin.GetState_Designator_PositionMode().ToString();
        designatorLabel.Visible = schPin.GetState_ShowDesignator();

        // The name label is built the same way from the Name_ counterparts; both labels start at
        // the connection point, not at the outer end.
        var nameLabel = PinLabelGraphic(
            schPin.GetState_Name(),
            schPin.GetState_Location(),
            schPin.GetState_Orientation(),
            DetermineFontId(schPin.GetState_Name_CustomFontID(), schPin.GetState_Name_FontMode(), fontManager),
            (int)schPin.GetState_Name_CustomColor());
        nameLabel.Margin = schPin.GetState_Name_CustomPosition_Margin();
        nameLabel.Rotation = schPin.GetState_Name_CustomPosition_RotationRelative().ToString();
        nameLabel.Anchor = schPin.GetState_Name_CustomPosition_RotationAnchor().ToString();
        nameLabel.Mode = schPin.GetState_Name_PositionMode().ToString();
        nameLabel.Visible = schPin.GetState_ShowName();

        // Id comes from IdUtils.GenerateId rather than from the pin itself; Direction holds the
        // same orientation name given to both labels.
        var pinDescription = new Dto.Pin
        {
            Id = IdUtils.GenerateId(),
            Graphic = gfx,
            Direction = schPin.GetState_Orientation().ToString(),
            Designator = designatorLabel,
            Name = nameLabel,
            ElectricalType = schPin.GetState_Electrical().ToString(),
            InnerEdgeSymbol = schPin.GetState_Symbol_InnerEdge().ToString(),
            InnerSymbol = schPin.GetState_Symbol_Inner().ToString(),
            OuterSymbol = schPin.GetState_Symbol_Outer().ToString(),
            OuterEdgeSymbol = schPin.GetState_Symbol_OuterEdge().ToString()
        };

        return pinDescription;
    }

    /// <summary>
    /// The custom font id is used only in ePinItemMode_Custom; in every other mode the id is
    /// ignored and GetFontOverride(1) is used.
    /// </summary>
    private static DesignReviewFontManager.Font DetermineFontId(int customFontId, Rt_Schematic.TPinItemMode pinItemMode, DesignReviewFontManager fontManager) =>
        // Use the custom font only if the appropriate flag is set
        pinItemMode.Equals(Rt_Schematic.TPinItemMode.ePinItemMode_Custom) ? fontManager.GetFont(customFontId) : fontManager.GetFontOverride(1);

    /// <summary>
    /// Complex text is passed on as a label whose visibility is the inverse of its hidden flag,
    /// with the normal font lookup.
    /// </summary>
    internal static Dto.DrawingObjects.Label LabelGraphics(DesignReviewFontManager fontManager, Rt_Schematic.ISch_ComplexText schLabel) => LabelGraphics(fontManager, schLabel, !schLabel.GetState_IsHidden());

    /// <summary>
    /// Keeps the normal GetFont lookup by passing overrideFont as false.
    /// </summary>
    internal static Dto.DrawingObjects.Label LabelGraphics(DesignReviewFontManager fontManager, Rt_Schematic.ISch_Label schLabel, bool visible) => LabelGraphics(fontManager, schLabel, visible, false);

    /// <summary>
    /// Builds the label through PopulateLabel, then replaces Text with the calculated value
    /// whenever it is non-null, so a null value leaves the raw text; overrideFont chooses
    /// GetFontOverride over GetFont for the label's font id.
    /// </summary>
    internal static Dto.DrawingObjects.Label LabelGraphics(DesignReviewFontManager fontManager, Rt_Schematic.ISch_Label schLabel, bool visible, bool overrideFont)
    {
        var dto = new Dto.DrawingObjects.Label();
        PopulateLabel(fontManager, schLabel, dto, visible, overrideFont);

        // use the calculated values of text (works for search results)
        // for all other cases, this value matches Text property
        var calculatedString = schLabel.GetState_CalculatedValueString();
        if (calculatedString != null)
        {
            dto.Text = calculatedString;
        }

        // overwrite the search string with the header that contains UniqueId, DesignItemId, IdentifierKind and IdentifierType
        dto.IdentifierString = schLabel.GetState_IdentifierString();

        return dto;
    }

    internal static Dto.DrawingObjects.Hyperlink HyperlinkGraphics(DesignReviewFontManager fontManager, Rt_Schematic.ISch_Hyperlink schHyperlink)
    {
        var dto = new Dto.DrawingObjects.Hyperlink();
        // Hyperlinks are always exported visible and with the normal font lookup; the URL is the
        // only field added on top of the label.
        PopulateLabel(fontManager, schHyperlink, dto, true, false);

        dto.Url = schHyperlink.GetState_Url();
        return dto;
    }

    /// <summary>
    /// Returns an empty string instead of throwing when the file can't be read, so the image DTO
    /// then has no data but keeps the format already detected.
    /// </summary>
    private static string ReadFileToBase64(string filePath)
    {
        try
        {
            byte[] fileBytes = File.ReadAllBytes(filePath);
            return Convert.ToBase64String(fileBytes);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Converts the image to a supported format and returns the format name.
    /// </summary>
    /// <param name="filePath">Path to the original.</param>
    /// <param name="newFilePath">Path to the converted (or original if nothing changes)</param>
    /// <returns>The string corresponding to image format</returns>
    private static string HandleImageFormat(string filePath, out string newFilePath)
    {
        // Image.FromFile throws FileNotFoundException for a missing path, which ImageGraphics
        // catches on its own; the using disposes the image after any Save below, so the file is
        // released before the caller deletes it.
        using var image = System.Drawing.Image.FromFile(filePath);
        // For PNG, JPEG and GIF the source file is reused, so newFilePath equals filePath and
        // callers must not treat it as a separate copy.
        newFilePath = filePath;

        if (image.RawFormat.Equals(ImageFormat.Png))
        {
            return "png";
        }

        if (image.RawFormat.Equals(ImageFormat.Jpeg))
        {
            return "jpeg";
        }

        if (image.RawFormat.Equals(ImageFormat.Gif))
        {
            return "gif";
        }

        // Any other format is re-encoded as PNG into a new temporary file, which the caller then
        // owns and must delete.
        newFilePath = Path.GetTempFileName();
        image.Save(newFilePath, ImageFormat.Png);
        return "png";
    }

    internal static Dto.DrawingObjects.Image ImageGraphics(Rt_Schematic.ISch_Image image)
    {
        // The DTO corners come from the bounding rectangle, not from a location and corner as for
        // rectangles.
        var schCoordinates = image.BoundingRectangle();

        string data;
        string format;
        try
        {
            // Embedded images are written to a temporary file first so that both branches can
            // share HandleImageFormat and ReadFileToBase64.
            if (image.GetState_EmbedImage())
            {
                string tempFilePath = Path.GetTempFileName();
                image.SaveImageToFile(tempFilePath);
                format = HandleImageFormat(tempFilePath, out string convertedFilePath);
                data = ReadFileToBase64(convertedFilePath);
                // If the format was already supported, convertedFilePath is this same temp path;
                // File.Delete does not throw for a path that no longer exists, so the second
                // delete simply finds nothing.
                File.Delete(tempFilePath);
                File.Delete(convertedFilePath);
            }
            else
            {
                format = HandleImageFormat(image.FullPath(), out string convertedFilePath);
                data = ReadFileToBase64(convertedFilePath);
                // The linked project file is left in place; only a PNG copy made by
                // HandleImageFormat is removed.
                if (image.FullPath() != convertedFilePath)
                {
                    File.Delete(convertedFilePath);
                }
            }
        }
        catch (FileNotFoundException fnfe)
        {
            // The linked image may no longer exist in the project files
            Logger.Warn("Image not found in project files - " + fnfe.Message);
            // On either failure both data and format are empty, and the DTO still carries its
            // position and style.
            data = string.Empty;
            format = string.Empty;
        }
        catch (Exception e)
        {
            // Send an empty image instead
            Logger.Error(e, "Exception caught during image creation");
            data = string.Empty;
            format = string.Empty;
        }

        return new Dto.DrawingObjects.Image
        {
            X1 = schCoordinates.x1,
            Y1 = schCoordinates.y1,
            X2 = schCoordinates.x2,
            Y2 = schCoordinates.y2,
            Style = ParseStyle(image, image.GetState_IsSolid(), image.GetState_LineWidth().ToString()),
            Data = data,
            ImageFormat = format
        };
    }

    /// <summary>
    /// Frame geometry, text and font come from TextFrameGraphic; the note adds its location, author
    /// and collapsed state, and its own Style is computed separately.
    /// </summary>
    internal static Dto.DrawingObjects.Note NoteGraphics(Rt_Schematic.ISch_Note note, DesignReviewFontManager fontManager)
    {
        var location = note.GetState_Location();
        return new Dto.DrawingObjects.Note
        {
            TextFrame = TextFrameGraphic(note, fontManager),
            Style = ParseStyle(note, note.GetState_IsSolid(), note.GetState_LineWidth().ToString()),
            Author = note.GetState_Author(),
            IsCollapsed = note.GetState_Collapsed(),
            X = location.X,
            Y = location.Y
        };
    }

    internal static Dto.DrawingObjects.Parameter ParameterGraphics(DesignReviewFontManager fontManager, Rt_Schematic.ISch_Parameter schParameter, HashSet<string> parameterUniqueIds)
    {
        // Membership of the unique id in parameterUniqueIds decides whether the parameter counts
        // as attached.
        var isAttached = parameterUniqueIds.Contains(schParameter.GetState_UniqueId());
        //we skip detached parameters (ownerless): https://techdocs.melnotro.com/display/SCRIPTING/Sch-ParameterProcess (read more about net labels vs parameters)

        var calculatedValue = schParameter.GetState_CalculatedValueString();
        // calculatedValue may return null
        // parameter values that do not exist in the schematic page are null (Found it at SCRIPTING(AD20) - Plotter)
        if (isAttached && calculatedValue != null)
        {
            // CalculatedValue is read again from the source rather than taken from the checked
            // local; Text is left to PopulateLabel, which stores the raw text.
            var dto = new Dto.DrawingObjects.Parameter
            {
                CalculatedValue = schParameter.GetState_CalculatedValueString(),
                Name = schParameter.GetState_Name(),
                ShowName = schParameter.GetState_ShowName()
            };

            PopulateLabel(fontManager, schParameter, dto, !schParameter.GetState_IsHidden());
            return dto;
        }
  
        // Detached parameters and those with a null calculated value yield null, which callers
        // have to handle.
        return null;
    }

    internal static Dto.DrawingObjects.Designator DesignatorGraphics(DesignReviewFontManager fontManager, Rt_Schematic.ISch_Designator schDesignator)
    {
        var dto = new Dto.DrawingObjects.Designator();
        PopulateLabel(fontManager, schDesignator, dto, !schDesignator.GetState_IsHidden());

        // Must follow PopulateLabel, which sets Text to the raw text; the designator shows its
        // identifier string instead, which PopulateLabel has also stored in IdentifierString.
        dto.Text = schDesignator.GetState_IdentifierString();
        return dto;
    }

    internal static TextFrame TextFrameGraphic(Rt_Schematic.ISch_TextFrame schTextFrame, DesignReviewFontManager fontManager)
    {
        var upperLeft = schTextFrame.GetState_Location();
        var bottomRight = schTextFrame.GetState_Corner();

        // The frame's font id goes through the normal GetFont lookup, and the text colour goes
        // through ConvertEndians like every other colour here.
        var font = fontManager.GetFont(schTextFrame.GetState_FontId());
        // GetState_TextMargins gives per-side margins, copied into Margins apart from the single
        // Margin value.
        var margins = schTextFrame.GetState_TextMargins();
        return new TextFrame
        {
            X1 = upperLeft.X,
            Y1 = upperLeft.Y,
            X2 = bottomRight.X,
            Y2 = bottomRight.Y,
            Style = ParseStyle(schTextFrame, schTextFrame.GetState_IsSolid(), schTextFrame.GetState_LineWidth().ToString()),
            Text = schTextFrame.GetState_Text(),
            Wrap = schTextFrame.GetState_WordWrap(),
            Solid = schTextFrame.GetState_IsSolid(),
            ShowBorder = schTextFrame.GetState_ShowBorder(),
            Margin = schTextFrame.GetState_TextMargin(),
            TextStyle = DesignReviewFontManager.TextStyle(font, schTextFrame.GetState_TextColor().ConvertEndians()),
            Alignment = schTextFrame.GetState_Alignment().ToString(),
            Transparent = schTextFrame.GetState_Transparent(),
            ClipToArea = schTextFrame.GetState_ClipToRect(),
            Margins = new()
            {
                X1 = margins.x1,
                X2 = margins.x2,
                Y1 = margins.y1,
                Y2 = margins.y2
            }
        };
    }

    internal static SheetEntry SheetEntryGraphics(Rt_Schematic.ISch_SheetEntry schSheetEntry)
    {
        // Harness data is mapped here.
        string? harnessType = null;
        // Harness fields stay null and false for entries that don't implement IHarnessTypeHolder.
        bool isHarnessObject = false;
        if (schSheetEntry is Rt_Schematic.IHarnessTypeHolder holder)
        {
            harnessType = holder.GetState_HarnessType();
            // An entry counts as a harness object if it is flagged or if it has any non-null
            // harness type, even with the flag off.
            isHarnessObject = holder.GetState_IsHarnessObject() || holder.GetState_HarnessType() != null;
        }

        // Style comes from ParseStyle with Solid true and the size name of sz_Smallest, not from
        // the entry's own line width.
        var sheetEntry = new SheetEntry
        {
            Id = IdUtils.GenerateId(),
            Name = schSheetEntry.GetState_Text(),
            Position = schSheetEntry.GetState_DistanceFromTop(),
            Side = schSheetEntry.GetState_Side().ToString(),
            Orientation = schSheetEntry.GetState_Style().ToString(),
            IoType = schSheetEntry.GetState_IOType().ToString(),
            HarnessType = harnessType,
            Style = ParseStyle(schSheetEntry, true, Rt_Schematic.TSize.sz_Smallest.ToString()),
            IsHarnessObject = isHarnessObject,
            UniqueId = schSheetEntry.GetState_UniqueId(),
            IdentifierString = schSheetEntry.GetState_IdentifierString(),
        };

        if (isHarnessObject)
        {
            // For harness entries the area colour from ParseStyle is replaced by the harness
            // colour.
            sheetEntry.Style.AreaColor = schSheetEntry.GetState_HarnessColor().ConvertEndians();
        }

        //calculate new coordination
        var coord = schSheetEntry.BoundingRectangle();
        // The label is offset from the bounding rectangle by side: a right-side entry with x2 =
        // 5000000 and y1 = 800000 puts the label at (2000000, 800000), and a left-side entry with
        // x1 = 100 puts it at (1500100, y1). A side not handled below leaves the label at (0, 0).
        int x = 0;
        int y = 0;
        switch (schSheetEntry.GetState_Side())
        {
            case Rt_Schematic.TLeftRightSide.eBottomSide:
                x = coord.x1;
                y = coord.y1 + 1500000;
                break;
            case Rt_Schematic.TLeftRightSide.eLeft:
                x = coord.x1 + 1500000;
                y = coord.y1;
                break;
            case Rt_Schematic.TLeftRightSide.eRightSide:
                x = coord.x2 - 3000000;
                y = coord.y1;
                break;
            case Rt_Schematic.TLeftRightSide.eTopSide:
                x = coord.x1;
                y = coord.y1 - 1000000;
                break;
        }

        // The label is always unrotated and uses the default font name and size with the entry's
        // text colour, not a font from the font manager.
        sheetEntry.Label = new Dto.DrawingObjects.Label
        {
            X = x,
            Y = y,
            Orientation = Rt_Schematic.TRotationBy90.eRotate0.ToString(),
            Text = schSheetEntry.GetState_Text(),
            Style = new()
            {
                Color = schSheetEntry.GetState_TextColor().ConvertEndians(),
                FontName = DefaultFontName,
                FontSize = DefaultFontSize
            },
        };

        return sheetEntry;
    }

    internal static BoundingBox BoundingBoxGraphic(Rt_Schematic.ISch_GraphicalObject schGraphicalObject)
    {
        // The corners of the bounding rectangle are copied one by one into the DTO.
        var boundingBox = schGraphicalObject.BoundingRectangle();
        return new BoundingBox
        {
            X1 = boundingBox.x1,
            Y1 = boundingBox.y1,
            X2 = boundingBox.x2,
            Y2 = boundingBox.y2
        };
    }

    #endregion

    /// <summary>
    /// Both the line colour and the area colour pass through ConvertEndians; the caller chooses
    /// Solid and the size string, mostly from the object's solid flag and the name of its line
    /// width.
    /// </summary>
    internal static Style ParseStyle(Rt_Schematic.ISch_GraphicalObject obj, bool solid, string size) => new()
    {
        Color = obj.GetState_Color().ConvertEndians(),
        Solid = solid,
        AreaColor = obj.GetState_AreaColor().ConvertEndians(),
        Size = size
    };

    #region private methods

    private static void PopulateArc(Rt_Schematic.ISch_Arc source, Dto.DrawingObjects.Arc destination)
    {
        // Both radii come from the primary radius; EllipticalArcGraphics overwrites YRadius
        // afterwards.
        Point point = source.GetState_Location();
        destination.X = point.X;
        destination.Y = point.Y;
        destination.XRadius = source.GetState_Radius();
        destination.YRadius = source.GetState_Radius(); //single radius
        destination.StartAngle = source.GetState_StartAngle();
        destination.EndAngle = source.GetState_EndAngle();
    }

    #region Conversions - End-of-Chain

    /// <summary>
    /// Shared by plain and rounded rectangles: location and corner become the two opposite corners.
    /// </summary>
    private static void PopulateRectangle(Rt_Schematic.ISch_Rectangle source, Rectangle destination)
    {
        var location = source.GetState_Location();
        var corner = source.GetState_Corner();

        destination.X1 = location.X;
        destination.Y1 = location.Y;
        destination.X2 = corner.X;
        destination.Y2 = corner.Y;
        destination.Transparent = source.GetState_Transparent();
        destination.Style = ParseStyle(source, source.GetState_IsSolid(), source.GetState_LineWidth().ToString());
    }
    #endregion

    /// <summary>
    /// The colour arrives as an int and goes through ConvertEndians before TextStyle builds the
    /// style; position and orientation come straight from the arguments.
    /// </summary>
    private static PinLabel PinLabelGraphic(string text, Point location,Rt_Schematic.TRotationBy90 orientation, DesignReviewFontManager.Font font, int color) => new()
    {
        Text = text ?? string.Empty, // some sources have null designator/name, which would cause a parse error downstream
        X = location.X,
        Y = location.Y,
        Style = DesignReviewFontManager.TextStyle(font, color.ConvertEndians()),
        Orientation = orientation.ToString()
    };

    private static void PopulateLabel(DesignReviewFontManager fontManager, Rt_Schematic.ISch_Label source, Dto.DrawingObjects.Label destination, bool visible, bool overrideFont = false)
    {
        // overrideFont switches to GetFontOverride with the same font id; every label type is
        // filled the same way, and callers may overwrite Text or IdentifierString afterwards.
        var font = overrideFont ? fontManager.GetFontOverride(source.GetState_FontId()) : fontManager.GetFont(source.GetState_FontId());
            
        destination.IdentifierString = source.GetState_IdentifierString();
        destination.BoundingBox = BoundingBoxGraphic(source);
        destination.Text = source.GetState_Text();
        destination.X = source.GetState_Location().X;
        destination.Y = source.GetState_Location().Y;
        destination.Orientation = source.GetState_Orientation().ToString();
        destination.Justification = source.GetState_Justification().ToString();
        destination.Mirrored = source.GetState_IsMirrored();
        destination.Style = DesignReviewFontManager.TextStyle(font, source.GetState_Color().ConvertEndians());
        destination.Visible = visible;
        destination.Formula = source.GetState_Formula();
    }

    /// <summary>
    /// Creates a label at the object's location with the default font name, size and colour, and
    /// with no text or orientation set.
    /// </summary>
    private static Dto.DrawingObjects.Label LabelInLocationOf(Rt_Schematic.ISch_GraphicalObject graphicalObject) => new()
    {
        X = graphicalObject.GetState_Location().X,
        Y = graphicalObject.GetState_Location().Y,
        Style = new()
        {
            Color = DefaultFontColor,
            FontName = DefaultFontName,
            FontSize = DefaultFontSize
        }
    };

    #endregion
}
