/*
 * Maps schematic objects to and from the V5 key-value record, with one Export and one Import
 * method per object kind, all working through ISchDataSerializer calls keyed by name. Each method
 * handles the shared graphical fields first, then tests the object's interface and stops if it
 * does not match. Imports seed a local with a default and let the serializer overwrite it by ref
 * when the key exists. They then always call the setter, so a missing key resets the field to that
 * default rather than keeping the object's earlier value. Vertex lists read and write their own
 * keys through the same serializer, at a fixed point in each record.
 */
#nullable enable

using System;
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.FileFormats;
using Melnotro.Sch.Interfaces.Framework;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.FileFormats;

public sealed partial class FileFormatV5: FileFormatBase
{
    /// <summary>
    /// Reads a sheet file name label using the same keys and defaults that ImportSheetName uses.
    /// The shared graphical fields are read first, and objects of any other type stop after those.
    /// </summary>
    protected override void ImportSheetFileName(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ImportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataSheetFileName lSchDataSheetFileName)
        {
            return;
        }
        // Location starts at (0, 0), so any coordinate missing from the file stays 0.
        rt_basic.TLocation lLocation;
        // Both fields are assigned before the ref calls because C# requires a struct field to be
        // definitely assigned before it is passed by ref.
        lLocation.X = 0;
        lLocation.Y = 0;
        argSerializer.Import_Coord(ref lLocation.X, "Location.X");
        argSerializer.Import_Coord(ref lLocation.Y, "Location.Y");
        lSchDataSheetFileName.SetLocation(lLocation);
        // Orientation, justification and both anchors start at enum value 0 and keep it when their
        // keys are absent.
        Rt_Schematic.TRotationBy90 lOrientation = (Rt_Schematic.TRotationBy90)0;
        // The setter goes through an explicit ISchDataLabel cast, so the object must implement
        // that interface too. An explicit cast to an interface the object lacks throws
        // InvalidCastException rather than yielding null for ?. to skip.
        argSerializer.Import_RotationBy90(ref lOrientation, "Orientation");
        ((ISchDataLabel?)lSchDataSheetFileName)?.SetOrientation(lOrientation);
        Rt_Schematic.TTextJustification lJustification = (Rt_Schematic.TTextJustification)0;
        argSerializer.Import_TextJustification(ref lJustification, "Justification");
        ((ISchDataLabel?)lSchDataSheetFileName)?.SetJustification(lJustification);
        // Colour is a plain uint and stays 0 when the key is missing.
        uint lColor = 0u;
        argSerializer.Import_Color(ref lColor, "Color");
        lSchDataSheetFileName.SetColor(lColor);
        // FontID defaults to 1 rather than 0 when the key is missing; the exports fall back to the
        // same 1.
        int lFontID = 1;
        argSerializer.Import_FontID(ref lFontID, "FontID");
        ((ISchDataLabel?)lSchDataSheetFileName)?.SetFontID(lFontID);
        // IsHidden and both anchors are set through ISchDataComplexText, a second interface this
        // label must also implement.
        bool lIsHidden = false;
        argSerializer.Import_Boolean(ref lIsHidden, "IsHidden");
        ((ISchDataComplexText?)lSchDataSheetFileName)?.SetIsHidden(lIsHidden);
        // Text is set directly on the sheet file name object, whereas ImportSheetName sets it
        // through the ISchDataLabel cast.
        string lText = string.Empty;
        argSerializer.Import_DynamicString(ref lText, "Text");
        lSchDataSheetFileName.SetText(lText);
        bool lIsMirrored = false;
        argSerializer.Import_Boolean(ref lIsMirrored, "IsMirrored");
        ((ISchDataLabel?)lSchDataSheetFileName)?.SetIsMirrored(lIsMirrored);
        // The file holds the inverse of auto-position, so an absent key (false) means
        // auto-position is on.
        bool lNotAutoPosition = false;
        // Example: NotAutoPosition=true in the file gives SetAutoPosition(false), and a file
        // without the key gives SetAutoPosition(true).
        argSerializer.Import_Boolean(ref lNotAutoPosition, "NotAutoPosition");
        lSchDataSheetFileName.SetAutoPosition(!lNotAutoPosition);
        Rt_Schematic.TTextHorzAnchor lTextHorzAnchor = (Rt_Schematic.TTextHorzAnchor)0;
        argSerializer.Import_TextHorizontalAnchor(ref lTextHorzAnchor, "TextHorzAnchor");
        ((ISchDataComplexText?)lSchDataSheetFileName)?.SetTextHorzAnchor(lTextHorzAnchor);
        Rt_Schematic.TTextVertAnchor lTextVertAnchor = (Rt_Schematic.TTextVertAnchor)0;
        argSerializer.Import_TextVerticalAnchor(ref lTextVertAnchor, "TextVertAnchor");
        ((ISchDataComplexText?)lSchDataSheetFileName)?.SetTextVertAnchor(lTextVertAnchor);
        // UniqueID is the last key read and stays the empty string when absent.
        string lUniqueID = string.Empty;
        argSerializer.Import_DynamicString(ref lUniqueID, "UniqueID");
        ((ISchDataObject?)lSchDataSheetFileName)?.SetUniqueId(lUniqueID);
    }

    /// <summary>
    /// Writes a sheet name label: the shared graphical fields first, then the label keys in a fixed
    /// order. Objects that are not ISchDataSheetName get only the shared fields.
    /// </summary>
    protected override void ExportSheetName(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ExportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataSheetName lSchDataSheetName)
        {
            return;
        }
        // X and Y go out as two separate keys, which ImportSheetName reads back into one location.
        argSerializer.Export_Coord(lSchDataSheetName.GetLocation().X, "Location.X");
        argSerializer.Export_Coord(lSchDataSheetName.GetLocation().Y, "Location.Y");
        // For enums, ?? default writes value 0, the same value the import starts from when the key
        // is missing.
        argSerializer.Export_RotationBy90(((ISchDataLabel?)lSchDataSheetName)?.GetOrientation() ?? default, "Orientation");
        argSerializer.Export_TextJustification(((ISchDataLabel?)lSchDataSheetName)?.GetJustification() ?? default, "Justification");
        // Color and UniqueID are read straight from ISchDataSheetName, while the other fields go
        // through the label and complex-text casts.
        argSerializer.Export_Color(lSchDataSheetName.GetColor(), "Color");
        // A null cast falls back to font 1, the same default the import uses.
        argSerializer.Export_FontID(((ISchDataLabel?)lSchDataSheetName)?.GetFontID() ?? 1, "FontID");
        // IsHidden and IsMirrored both fall back to false, the same defaults the import starts
        // from.
        argSerializer.Export_Boolean(((ISchDataComplexText?)lSchDataSheetName)?.GetIsHidden() ?? false, "IsHidden");
        argSerializer.Export_DynamicString(((ISchDataLabel?)lSchDataSheetName)?.GetText() ?? default, "Text");
        argSerializer.Export_Boolean(((ISchDataLabel?)lSchDataSheetName)?.GetIsMirrored() ?? false, "IsMirrored");
        // Writes true whenever auto-position is not true, including when the cast yields null, so
        // a missing value exports as NotAutoPosition.
        argSerializer.Export_Boolean(((ISchDataComplexText?)lSchDataSheetName)?.GetAutoPosition() != true, "NotAutoPosition");
        // Both anchors are written after NotAutoPosition, which is also where ImportSheetName
        // reads them.
        argSerializer.Export_TextHorizontalAnchor(((ISchDataComplexText?)lSchDataSheetName)?.GetTextHorzAnchor() ?? default, "TextHorzAnchor");
        argSerializer.Export_TextVerticalAnchor(((ISchDataComplexText?)lSchDataSheetName)?.GetTextVertAnchor() ?? default, "TextVertAnchor");
        argSerializer.Export_DynamicString(lSchDataSheetName.GetUniqueId(), "UniqueID");
    }

    /// <summary>
    /// Reads a sheet name label. Each key keeps its default when absent: location (0, 0), FontID 1,
    /// empty text and anchors of enum value 0.
    /// </summary>
    protected override void ImportSheetName(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ImportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataSheetName lSchDataSheetName)
        {
            return;
        }
        // Uses the same keys, defaults and read sequence as ImportSheetFileName. The only
        // difference is that Text below is set through the ISchDataLabel cast.
        rt_basic.TLocation lLocation;
        lLocation.X = 0;
        lLocation.Y = 0;
        argSerializer.Import_Coord(ref lLocation.X, "Location.X");
        argSerializer.Import_Coord(ref lLocation.Y, "Location.Y");
        lSchDataSheetName.SetLocation(lLocation);
        Rt_Schematic.TRotationBy90 lOrientation = (Rt_Schematic.TRotationBy90)0;
        argSerializer.Import_RotationBy90(ref lOrientation, "Orientation");
        ((ISchDataLabel?)lSchDataSheetName)?.SetOrientation(lOrientation);
        Rt_Schematic.TTextJustification lJustification = (Rt_Schematic.TTextJustification)0;
        argSerializer.Import_TextJustification(ref lJustification, "Justification");
        ((ISchDataLabel?)lSchDataSheetName)?.SetJustification(lJustification);
        uint lColor = 0u;
        argSerializer.Import_Color(ref lColor, "Color");
        lSchDataSheetName.SetColor(lColor);
        // FontID starts at 1, which matches the fallback of 1 that ExportSheetName writes.
        int lFontID = 1;
        argSerializer.Import_FontID(ref lFontID, "FontID");
        ((ISchDataLabel?)lSchDataSheetName)?.SetFontID(lFontID);
        bool lIsHidden = false;
        argSerializer.Import_Boolean(ref lIsHidden, "IsHidden");
        ((ISchDataComplexText?)lSchDataSheetName)?.SetIsHidden(lIsHidden);
        string lText = string.Empty;
        argSerializer.Import_DynamicString(ref lText, "Text");
        ((ISchDataLabel?)lSchDataSheetName)?.SetText(lText);
        bool lIsMirrored = false;
        argSerializer.Import_Boolean(ref lIsMirrored, "IsMirrored");
        ((ISchDataLabel?)lSchDataSheetName)?.SetIsMirrored(lIsMirrored);
        bool lNotAutoPosition = false;
        argSerializer.Import_Boolean(ref lNotAutoPosition, "NotAutoPosition");
        // The inversion happens on read, so the object holds the positive auto-position flag while
        // the file holds its negation.
        lSchDataSheetName.SetAutoPosition(!lNotAutoPosition);
        Rt_Schematic.TTextHorzAnchor lTextHorzAnchor = (Rt_Schematic.TTextHorzAnchor)0;
        argSerializer.Import_TextHorizontalAnchor(ref lTextHorzAnchor, "TextHorzAnchor");
        ((ISchDataComplexText?)lSchDataSheetName)?.SetTextHorzAnchor(lTextHorzAnchor);
        Rt_Schematic.TTextVertAnchor lTextVertAnchor = (Rt_Schematic.TTextVertAnchor)0;
        argSerializer.Import_TextVerticalAnchor(ref lTextVertAnchor, "TextVertAnchor");
        ((ISchDataComplexText?)lSchDataSheetName)?.SetTextVertAnchor(lTextVertAnchor);
        // A missing UniqueID sets the empty string, replacing any id the object already had.
        string lUniqueID = string.Empty;
        argSerializer.Import_DynamicString(ref lUniqueID, "UniqueID");
        ((ISchDataObject?)lSchDataSheetName)?.SetUniqueId(lUniqueID);
    }

    /// <summary>
    /// Writes a polygon's line width, colours, fill flags, vertices and unique id.
    /// </summary>
    protected override void ExportPolygon(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ExportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataPolygon lPolygon)
        {
            return;
        }
        // LineWidth is read from ISchDataPolygon directly here, while polyline, curve, wire and
        // bus get it through a cast to ISchDataPolygon.
        argSerializer.Export_Size(lPolygon.GetLineWidth(), "LineWidth");
        argSerializer.Export_Color(lPolygon.GetColor(), "Color");
        argSerializer.Export_Color(lPolygon.GetAreaColor(), "AreaColor");
        // IsSolid is always written here, so the import's default of true never applies to a
        // record produced by this method.
        argSerializer.Export_Boolean(lPolygon.GetIsSolid(), "IsSolid");
        argSerializer.Export_Boolean(lPolygon.GetTransparent(), "Transparent");
        // Vertices go between Transparent and UniqueID, matching the order ImportPolygon reads
        // them in.
        lPolygon.GetVertices().ExportToFile(argSerializer);
        // UniqueID comes after the vertices, which makes it the last key of a polygon record.
        argSerializer.Export_DynamicString(lPolygon.GetUniqueId(), "UniqueID");
    }

    protected override void ImportPolygon(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ImportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataPolygon lPolygon)
        {
            return;
        }
        // Line width starts at size 0 and both colours at 0 when their keys are missing.
        Rt_Schematic.TSize lLineWidth = (Rt_Schematic.TSize)0;
        argSerializer.Import_Size(ref lLineWidth, "LineWidth");
        lPolygon.SetLineWidth(lLineWidth);
        uint lColor = 0u;
        argSerializer.Import_Color(ref lColor, "Color");
        lPolygon.SetColor(lColor);
        uint lAreaColor = 0u;
        argSerializer.Import_Color(ref lAreaColor, "AreaColor");
        lPolygon.SetAreaColor(lAreaColor);
        // IsSolid defaults to true when the key is missing; the other flags in this file default
        // to false.
        bool lIsSolid = true;
        argSerializer.Import_Boolean(ref lIsSolid, "IsSolid");
        lPolygon.SetIsSolid(lIsSolid);
        bool lTransparent = false;
        argSerializer.Import_Boolean(ref lTransparent, "Transparent");
        lPolygon.SetTransparent(lTransparent);
        // The vertex list reads its own keys. The second argument is true in every vertex import
        // in this file.
        lPolygon.GetVertices().ImportFromFile(argSerializer, true);
        string lUniqueID = string.Empty;
        argSerializer.Import_DynamicString(ref lUniqueID, "UniqueID");
        lPolygon.SetUniqueId(lUniqueID);
    }

    /// <summary>
    /// Writes a polyline. The basic line style is reduced to Solid, Dashed or Dotted, and the full
    /// style follows in the extended record.
    /// </summary>
    protected override void ExportPolyline(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ExportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataPolyline lPolyline)
        {
            return;
        }
        // LineWidth and LineStyle are taken through an ISchDataPolygon cast, so a polyline must
        // also implement that interface.
        argSerializer.Export_Size(((ISchDataPolygon?)lPolyline)?.GetLineWidth() ?? default, "LineWidth");
        // Only Solid, Dashed and Dotted go into the LineStyle key; any other style is written as
        // Solid here and kept in full by ExportLineStyleExt further down.
        Rt_Schematic.TLineStyle lLineStyle = ((ISchDataPolygon?)lPolyline)?.GetLineStyle() switch
        {
            TLineStyle.eLineStyleSolid => TLineStyle.eLineStyleSolid,
            TLineStyle.eLineStyleDashed => TLineStyle.eLineStyleDashed,
            TLineStyle.eLineStyleDotted => TLineStyle.eLineStyleDotted,
            _ => TLineStyle.eLineStyleSolid,
        };
        argSerializer.Export_LineStyle(lLineStyle, "LineStyle");
        // The start and end shapes share one LineShapeSize key, which is written after both of
        // them.
        argSerializer.Export_LineShape(lPolyline.GetStartLineShape(), "StartLineShape");
        argSerializer.Export_LineShape(lPolyline.GetEndLineShape(), "EndLineShape");
        argSerializer.Export_Size(lPolyline.GetLineShapeSize(), "LineShapeSize");
        // Color comes from ISchDataPolyline itself and is written just before the vertex list.
        argSerializer.Export_Color(lPolyline.GetColor(), "Color");
        lPolyline.GetVertices().ExportToFile(argSerializer);
        // The extended line style is written after the vertices; ImportPolyline reads it back at
        // the same point, so the two orders must match.
        ExportLineStyleExt(argSerializer, ((ISchDataPolygon?)lPolyline)?.GetLineStyle() ?? default);
        // UniqueID closes the record, after the extended line style.
        argSerializer.Export_DynamicString(lPolyline.GetUniqueId(), "UniqueID");
    }

    protected override void ImportPolyline(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ImportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataPolyline lPolyline)
        {
            return;
        }
        Rt_Schematic.TSize lLineWidth = (Rt_Schematic.TSize)0;
        argSerializer.Import_Size(ref lLineWidth, "LineWidth");
        ((ISchDataPolygon?)lPolyline)?.SetLineWidth(lLineWidth);
        // If LineStyle is missing, this stays enum value 0 and is handed to the extended read as
        // its starting value.
        Rt_Schematic.TLineStyle lLineStyle = (Rt_Schematic.TLineStyle)0;
        argSerializer.Import_LineStyle(ref lLineStyle, "LineStyle");
        ((ISchDataPolygon?)lPolyline)?.SetLineStyle(lLineStyle);
        // Both end shapes start at enum value 0 and the shape size at size 0.
        Rt_Schematic.TLineShape lStartLineShape = (Rt_Schematic.TLineShape)0;
        argSerializer.Import_LineShape(ref lStartLineShape, "StartLineShape");
        // End shapes, shape size and colour are set straight on ISchDataPolyline; only width and
        // style go through the cast.
        lPolyline.SetStartLineShape(lStartLineShape);
        Rt_Schematic.TLineShape lEndLineShape = (Rt_Schematic.TLineShape)0;
        argSerializer.Import_LineShape(ref lEndLineShape, "EndLineShape");
        lPolyline.SetEndLineShape(lEndLineShape);
        Rt_Schematic.TSize lLineShapeSize = (Rt_Schematic.TSize)0;
        argSerializer.Import_Size(ref lLineShapeSize, "LineShapeSize");
        lPolyline.SetLineShapeSize(lLineShapeSize);
        uint lColor = 0u;
        argSerializer.Import_Color(ref lColor, "Color");
        lPolyline.SetColor(lColor);
        // Vertices are read before the extended line style, the same position ExportPolyline
        // writes them in.
        lPolyline.GetVertices().ImportFromFile(argSerializer, true);
        // Reads the extended line style, which can replace the basic LineStyle read earlier;
        // SetLineStyle is then called a second time so the extended value wins.
        ImportLineStyleExt(argSerializer, ref lLineStyle);
        ((ISchDataPolygon?)lPolyline)?.SetLineStyle(lLineStyle);
        // A missing UniqueID resets the id to the empty string.
        string lUniqueID = string.Empty;
        argSerializer.Import_DynamicString(ref lUniqueID, "UniqueID");
        lPolyline.SetUniqueId(lUniqueID);
    }

    /// <summary>
    /// Writes a curve's width, colour, vertices and unique id. No line style or end shapes are
    /// written for this type.
    /// </summary>
    protected override void ExportBezier(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ExportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataBezier lBezier)
        {
            return;
        }
        // Only the width needs the ISchDataPolygon cast, while colour, vertices and id come from
        // ISchDataBezier.
        argSerializer.Export_Size(((ISchDataPolygon?)lBezier)?.GetLineWidth() ?? default, "LineWidth");
        argSerializer.Export_Color(lBezier.GetColor(), "Color");
        // Vertices sit between Color and UniqueID, which is where ImportBezier reads them.
        lBezier.GetVertices().ExportToFile(argSerializer);
        argSerializer.Export_DynamicString(lBezier.GetUniqueId(), "UniqueID");
    }

    protected override void ImportBezier(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ImportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataBezier lBezier)
        {
            return;
        }
        // Width and colour stay 0 when their keys are missing.
        Rt_Schematic.TSize lLineWidth = (Rt_Schematic.TSize)0;
        argSerializer.Import_Size(ref lLineWidth, "LineWidth");
        ((ISchDataPolygon?)lBezier)?.SetLineWidth(lLineWidth);
        uint lColor = 0u;
        argSerializer.Import_Color(ref lColor, "Color");
        lBezier.SetColor(lColor);
        lBezier.GetVertices().ImportFromFile(argSerializer, true);
        string lUniqueID = string.Empty;
        argSerializer.Import_DynamicString(ref lUniqueID, "UniqueID");
        // Setting the id last means an absent key leaves the empty string on the curve.
        lBezier.SetUniqueId(lUniqueID);
    }

    protected override void ExportWire(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ExportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataWire lWire)
        {
            return;
        }
        // Width and vertices go through ISchDataPolygon, so a wire must also implement it.
        argSerializer.Export_Size(((ISchDataPolygon?)lWire)?.GetLineWidth() ?? default, "LineWidth");
        argSerializer.Export_Color(lWire.GetColor(), "Color");
        // UnderlineColor is a second colour key, written after Color.
        argSerializer.Export_Color(lWire.GetUnderlineColor(), "UnderlineColor");
        // UniqueID and both interface strings come before the vertex list, which ends the wire
        // record.
        argSerializer.Export_DynamicString(((ISchDataObject?)lWire)?.GetUniqueId() ?? default, "UniqueID");
        argSerializer.Export_DynamicString(lWire.AssignedInterface, "AssignedInterface");
        argSerializer.Export_DynamicString(lWire.AssignedInterfaceSignal, "AssignedInterfaceSignal");
        ((ISchDataPolygon?)lWire)?.GetVertices()?.ExportToFile(argSerializer);
    }

    protected override void ImportWire(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ImportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataWire lWire)
        {
            return;
        }
        // Width, colour and underline colour all start at 0.
        Rt_Schematic.TSize lLineWidth = (Rt_Schematic.TSize)0;
        argSerializer.Import_Size(ref lLineWidth, "LineWidth");
        ((ISchDataPolygon?)lWire)?.SetLineWidth(lLineWidth);
        uint lColor = 0u;
        argSerializer.Import_Color(ref lColor, "Color");
        lWire.SetColor(lColor);
        uint lUnderlineColor = 0u;
        argSerializer.Import_Color(ref lUnderlineColor, "UnderlineColor");
        lWire.SetUnderlineColor(lUnderlineColor);
        // UniqueID is read before the vertices, and the two interface strings are read after them.
        string lUniqueID = string.Empty;
        argSerializer.Import_DynamicString(ref lUniqueID, "UniqueID");
        ((ISchDataObject?)lWire)?.SetUniqueId(lUniqueID);
        ((ISchDataPolygon?)lWire)?.GetVertices()?.ImportFromFile(argSerializer, true);
        // Missing interface keys set the empty string, replacing whatever the wire held before.
        string lAssignedInterface = string.Empty;
        argSerializer.Import_DynamicString(ref lAssignedInterface, "AssignedInterface");
        lWire.AssignedInterface = lAssignedInterface;
        string lAssignedInterfaceSignal = string.Empty;
        argSerializer.Import_DynamicString(ref lAssignedInterfaceSignal, "AssignedInterfaceSignal");
        lWire.AssignedInterfaceSignal = lAssignedInterfaceSignal;
    }

    protected override void ExportBus(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ExportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataBus lBus)
        {
            return;
        }
        // A bus is written through three views: ISchDataPolygon for width and vertices,
        // ISchDataWire for underline colour and interface strings, and ISchDataBus for colour and
        // id.
        argSerializer.Export_Size(((ISchDataPolygon?)lBus)?.GetLineWidth() ?? default, "LineWidth");
        argSerializer.Export_Color(lBus.GetColor(), "Color");
        argSerializer.Export_Color(((ISchDataWire?)lBus)?.GetUnderlineColor() ?? default, "UnderlineColor");
        ((ISchDataPolygon?)lBus)?.GetVertices()?.ExportToFile(argSerializer);
        // Vertices come before UniqueID and the interface strings in the bus record, the same
        // sequence ImportBus reads.
        argSerializer.Export_DynamicString(lBus.GetUniqueId(), "UniqueID");
        argSerializer.Export_DynamicString(((ISchDataWire?)lBus)?.AssignedInterface ?? default, "AssignedInterface");
        argSerializer.Export_DynamicString(((ISchDataWire?)lBus)?.AssignedInterfaceSignal ?? default, "AssignedInterfaceSignal");
    }

    protected override void ImportBus(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ImportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataBus lBus)
        {
            return;
        }
        // Width, colour and underline colour default to 0 when absent.
        Rt_Schematic.TSize lLineWidth = (Rt_Schematic.TSize)0;
        argSerializer.Import_Size(ref lLineWidth, "LineWidth");
        ((ISchDataPolygon?)lBus)?.SetLineWidth(lLineWidth);
        uint lColor = 0u;
        argSerializer.Import_Color(ref lColor, "Color");
        lBus.SetColor(lColor);
        uint lUnderlineColor = 0u;
        argSerializer.Import_Color(ref lUnderlineColor, "UnderlineColor");
        ((ISchDataWire?)lBus)?.SetUnderlineColor(lUnderlineColor);
        ((ISchDataPolygon?)lBus)?.GetVertices()?.ImportFromFile(argSerializer, true);
        string lUniqueID = string.Empty;
        argSerializer.Import_DynamicString(ref lUniqueID, "UniqueID");
        ((ISchDataObject?)lBus)?.SetUniqueId(lUniqueID);
        // The bus must implement ISchDataWire for these assignments, because the explicit cast
        // throws InvalidCastException otherwise.
        string lAssignedInterface = string.Empty;
        argSerializer.Import_DynamicString(ref lAssignedInterface, "AssignedInterface");
        ((ISchDataWire)lBus).AssignedInterface = lAssignedInterface;
        string lAssignedInterfaceSignal = string.Empty;
        argSerializer.Import_DynamicString(ref lAssignedInterfaceSignal, "AssignedInterfaceSignal");
        ((ISchDataWire)lBus).AssignedInterfaceSignal = lAssignedInterfaceSignal;
    }

    /// <summary>
    /// Writes a parameter and its text, naming and sync flags. Designators also come through here
    /// via ExportDesignator.
    /// </summary>
    protected override void ExportParameter(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ExportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataParameter lParameter)
        {
            return;
        }
        bool lIsHidden = lParameter.GetIsHidden();
        // Text is copied into a local so the override below changes only what is written, never
        // the parameter's own text.
        string lParameterText = lParameter.GetText();
        //パラメータ名がProbeValueDisplayの時は、文字列を空にする
        if (String.Equals(lParameter.GetName(), "ProbeValueDisplay", StringComparison.OrdinalIgnoreCase))
        {
            // The name test ignores case, so a parameter named probevaluedisplay is also written
            // with empty text.
            lParameterText = string.Empty;
        }
        argSerializer.Export_Coord(lParameter.GetLocation().X, "Location.X");
        argSerializer.Export_Coord(lParameter.GetLocation().Y, "Location.Y");
        // Unlike the sheet labels, every parameter field is read straight from ISchDataParameter
        // with no casts or fallbacks.
        argSerializer.Export_RotationBy90(lParameter.GetOrientation(), "Orientation");
        argSerializer.Export_TextJustification(lParameter.GetJustification(), "Justification");
        argSerializer.Export_Color(lParameter.GetColor(), "Color");
        argSerializer.Export_FontID(lParameter.GetFontID(), "FontID");
        argSerializer.Export_Boolean(lIsHidden, "IsHidden");
        // Writes the local, which may have been blanked above, rather than calling GetText()
        // again.
        argSerializer.Export_DynamicString(lParameterText, "Text");
        argSerializer.Export_ParameterKind(lParameter.GetParamType(), "ParamType");
        // Name is written with Export_String rather than Export_DynamicString, and ImportParameter
        // reads it back with Import_String.
        argSerializer.Export_String(lParameter.GetName(), "Name");
        argSerializer.Export_Boolean(lParameter.GetShowName(), "ShowName");
        argSerializer.Export_ParameterReadOnlyState(lParameter.GetReadOnlyState(), "ReadOnlyState");
        argSerializer.Export_DynamicString(lParameter.GetUniqueId(), "UniqueID");
        argSerializer.Export_DynamicString(lParameter.GetDescription(), "Description");
        // The file stores the negated flags NotAllowLibrarySynchronize,
        // NotAllowDatabaseSynchronize and NotAutoPosition, so each is inverted on write and
        // inverted back on read. A missing key reads as false, which means allowed or
        // auto-positioned.
        argSerializer.Export_Boolean(!lParameter.GetAllowLibrarySynchronize(), "NotAllowLibrarySynchronize");
        argSerializer.Export_Boolean(!lParameter.GetAllowDatabaseSynchronize(), "NotAllowDatabaseSynchronize");
        argSerializer.Export_Boolean(!lParameter.GetAutoPosition(), "NotAutoPosition");
        // IsMirrored is written as it is, not negated.
        argSerializer.Export_Boolean(lParameter.GetIsMirrored(), "IsMirrored");
        argSerializer.Export_TextHorizontalAnchor(lParameter.GetTextHorzAnchor(), "TextHorzAnchor");
        argSerializer.Export_TextVerticalAnchor(lParameter.GetTextVertAnchor(), "TextVertAnchor");
        // IsImageParameter is the last key ExportParameter writes, although ExportDesignator may
        // add one more after it.
        argSerializer.Export_Boolean(lParameter.GetIsImageParameter(), "IsImageParameter");
    }

    /// <summary>
    /// Reads a parameter. Every field falls back to its default when the key is missing, and the
    /// negated flags are inverted back.
    /// </summary>
    protected override void ImportParameter(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        ImportGraphicalObject(argSerializer, argObject);
        if (argObject is not ISchDataParameter lParameter)
        {
            return;
        }
        // A coordinate whose key is missing stays 0, because both fields are set before the ref
        // reads.
        rt_basic.TLocation lLocation;
        lLocation.X = 0;
        lLocation.Y = 0;
        argSerializer.Import_Coord(ref lLocation.X, "Location.X");
        argSerializer.Import_Coord(ref lLocation.Y, "Location.Y");
        // Every parameter setter is called on ISchDataParameter directly, so that one interface is
        // all a parameter needs here.
        lParameter.SetLocation(lLocation);
        // Orientation, justification, parameter type, read-only state and both anchors all start
        // at enum value 0.
        Rt_Schematic.TRotationBy90 lOrientation = (Rt_Schematic.TRotationBy90)0;
        argSerializer.Import_RotationBy90(ref lOrientation, "Orientation");
        lParameter.SetOrientation(lOrientation);
        Rt_Schematic.TTextJustification lJustification = (Rt_Schematic.TTextJustification)0;
        argSerializer.Import_TextJustification(ref lJustification, "Justification");
        lParameter.SetJustification(lJustification);
        uint lColor = 0u;
        argSerializer.Import_Color(ref lColor, "Color");
        lParameter.SetColor(lColor);
        // FontID starts at 1, the same default the sheet labels use.
        int lFontID = 1;
        argSerializer.Import_FontID(ref lFontID, "FontID");
        lParameter.SetFontID(lFontID);
        bool lIsHidden = false;
        argSerializer.Import_Boolean(ref lIsHidden, "IsHidden");
        lParameter.SetIsHidden(lIsHidden);
        // Parameter text defaults to "*" when the key is missing, unlike the empty default used
        // for every other text field in this format.
        string lText = "*";
        argSerializer.Import_DynamicString(ref lText, "Text");
        lParameter.SetText(lText);
        Rt_Schematic.TParameterType lParamType = (Rt_Schematic.TParameterType)0;
        argSerializer.Import_ParameterKind(ref lParamType, "ParamType");
        lParameter.SetParamType(lParamType);
        // Name uses Import_String to match the Export_String call in ExportParameter.
        string lName = String.Empty;
        argSerializer.Import_String(ref lName, "Name");
        lParameter.SetName(lName);
        // ShowName, like IsHidden, IsMirrored and IsImageParameter, defaults to false.
        bool lShowName = false;
        argSerializer.Import_Boolean(ref lShowName, "ShowName");
        lParameter.SetShowName(lShowName);
        Rt_Schematic.TParameter_ReadOnlyState lReadOnlyState = (Rt_Schematic.TParameter_ReadOnlyState)0;
        argSerializer.Import_ParameterReadOnlyState(ref lReadOnlyState, "ReadOnlyState");
        lParameter.SetReadOnlyState(lReadOnlyState);
        string lUniqueID = string.Empty;
        argSerializer.Import_DynamicString(ref lUniqueID, "UniqueID");
        lParameter.SetUniqueId(lUniqueID);
        // Description defaults to the empty string when its key is absent.
        string lDescription = String.Empty;
        argSerializer.Import_DynamicString(ref lDescription, "Description");
        lParameter.SetDescription(lDescription);
        // A missing negated key leaves false, which becomes true after inversion: library sync,
        // database sync and auto-position all default to enabled.
        bool lNotAllowLibrarySynchronize = false;
        argSerializer.Import_Boolean(ref lNotAllowLibrarySynchronize, "NotAllowLibrarySynchronize");
        lParameter.SetAllowLibrarySynchronize(!lNotAllowLibrarySynchronize);
        bool lNotAllowDatabaseSynchronize = false;
        argSerializer.Import_Boolean(ref lNotAllowDatabaseSynchronize, "NotAllowDatabaseSynchronize");
        lParameter.SetAllowDatabaseSynchronize(!lNotAllowDatabaseSynchronize);
        bool lNotAutoPosition = false;
        argSerializer.Import_Boolean(ref lNotAutoPosition, "NotAutoPosition");
        lParameter.SetAutoPosition(!lNotAutoPosition);
        bool lIsMirrored = false;
        argSerializer.Import_Boolean(ref lIsMirrored, "IsMirrored");
        lParameter.SetIsMirrored(lIsMirrored);
        Rt_Schematic.TTextHorzAnchor lTextHorzAnchor = (Rt_Schematic.TTextHorzAnchor)0;
        argSerializer.Import_TextHorizontalAnchor(ref lTextHorzAnchor, "TextHorzAnchor");
        lParameter.SetTextHorzAnchor(lTextHorzAnchor);
        Rt_Schematic.TTextVertAnchor lTextVertAnchor = (Rt_Schematic.TTextVertAnchor)0;
        argSerializer.Import_TextVerticalAnchor(ref lTextVertAnchor, "TextVertAnchor");
        lParameter.SetTextVertAnchor(lTextVertAnchor);
        bool lIsImageParameter = false;
        argSerializer.Import_Boolean(ref lIsImageParameter, "IsImageParameter");
        lParameter.SetIsImageParameter(lIsImageParameter);
    }

    protected override void ExportDesignator(ISchDataSerializer argSerializer, ISchDataObject argObject)
    {
        // A designator with auto-position off is written with auto-position temporarily forced on,
        // so ExportParameter writes NotAutoPosition as false; the extra OverrideNotAutoPosition
        // key then records that the real setting was off.
        if (argObject is ISchDataDesignator lDesignator && !lDesignator.GetAutoPosition())
        {
            // This branch is reached only when auto-position is off, so restoring false below
            // returns the designator to the value it had on entry.
            lDesignator.SetAutoPosition(true);
            try
            {
                ExportParameter(argSerializer, argObject);
                // Written after every key ExportParameter emits, and only in this branch.
                argSerializer.Export_Boolean(true, "OverrideNotAutoPosition");
            }
            finally
            {
                // Restoring the setting in finally keeps the designator's real state even if the
                // export throws partway through.
                lDesignator.SetAutoPosition(false);
            }
        }
        else
        {
            // Designators that already auto-position, and objects that are not designators, are
            // exported as plain parameters with no override key.
            ExportParameter(argSerializer, argObject);
        }
    }
}
