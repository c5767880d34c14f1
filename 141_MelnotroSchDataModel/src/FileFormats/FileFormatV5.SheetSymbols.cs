/*
 * Reads and writes the saved fields of several sheet object kinds: text frames, sheet and harness
 * entries, IEEE symbols, probes, harness connector types, sheet symbols, harness connectors, RTF
 * links, compile masks and notes. Every method first handles the fields shared by a family of
 * objects through a base helper. Then, only if the object has the matching specific interface, it
 * moves that interface's own fields one by one through the serializer. Each field is addressed by
 * a string key, and an export and its paired import must use the same keys and encodings. Import
 * methods seed each local before passing it by ref to the serializer and then hand the result to
 * the object's setter. The high-level code entry and symbol methods reuse the sheet entry and
 * sheet symbol methods.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.FileFormats
{
    public sealed partial class FileFormatV5 : FileFormatBase
    {
        /// <summary>
        /// Fills a text frame in a fixed order: the shared graphical fields, then the frame's own
        /// geometry, colours, font, flags, text, margin and unique id.
        /// </summary>
        protected override void ImportTextFrame(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // Runs before the type check, so any object passed in gets its shared graphical fields
            // read, even when it is not a text frame.
            this.ImportGraphicalObject(argSerializer, argObject);

            // An object that is not a text frame stops here with only its graphical fields set.
            if (argObject is not ISchDataTextFrame schDataTextFrame)
            {
                return;
            }

            // Both fields are zeroed first because a struct field passed by ref must be definitely
            // assigned. If the serializer leaves them untouched, the frame is placed at (0, 0).
            TLocation loc;
            loc.X = 0;
            loc.Y = 0;
            argSerializer.Import_Coord(ref loc.X, "Location.X");
            argSerializer.Import_Coord(ref loc.Y, "Location.Y");
            schDataTextFrame.SetLocation(loc);

            // The second point, together with the location, gives the two points stored for the
            // frame. It is read the same way and also starts at (0, 0).
            TLocation corner;
            corner.X = 0;
            corner.Y = 0;
            argSerializer.Import_Coord(ref corner.X, "Corner.X");
            argSerializer.Import_Coord(ref corner.Y, "Corner.Y");
            schDataTextFrame.SetCorner(corner);

            TSize lineWidth = default(TSize);
            argSerializer.Import_Size(ref lineWidth, "LineWidth");
            schDataTextFrame.SetLineWidth(lineWidth);

            uint color = 0u;
            argSerializer.Import_Color(ref color, "Color");
            schDataTextFrame.SetColor(color);

            uint areaColor = 0u;
            argSerializer.Import_Color(ref areaColor, "AreaColor");
            schDataTextFrame.SetAreaColor(areaColor);

            uint textColor = 0u;
            argSerializer.Import_Color(ref textColor, "TextColor");
            schDataTextFrame.SetTextColor(textColor);

            // Font ids in this file start at 1, not 0. If the serializer writes nothing, the frame
            // keeps font 1.
            int fontID = 1;
            argSerializer.Import_FontID(ref fontID, "FontID");
            schDataTextFrame.SetFontID(fontID);

            // If the serializer does not change these seeds, the frame is solid and has no border.
            bool isSolid = true;
            argSerializer.Import_Boolean(ref isSolid, "IsSolid");
            schDataTextFrame.SetIsSolid(isSolid);

            bool showBorder = false;
            argSerializer.Import_Boolean(ref showBorder, "ShowBorder");
            schDataTextFrame.SetShowBorder(showBorder);

            THorizontalAlign alignment = THorizontalAlign.eLeftAlign;
            argSerializer.Import_HorizontalAlign(ref alignment, "Alignment");
            schDataTextFrame.SetAlignment(alignment);

            // Word wrap and clipping both start as true. A value read from the serializer replaces
            // that start value.
            bool wordWrap = true;
            argSerializer.Import_Boolean(ref wordWrap, "WordWrap");
            schDataTextFrame.SetWordWrap(wordWrap);

            bool clipToRect = true;
            argSerializer.Import_Boolean(ref clipToRect, "ClipToRect");
            schDataTextFrame.SetClipToRect(clipToRect);

            // The text is handed over in encoded form through SetEncodedText. No decoding happens
            // here.
            string encodedText = string.Empty;
            argSerializer.Import_Text(ref encodedText, "Text");
            schDataTextFrame.SetEncodedText(encodedText);

            // Unlike the other fields, the margin comes back through an out parameter, with 5
            // passed to the serializer call as its own argument rather than as a seeded local.
            argSerializer.Import_Coord_WithDefault(out var textMargin, "TextMargin", 5);
            schDataTextFrame.SetTextMargin(textMargin);

            // The unique id starts empty and is stored as read. Unlike sheet symbols, an empty id
            // is not replaced here.
            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            schDataTextFrame.SetUniqueId(uniqueId);
        }

        /// <summary>
        /// Writes the shared entry fields first, then the I/O type, arrow style, arrow kind and the
        /// cross-sheet hidden flag. It is also the body of ExportHighLevelCodeEntry.
        /// </summary>
        protected override void ExportSheetEntry(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportBasicEntryObject(argSerializer, argObject);

            if (argObject is not ISchDataSheetEntry schDataSheetEntry)
            {
                return;
            }

            argSerializer.Export_PortIO(schDataSheetEntry.GetIOType(), "IOType");
            argSerializer.Export_PortArrowStyle(schDataSheetEntry.GetStyle(), "Style");
            // Arrow kind is written as a dynamic string made by SchDataUtils. The import side
            // turns it back with StringToArrowKind, so both conversions must agree.
            argSerializer.Export_DynamicString(SchDataUtils.ArrowKindToString(schDataSheetEntry.GetArrowKind()), "ArrowKind");
            // The hidden-flag handling is kept in a separate helper, and ImportSheetEntry calls
            // its import counterpart at the same final step.
            this.ExportDefaultCrossSheetHidden(schDataSheetEntry, argSerializer);
        }

        /// <summary>
        /// Mirrors ExportSheetEntry key for key. It is also the body of ImportHighLevelCodeEntry.
        /// </summary>
        protected override void ImportSheetEntry(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportBasicEntryObject(argSerializer, argObject);

            if (argObject is not ISchDataSheetEntry schDataSheetEntry)
            {
                return;
            }

            TPortIO ioType = default(TPortIO);
            argSerializer.Import_PortIO(ref ioType, "IOType");
            schDataSheetEntry.SetIOType(ioType);

            TPortArrowStyle style = default(TPortArrowStyle);
            argSerializer.Import_PortArrowStyle(ref style, "Style");
            schDataSheetEntry.SetStyle(style);

            string arrowKindStr = string.Empty;
            argSerializer.Import_DynamicString(ref arrowKindStr, "ArrowKind");
            // The entry's present arrow kind is read before the setter runs and is passed as the
            // second argument to StringToArrowKind together with the string read under
            // "ArrowKind".
            schDataSheetEntry.SetArrowKind(SchDataUtils.StringToArrowKind(arrowKindStr, schDataSheetEntry.GetArrowKind()));

            this.ImportDefaultCrossSheetHidden(schDataSheetEntry, argSerializer);
        }

        /// <summary>
        /// Harness entries carry only the shared entry fields, with no type-specific fields.
        /// </summary>
        protected override void ExportHarnessEntry(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportBasicEntryObject(argSerializer, argObject);
        }

        /// <summary>
        /// Reads back only the shared entry fields, matching ExportHarnessEntry.
        /// </summary>
        protected override void ImportHarnessEntry(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportBasicEntryObject(argSerializer, argObject);
        }

        /// <summary>
        /// Writes an IEEE symbol: its symbol kind, position, scale factor, quarter-turn
        /// orientation, line width, colour and mirror flag.
        /// </summary>
        protected override void ExportSymbol(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataSymbol schDataSymbol)
            {
                return;
            }

            // The location is split into two coordinate keys, "Location.X" and "Location.Y", and
            // ImportSymbol reassembles them into one TLocation.
            argSerializer.Export_IeeeSymbol(schDataSymbol.GetSymbol(), "Symbol");
            argSerializer.Export_Coord(schDataSymbol.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(schDataSymbol.GetLocation().Y, "Location.Y");
            // The scale factor is written with the coordinate encoding, and ImportSymbol reads it
            // with Import_Coord as well.
            argSerializer.Export_Coord(schDataSymbol.GetScaleFactor(), "ScaleFactor");
            argSerializer.Export_RotationBy90(schDataSymbol.GetOrientation(), "Orientation");
            argSerializer.Export_Size(schDataSymbol.GetLineWidth(), "LineWidth");
            argSerializer.Export_Color(schDataSymbol.GetColor(), "Color");
            // The getter is GetIsMirrored but the key is "Mirror". The import side uses the same
            // key.
            argSerializer.Export_Boolean(schDataSymbol.GetIsMirrored(), "Mirror");
        }

        /// <summary>
        /// Rebuilds an IEEE symbol from the keys written by ExportSymbol, after the shared
        /// graphical fields.
        /// </summary>
        protected override void ImportSymbol(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataSymbol schDataSymbol)
            {
                return;
            }

            TIeeeSymbol symbol = default(TIeeeSymbol);
            argSerializer.Import_IeeeSymbol(ref symbol, "Symbol");
            schDataSymbol.SetSymbol(symbol);

            TLocation loc;
            loc.X = 0;
            loc.Y = 0;
            argSerializer.Import_Coord(ref loc.X, "Location.X");
            argSerializer.Import_Coord(ref loc.Y, "Location.Y");
            schDataSymbol.SetLocation(loc);

            // The scale factor is seeded with 0, so a symbol whose key is never written into the
            // local ends up with a scale of 0.
            int scaleFactor = 0;
            argSerializer.Import_Coord(ref scaleFactor, "ScaleFactor");
            schDataSymbol.SetScaleFactor(scaleFactor);

            TRotationBy90 orientation = default(TRotationBy90);
            argSerializer.Import_RotationBy90(ref orientation, "Orientation");
            schDataSymbol.SetOrientation(orientation);

            TSize lineWidth = default(TSize);
            argSerializer.Import_Size(ref lineWidth, "LineWidth");
            schDataSymbol.SetLineWidth(lineWidth);

            uint color = 0u;
            argSerializer.Import_Color(ref color, "Color");
            schDataSymbol.SetColor(color);

            // Mirroring defaults to off when the serializer does not set the local.
            bool mirror = false;
            argSerializer.Import_Boolean(ref mirror, "Mirror");
            schDataSymbol.SetIsMirrored(mirror);
        }

        /// <summary>
        /// Writes a probe: position, colour, orientation, name and unique id, after the shared
        /// graphical fields.
        /// </summary>
        protected override void ExportProbe(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataProbe schDataProbe)
            {
                return;
            }

            argSerializer.Export_Coord(schDataProbe.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(schDataProbe.GetLocation().Y, "Location.Y");
            argSerializer.Export_Color(schDataProbe.GetColor(), "Color");
            argSerializer.Export_RotationBy90(schDataProbe.GetOrientation(), "Orientation");
            argSerializer.Export_DynamicString(schDataProbe.GetName(), "Name");
            argSerializer.Export_DynamicString(schDataProbe.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Reads a probe back in the same key order as ExportProbe.
        /// </summary>
        protected override void ImportProbe(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataProbe schDataProbe)
            {
                return;
            }

            TLocation loc;
            loc.X = 0;
            loc.Y = 0;
            argSerializer.Import_Coord(ref loc.X, "Location.X");
            argSerializer.Import_Coord(ref loc.Y, "Location.Y");
            schDataProbe.SetLocation(loc);

            uint color = 0u;
            argSerializer.Import_Color(ref color, "Color");
            schDataProbe.SetColor(color);

            TRotationBy90 orientation = default(TRotationBy90);
            argSerializer.Import_RotationBy90(ref orientation, "Orientation");
            schDataProbe.SetOrientation(orientation);

            // The name is seeded with "Probe", the only non-empty string seed in this file. If the
            // serializer leaves the ref untouched, the probe is called "Probe".
            string name = "Probe";
            argSerializer.Import_DynamicString(ref name, "Name");
            schDataProbe.SetName(name);

            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            schDataProbe.SetUniqueId(uniqueId);
        }

        /// <summary>
        /// Reuses the sheet entry export, so a high-level code entry is saved with the same keys as
        /// a sheet entry.
        /// </summary>
        protected override void ExportHighLevelCodeEntry(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportSheetEntry(argSerializer, argObject);
        }

        /// <summary>
        /// Reuses the sheet entry import, so any change to the sheet entry keys also changes these
        /// entries.
        /// </summary>
        protected override void ImportHighLevelCodeEntry(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportSheetEntry(argSerializer, argObject);
        }

        /// <summary>
        /// Reuses the sheet symbol export, including the "$$$" unique id rewrite it applies to the
        /// object.
        /// </summary>
        protected override void ExportHighLevelCodeSymbol(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportSheetSymbol(argSerializer, argObject);
        }

        /// <summary>
        /// Reuses the sheet symbol import, so these symbols also get "$$$" when their unique id is
        /// read as empty.
        /// </summary>
        protected override void ImportHighLevelCodeSymbol(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportSheetSymbol(argSerializer, argObject);
        }

        /// <summary>
        /// Writes a harness connector type label: position, orientation, justification, colour,
        /// font, visibility, text, mirroring, auto-position, text anchors and unique id.
        /// </summary>
        protected override void ExportHarnessConnectorType(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataHarnessConnectorType schDataHarnessConnectorType)
            {
                return;
            }

            argSerializer.Export_Coord(schDataHarnessConnectorType.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(schDataHarnessConnectorType.GetLocation().Y, "Location.Y");
            argSerializer.Export_RotationBy90(schDataHarnessConnectorType.GetOrientation(), "Orientation");
            argSerializer.Export_TextJustification(schDataHarnessConnectorType.GetJustification(), "Justification");
            argSerializer.Export_Color(schDataHarnessConnectorType.GetColor(), "Color");
            argSerializer.Export_FontID(schDataHarnessConnectorType.GetFontID(), "FontID");
            argSerializer.Export_Boolean(schDataHarnessConnectorType.GetIsHidden(), "IsHidden");
            argSerializer.Export_DynamicString(schDataHarnessConnectorType.GetText(), "Text");
            argSerializer.Export_Boolean(schDataHarnessConnectorType.GetIsMirrored(), "IsMirrored");
            // Auto-positioning is stored inverted under "NotAutoPosition". For example,
            // GetAutoPosition() true is written as false, and ImportHarnessConnectorType negates
            // it back to true.
            argSerializer.Export_Boolean(!schDataHarnessConnectorType.GetAutoPosition(), "NotAutoPosition");
            argSerializer.Export_TextHorizontalAnchor(schDataHarnessConnectorType.GetTextHorzAnchor(), "TextHorzAnchor");
            argSerializer.Export_TextVerticalAnchor(schDataHarnessConnectorType.GetTextVertAnchor(), "TextVertAnchor");
            argSerializer.Export_DynamicString(schDataHarnessConnectorType.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Reads a harness connector type in the key order used by ExportHarnessConnectorType.
        /// </summary>
        protected override void ImportHarnessConnectorType(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataHarnessConnectorType schDataHarnessConnectorType)
            {
                return;
            }

            TLocation loc;
            loc.X = 0;
            loc.Y = 0;
            argSerializer.Import_Coord(ref loc.X, "Location.X");
            argSerializer.Import_Coord(ref loc.Y, "Location.Y");
            schDataHarnessConnectorType.SetLocation(loc);

            TRotationBy90 orientation = default(TRotationBy90);
            argSerializer.Import_RotationBy90(ref orientation, "Orientation");
            schDataHarnessConnectorType.SetOrientation(orientation);

            TTextJustification justification = default(TTextJustification);
            argSerializer.Import_TextJustification(ref justification, "Justification");
            schDataHarnessConnectorType.SetJustification(justification);

            uint color = 0u;
            argSerializer.Import_Color(ref color, "Color");
            schDataHarnessConnectorType.SetColor(color);

            // The font id starts at 1, the same seed as in ImportTextFrame.
            int fontId = 1;
            argSerializer.Import_FontID(ref fontId, "FontID");
            schDataHarnessConnectorType.SetFontID(fontId);

            bool isHidden = false;
            argSerializer.Import_Boolean(ref isHidden, "IsHidden");
            schDataHarnessConnectorType.SetIsHidden(isHidden);

            string text = string.Empty;
            argSerializer.Import_DynamicString(ref text, "Text");
            schDataHarnessConnectorType.SetText(text);

            bool isMirrored = false;
            argSerializer.Import_Boolean(ref isMirrored, "IsMirrored");
            schDataHarnessConnectorType.SetIsMirrored(isMirrored);

            // The seed false is negated on store, so auto-positioning is switched on when the
            // serializer leaves this flag unset. For example, a stored true gives
            // SetAutoPosition(false).
            bool notAutoPosition = false;
            argSerializer.Import_Boolean(ref notAutoPosition, "NotAutoPosition");
            schDataHarnessConnectorType.SetAutoPosition(!notAutoPosition);

            TTextHorzAnchor textHorzAnchor = default(TTextHorzAnchor);
            argSerializer.Import_TextHorizontalAnchor(ref textHorzAnchor, "TextHorzAnchor");
            schDataHarnessConnectorType.SetTextHorzAnchor(textHorzAnchor);

            TTextVertAnchor textVertAnchor = default(TTextVertAnchor);
            argSerializer.Import_TextVerticalAnchor(ref textVertAnchor, "TextVertAnchor");
            schDataHarnessConnectorType.SetTextVertAnchor(textVertAnchor);

            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            schDataHarnessConnectorType.SetUniqueId(uniqueId);
        }

        /// <summary>
        /// Writes a sheet symbol after the rectangular container fields: solid and hidden-field
        /// flags, unique id, symbol type, and item, library and revision strings.
        /// </summary>
        protected override void ExportSheetSymbol(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportRectangularEntryContainer(argSerializer, argObject);

            if (argObject is not ISchDataSheetSymbol symbol)
            {
                return;
            }

            // Exporting changes the object: a null or empty unique id is replaced with "$$$" on
            // the symbol itself before anything is written, so the same value is written and kept
            // in memory.
            if (string.IsNullOrEmpty(symbol.GetUniqueId()))
            {
                symbol.SetUniqueId("$$$");
            }

            argSerializer.Export_Boolean(symbol.GetIsSolid(), "IsSolid");
            argSerializer.Export_Boolean(symbol.GetShowHiddenFields(), "ShowHiddenFields");
            // The unique id uses Export_String rather than Export_DynamicString, and
            // ImportSheetSymbol pairs it with Import_String, so both sides must change together.
            argSerializer.Export_String(symbol.GetUniqueId(), "UniqueID");
            // The symbol type is saved as text through SheetSymbolTypeToString and read back with
            // StringToSheetSymbolType.
            argSerializer.Export_DynamicString(SchDataUtils.SheetSymbolTypeToString(symbol.GetSymbolType()), "SymbolType");
            argSerializer.Export_DynamicString(symbol.GetDesignItemId(), "DesignItemId");
            argSerializer.Export_DynamicString(symbol.GetSourceLibraryName(), "SourceLibraryName");
            argSerializer.Export_DynamicString(symbol.GetVaultGUID(), "VaultGUID");
            argSerializer.Export_DynamicString(symbol.GetItemGUID(), "ItemGUID");
            argSerializer.Export_DynamicString(symbol.GetRevisionGUID(), "RevisionGUID");
            argSerializer.Export_DynamicString(symbol.GetRevisionName(), "RevisionName");
        }

        /// <summary>
        /// Reads a sheet symbol in the same order as ExportSheetSymbol. The unique id is normalised
        /// the same way as on export.
        /// </summary>
        protected override void ImportSheetSymbol(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportRectangularEntryContainer(argSerializer, argObject);

            if (argObject is not ISchDataSheetSymbol symbol)
            {
                return;
            }

            bool isSolid = true;
            argSerializer.Import_Boolean(ref isSolid, "IsSolid");
            symbol.SetIsSolid(isSolid);

            bool showHiddenFields = false;
            argSerializer.Import_Boolean(ref showHiddenFields, "ShowHiddenFields");
            symbol.SetShowHiddenFields(showHiddenFields);

            string uniqueId = string.Empty;
            argSerializer.Import_String(ref uniqueId, "UniqueID");
            // An empty id read from the serializer becomes "$$$", so import and export give the
            // same placeholder. For example, an unset key leaves the seed string.Empty, which is
            // stored as "$$$".
            uniqueId = (string.IsNullOrEmpty(uniqueId) ? "$$$" : uniqueId);
            symbol.SetUniqueId(uniqueId);

            string symbolType = string.Empty;
            argSerializer.Import_DynamicString(ref symbolType, "SymbolType");
            // default(TSheetSymbolType) is passed as the second argument to the string conversion,
            // next to whatever text was read under "SymbolType".
            symbol.SetSymbolType(SchDataUtils.StringToSheetSymbolType(symbolType, default(TSheetSymbolType)));

            // The design item, library and revision strings that follow all start empty and are
            // stored exactly as read.
            string designItemId = string.Empty;
            argSerializer.Import_DynamicString(ref designItemId, "DesignItemId");
            symbol.SetDesignItemId(designItemId);

            string sourceLibraryName = string.Empty;
            argSerializer.Import_DynamicString(ref sourceLibraryName, "SourceLibraryName");
            symbol.SetSourceLibraryName(sourceLibraryName);

            string vaultGuid = string.Empty;
            argSerializer.Import_DynamicString(ref vaultGuid, "VaultGUID");
            symbol.SetVaultGUID(vaultGuid);

            string itemGuid = string.Empty;
            argSerializer.Import_DynamicString(ref itemGuid, "ItemGUID");
            symbol.SetItemGUID(itemGuid);

            string revisionGuid = string.Empty;
            argSerializer.Import_DynamicString(ref revisionGuid, "RevisionGUID");
            symbol.SetRevisionGUID(revisionGuid);

            string revisionName = string.Empty;
            argSerializer.Import_DynamicString(ref revisionName, "RevisionName");
            symbol.SetRevisionName(revisionName);
        }

        /// <summary>
        /// Writes a harness connector after the rectangular container fields: the primary
        /// connection position, which side it sits on, and its unique id.
        /// </summary>
        protected override void ExportHarnessConnector(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportRectangularEntryContainer(argSerializer, argObject);

            if (argObject is not ISchDataHarnessConnector connector)
            {
                return;
            }

            // The primary connection position is a single coordinate, written with the same
            // encoding as X and Y values.
            argSerializer.Export_Coord(connector.GetPrimaryConnectionPosition(), "PrimaryConnectionPosition");
            argSerializer.Export_LeftRightSide(connector.GetSide(), "HarnessConnectorSide");
            argSerializer.Export_DynamicString(connector.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Reads a harness connector back with the keys used by ExportHarnessConnector.
        /// </summary>
        protected override void ImportHarnessConnector(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportRectangularEntryContainer(argSerializer, argObject);

            if (argObject is not ISchDataHarnessConnector connector)
            {
                return;
            }

            // The position is seeded with 1000000, so that value is stored when the serializer
            // does not overwrite the local.
            int primaryConnectionPosition = 1000000;
            argSerializer.Import_Coord(ref primaryConnectionPosition, "PrimaryConnectionPosition");
            connector.SetPrimaryConnectionPosition(primaryConnectionPosition);

            TLeftRightSide side = default(TLeftRightSide);
            argSerializer.Import_LeftRightSide(ref side, "HarnessConnectorSide");
            connector.SetSide(side);

            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            connector.SetUniqueId(uniqueId);
        }

        /// <summary>
        /// Writes an RTF link after the rectangular container fields: the linked file name under
        /// "FileNameRTF" and the collapsed flag.
        /// </summary>
        protected override void ExportRTFLink(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportRectangularEntryContainer(argSerializer, argObject);

            if (argObject is not ISchDataRTFLink rtfLink)
            {
                return;
            }

            argSerializer.Export_DynamicString(rtfLink.GetRTFFileName(), "FileNameRTF");
            argSerializer.Export_Boolean(rtfLink.GetCollapsed(), "Collapsed");
        }

        /// <summary>
        /// Reads an RTF link. The file name starts empty and the link starts expanded until the
        /// serializer says otherwise.
        /// </summary>
        protected override void ImportRTFLink(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportRectangularEntryContainer(argSerializer, argObject);

            if (argObject is not ISchDataRTFLink rtfLink)
            {
                return;
            }

            string rtfFileName = string.Empty;
            argSerializer.Import_DynamicString(ref rtfFileName, "FileNameRTF");
            rtfLink.SetRTFFileName(rtfFileName);

            bool collapsed = false;
            argSerializer.Import_Boolean(ref collapsed, "Collapsed");
            rtfLink.SetCollapsed(collapsed);
        }

        /// <summary>
        /// Writes a compile mask: unique id, the two corner points, the two colours, the collapsed
        /// flag and the line width, after the shared graphical fields.
        /// </summary>
        protected override void ExportCompileMask(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataCompileMask schDataCompileMask)
            {
                return;
            }

            // In this export the unique id is the first key after the graphical fields.
            // ImportCompileMask reads it after "Collapsed", and the two are tied only by the key
            // names.
            argSerializer.Export_DynamicString(schDataCompileMask.GetUniqueId(), "UniqueID");
            argSerializer.Export_Coord(schDataCompileMask.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(schDataCompileMask.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(schDataCompileMask.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(schDataCompileMask.GetCorner().Y, "Corner.Y");
            argSerializer.Export_Color(schDataCompileMask.GetColor(), "Color");
            argSerializer.Export_Color(schDataCompileMask.GetAreaColor(), "AreaColor");
            argSerializer.Export_Boolean(schDataCompileMask.GetCollapsed(), "Collapsed");
            argSerializer.Export_Size(schDataCompileMask.GetLineWidth(), "LineWidth");
        }

        /// <summary>
        /// Reads a compile mask. Its position and corner both start at (0, 0) and its colours at 0.
        /// </summary>
        protected override void ImportCompileMask(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataCompileMask schDataCompileMask)
            {
                return;
            }

            TLocation loc;
            loc.X = 0;
            loc.Y = 0;
            argSerializer.Import_Coord(ref loc.X, "Location.X");
            argSerializer.Import_Coord(ref loc.Y, "Location.Y");
            schDataCompileMask.SetLocation(loc);

            TLocation corner;
            corner.X = 0;
            corner.Y = 0;
            argSerializer.Import_Coord(ref corner.X, "Corner.X");
            argSerializer.Import_Coord(ref corner.Y, "Corner.Y");
            schDataCompileMask.SetCorner(corner);

            uint color = 0u;
            argSerializer.Import_Color(ref color, "Color");
            schDataCompileMask.SetColor(color);

            uint areaColor = 0u;
            argSerializer.Import_Color(ref areaColor, "AreaColor");
            schDataCompileMask.SetAreaColor(areaColor);

            // Compile masks start expanded, because the collapsed flag is seeded with false.
            bool collapsed = false;
            argSerializer.Import_Boolean(ref collapsed, "Collapsed");
            schDataCompileMask.SetCollapsed(collapsed);

            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            schDataCompileMask.SetUniqueId(uniqueId);

            // The line width is read last here, just as ExportCompileMask writes it last.
            TSize lineWidth = default(TSize);
            argSerializer.Import_Size(ref lineWidth, "LineWidth");
            schDataCompileMask.SetLineWidth(lineWidth);
        }

        /// <summary>
        /// Writes a note with the same geometry, colour, font, layout and text keys as a text
        /// frame, plus "Collapsed" and "Author".
        /// </summary>
        protected override void ExportNote(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataNote schDataNote)
            {
                return;
            }

            argSerializer.Export_Coord(schDataNote.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(schDataNote.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(schDataNote.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(schDataNote.GetCorner().Y, "Corner.Y");
            argSerializer.Export_Size(schDataNote.GetLineWidth(), "LineWidth");
            argSerializer.Export_Color(schDataNote.GetColor(), "Color");
            argSerializer.Export_Color(schDataNote.GetAreaColor(), "AreaColor");
            argSerializer.Export_Color(schDataNote.GetTextColor(), "TextColor");
            argSerializer.Export_FontID(schDataNote.GetFontID(), "FontID");
            argSerializer.Export_Boolean(schDataNote.GetIsSolid(), "IsSolid");
            argSerializer.Export_Boolean(schDataNote.GetShowBorder(), "ShowBorder");
            argSerializer.Export_HorizontalAlign(schDataNote.GetAlignment(), "Alignment");
            argSerializer.Export_Boolean(schDataNote.GetWordWrap(), "WordWrap");
            argSerializer.Export_Boolean(schDataNote.GetClipToRect(), "ClipToRect");
            // The note's text is written already encoded, through Export_Text and not the
            // dynamic-string call used for the other strings.
            argSerializer.Export_Text(schDataNote.GetEncodedText(), "Text");
            argSerializer.Export_Coord(schDataNote.GetTextMargin(), "TextMargin");
            // Collapsed and Author are the keys a note writes on top of the text-frame key set,
            // and they come before the unique id.
            argSerializer.Export_Boolean(schDataNote.GetCollapsed(), "Collapsed");
            argSerializer.Export_DynamicString(schDataNote.GetAuthor(), "Author");
            argSerializer.Export_DynamicString(schDataNote.GetUniqueId(), "UniqueID");
        }
    }
}
