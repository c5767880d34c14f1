/*
 * Reads and writes the V5 file-format records for schematic documents and harness objects through
 * an ISchDataSerializer, one named field at a time. ImportDocument also configures the serializer
 * itself: it installs a font-ID translator and sets the MBCS and BOC flags before it reads any
 * string field. Records are layered by delegation. Wiring diagrams and layout drawings go through
 * the harness-document methods, which handle the shared document record and then the length unit;
 * harness wires extend the wire record, splices the graphical-object record and layout labels the
 * label record. Import methods seed each local with a fallback, let the serializer overwrite it by
 * ref, then push it into the object, and each shown export writes its keys in the order its import
 * reads them.
 */
using Melnotro.Sch.DataModel.Serialization;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Migration;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;
using rt_basic;

namespace Melnotro.Sch.DataModel.FileFormats;

public sealed partial class FileFormatV5 : FileFormatBase
{
    /// <summary>
    /// Fills an ISchDataDocument in fixed order: style and font table, serializer-wide flags,
    /// grids, sheet layout, zones, display unit, then release, template and props identifiers. Each
    /// setting uses the same three steps: a local holding the fallback, an Import_* call that may
    /// overwrite it through ref, and the matching document setter. ImportSheet and
    /// ImportHarnessDocument both route through here. That is why a sheet, wiring diagram or layout
    /// drawing shares this whole block of keys.
    /// </summary>
    private void ImportDocument(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
    {
        var document = argObject as Melnotro.Sch.Interfaces.Objects.ISchDataDocument;
        // Objects that are not documents are skipped without reading anything from the serializer.
        // Callers that pass a sheet or harness document depend on this cast succeeding, or nothing
        // at all is imported for them.
        if (document == null)
        {
            return;
        }

        // The style and font table is imported first, so every later font-ID field, starting with
        // SystemFont below, comes after it. The translator is attached only when the serializer is
        // a SchDataSerializer; for any other ISchDataSerializer the null-conditional call does
        // nothing.
        FontIdTranslator fontIdTranslator = ImportStyleAndFontTable(argSerializer);
        (argSerializer as SchDataSerializer)?.SetFontIdTranlator(fontIdTranslator);

        // UseMBCS is the only field here read with Import_Boolean_WithDefault, with true as the
        // fallback. UseMBCS and IsBOC are pushed into the serializer, not the document, and both
        // are set before any string field in this method is read.
        bool useMBCS = true;
        argSerializer.Import_Boolean_WithDefault(ref useMBCS, "UseMBCS", true);
        argSerializer.SetUseMBCS(useMBCS);
        bool isBOC = false;
        argSerializer.Import_Boolean(ref isBOC, "IsBOC");
        argSerializer.SetIsBOC(isBOC);
        bool hotSpotGridOn = true;
        argSerializer.Import_Boolean(ref hotSpotGridOn, "HotSpotGridOn");
        document.SetHotSpotGridOn(hotSpotGridOn);
        // Grid sizes, custom sheet extents and the margin go through Import_Coord, while zone
        // counts use Import_LongInt. Fallbacks are hotspot 8, snap 10, visible 10 and custom sheet
        // 1500 by 950.
        int hotSpotGridSize = 8;
        argSerializer.Import_Coord(ref hotSpotGridSize, "HotSpotGridSize");
        document.SetHotSpotGridSize(hotSpotGridSize);
        // Sheet style is stored as a byte and widened through int into TSheetStyle. The cast does
        // no range check, so any byte from 0 to 255 becomes an enum value, named or not.
        byte sheetStyle = 6;
        argSerializer.Import_Byte(ref sheetStyle, "SheetStyle");
        document.SetSheetStyle((TSheetStyle)(int)sheetStyle);
        int systemFont = 1;
        argSerializer.Import_FontID(ref systemFont, "SystemFont");
        document.SetSystemFont(systemFont);
        // Border style and workspace orientation have dedicated import helpers, with left-top and
        // landscape as their fallbacks.
        TSheetDocumentBorderStyle documentBorderStyle = TSheetDocumentBorderStyle.SDBS_LEFTTOP;
        argSerializer.Import_SheetDocumentBorderStyle(ref documentBorderStyle, "DocumentBorderStyle");
        document.SetDocumentBorderStyle(documentBorderStyle);
        TSheetOrientation workspaceOrientation = TSheetOrientation.eLandscape;
        argSerializer.Import_SheetOrientation(ref workspaceOrientation, "WorkspaceOrientation");
        document.SetWorkspaceOrientation(workspaceOrientation);
        bool borderOn = false;
        argSerializer.Import_Boolean(ref borderOn, "BorderOn");
        document.SetBorderOn(borderOn);
        bool titleBlockOn = false;
        argSerializer.Import_Boolean(ref titleBlockOn, "TitleBlockOn");
        document.SetTitleBlockOn(titleBlockOn);
        int sheetNumberSpaceSize = 0;
        argSerializer.Import_LongInt(ref sheetNumberSpaceSize, "SheetNumberSpaceSize");
        // The cast to ISchDataGraphicalObject reaches the colour setters. Both Color and AreaColor
        // fall back to 0 when the import leaves the locals unchanged.
        uint color = 0u;
        argSerializer.Import_Color(ref color, "Color");
        ((ISchDataGraphicalObject)document).SetColor(color);
        uint areaColor = 0u;
        argSerializer.Import_Color(ref areaColor, "AreaColor");
        ((ISchDataGraphicalObject)document).SetAreaColor(areaColor);
        bool snapGridOn = true;
        argSerializer.Import_Boolean(ref snapGridOn, "SnapGridOn");
        document.SetSnapGridOn(snapGridOn);
        int snapGridSize = 10;
        argSerializer.Import_Coord(ref snapGridSize, "SnapGridSize");
        document.SetSnapGridSize(snapGridSize);
        bool visibleGridOn = true;
        argSerializer.Import_Boolean(ref visibleGridOn, "VisibleGridOn");
        document.SetVisibleGridOn(visibleGridOn);
        int visibleGridSize = 10;
        argSerializer.Import_Coord(ref visibleGridSize, "VisibleGridSize");
        document.SetVisibleGridSize(visibleGridSize);
        int customX = 1500;
        argSerializer.Import_Coord(ref customX, "CustomX");
        document.SetCustomX(customX);
        int customY = 950;
        argSerializer.Import_Coord(ref customY, "CustomY");
        document.SetCustomY(customY);
        bool useCustomSheet = true;
        argSerializer.Import_Boolean(ref useCustomSheet, "UseCustomSheet");
        document.SetUseCustomSheet(useCustomSheet);
        bool showHiddenPins = false;
        argSerializer.Import_Boolean(ref showHiddenPins, "ShowHiddenPins");
        document.SetShowHiddenPins(showHiddenPins);
        bool referenceZonesOn = false;
        argSerializer.Import_Boolean(ref referenceZonesOn, "ReferenceZonesOn");
        document.SetReferenceZonesOn(!referenceZonesOn);
        // Zone counts fall back to 6 columns by 4 rows, and the custom margin falls back to 20.
        int customXZones = 6;
        argSerializer.Import_LongInt(ref customXZones, "CustomXZones");
        document.SetCustomXZones(customXZones);
        int customYZones = 4;
        argSerializer.Import_LongInt(ref customYZones, "CustomYZones");
        document.SetCustomYZones(customYZones);
        int customMarginWidth = 20;
        argSerializer.Import_Coord(ref customMarginWidth, "CustomMarginWidth");
        document.SetCustomMarginWidth(customMarginWidth);
        bool showTemplateGraphics = false;
        argSerializer.Import_Boolean(ref showTemplateGraphics, "ShowTemplateGraphics");
        document.SetShowTemplateGraphics(showTemplateGraphics);
        // The display unit is read with eImperial as its fallback and then passed through
        // MigrationMinorV2.MigrateTUnit. The document therefore receives the migrated unit, not
        // the raw stored value.
        TUnit displayUnit = TUnit.eImperial;
        argSerializer.Import_DisplayUnit(ref displayUnit, "Display_Unit", TUnit.eImperial);
        document.SetDisplayUnit(MigrationMinorV2.MigrateTUnit(displayUnit));
        // Reference zone style passes SRZS_NONE both as the initial local and as the explicit
        // default argument.
        TSheetReferenceZoneStyle referenceZoneStyle = TSheetReferenceZoneStyle.SRZS_NONE;
        argSerializer.Import_ReferenceZoneStyle(ref referenceZoneStyle, "ReferenceZoneStyle", TSheetReferenceZoneStyle.SRZS_NONE);
        document.SetReferenceZoneStyle(referenceZoneStyle);
        // Release and item-revision identifiers are read with Import_DynamicString, while the
        // template and props identifiers that follow use Import_String. When adding or moving a
        // key, keep it with the import kind used for its neighbours.
        string releaseVaultGUID = string.Empty;
        argSerializer.Import_DynamicString(ref releaseVaultGUID, "ReleaseVaultGUID");
        document.SetReleaseVaultGUID(releaseVaultGUID);
        string releaseItemGUID = string.Empty;
        argSerializer.Import_DynamicString(ref releaseItemGUID, "ReleaseItemGUID");
        document.SetReleaseItemGUID(releaseItemGUID);
        string itemRevisionGUID = string.Empty;
        argSerializer.Import_DynamicString(ref itemRevisionGUID, "ItemRevisionGUID");
        document.SetItemRevisionGUID(itemRevisionGUID);
        // Template file name, template identifiers and props identifiers all fall back to empty
        // strings.
        string templateFileName = string.Empty;
        argSerializer.Import_String(ref templateFileName, "TemplateFileName");
        document.SetTemplateFileName(templateFileName);
        string templateVaultGUID = string.Empty;
        argSerializer.Import_String(ref templateVaultGUID, "TemplateVaultGUID");
        document.SetTemplateVaultGUID(templateVaultGUID);
        string templateItemGUID = string.Empty;
        argSerializer.Import_String(ref templateItemGUID, "TemplateItemGUID");
        document.SetTemplateItemGUID(templateItemGUID);
        string templateRevisionGUID = string.Empty;
        argSerializer.Import_String(ref templateRevisionGUID, "TemplateRevisionGUID");
        document.SetTemplateRevisionGUID(templateRevisionGUID);
        string templateVaultHRID = string.Empty;
        argSerializer.Import_String(ref templateVaultHRID, "TemplateVaultHRID");
        document.SetTemplateVaultHRID(templateVaultHRID);
        string templateRevisionHRID = string.Empty;
        argSerializer.Import_String(ref templateRevisionHRID, "TemplateRevisionHRID");
        document.SetTemplateRevisionHRID(templateRevisionHRID);
        string propsVaultGUID = string.Empty;
        argSerializer.Import_String(ref propsVaultGUID, "PropsVaultGUID");
        document.SetPropsVaultGUID(propsVaultGUID);
        string propsRevisionGUID = string.Empty;
        argSerializer.Import_String(ref propsRevisionGUID, "PropsRevisionGUID");
        document.SetPropsRevisionGUID(propsRevisionGUID);
        // FileVersionInfo is the last document field, so harness length units and any other
        // subtype fields come after it.
        string fileVersionInfo = string.Empty;
        argSerializer.Import_DynamicString(ref fileVersionInfo, "FileVersionInfo");
        document.SetFileVersionInfo(fileVersionInfo);
    }

    /// <summary>
    /// Only sheets are written. A sheet's whole record is the shared document record from
    /// ExportDocument, with no fields of its own.
    /// </summary>
    protected override void ExportSheet(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
    {
        // Non-sheet objects produce no output at all.
        if (!(argObject is Melnotro.Sch.Interfaces.Objects.ISchDataSheet))
        {
            return;
        }
        ExportDocument(argSerializer, argObject);
    }

    /// <summary>
    /// Mirrors ExportSheet. ImportDocument casts the sheet again to ISchDataDocument and returns
    /// silently if that second cast fails.
    /// </summary>
    protected override void ImportSheet(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
    {
        var sheet = argObject as Melnotro.Sch.Interfaces.Objects.ISchDataSheet;
        if (sheet == null)
        {
            return;
        }
        ImportDocument(argSerializer, sheet);
    }

    /// <summary>
    /// A harness document is the full document record followed by one extra field,
    /// HarnessLengthUnit. ExportHarnessWiringDiagram and ExportHarnessLayoutDrawing both delegate
    /// here.
    /// </summary>
    private void ExportHarnessDocument(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessDocument = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessDocument;
        if (harnessDocument == null)
        {
            return;
        }
        ExportDocument(serializer, harnessDocument);
        // The length unit comes after all document fields; ImportHarnessDocument reads it only
        // after ImportDocument returns.
        serializer.Export_HarnessLengthUnit(harnessDocument.LengthUnit, "HarnessLengthUnit");
    }

    /// <summary>
    /// Mirrors ExportHarnessDocument: it reads the document record, then the length unit.
    /// </summary>
    private void ImportHarnessDocument(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessDocument = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessDocument;
        if (harnessDocument == null)
        {
            return;
        }
        ImportDocument(serializer, harnessDocument);
        // The length unit falls back to eMillimeter when the import leaves the local unchanged.
        THarnessLengthUnit harnessLengthUnit = THarnessLengthUnit.eMillimeter;
        serializer.Import_HarnessLengthUnit(ref harnessLengthUnit, "HarnessLengthUnit");
        harnessDocument.LengthUnit = harnessLengthUnit;
    }

    /// <summary>
    /// A wiring diagram adds nothing of its own. The call chain is wiring diagram, then harness
    /// document, then document, so its keys are the document keys plus HarnessLengthUnit.
    /// </summary>
    protected override void ExportHarnessWiringDiagram(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessWiringDiagram = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessWiringDiagram;
        if (harnessWiringDiagram == null)
        {
            return;
        }
        ExportHarnessDocument(serializer, harnessWiringDiagram);
    }

    /// <summary>
    /// Import counterpart of ExportHarnessWiringDiagram, going through ImportHarnessDocument.
    /// </summary>
    protected override void ImportHarnessWiringDiagram(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessWiringDiagram = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessWiringDiagram;
        if (harnessWiringDiagram == null)
        {
            return;
        }
        ImportHarnessDocument(serializer, harnessWiringDiagram);
    }

    /// <summary>
    /// A layout drawing stores exactly the same record as a wiring diagram, via the
    /// harness-document path.
    /// </summary>
    protected override void ExportHarnessLayoutDrawing(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessLayoutDrawing = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessLayoutDrawing;
        if (harnessLayoutDrawing == null)
        {
            return;
        }
        ExportHarnessDocument(serializer, harnessLayoutDrawing);
    }

    /// <summary>
    /// Import counterpart of ExportHarnessLayoutDrawing.
    /// </summary>
    protected override void ImportHarnessLayoutDrawing(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessLayoutDrawing = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessLayoutDrawing;
        if (harnessLayoutDrawing == null)
        {
            return;
        }
        ImportHarnessDocument(serializer, harnessLayoutDrawing);
    }

    /// <summary>
    /// A harness component is written entirely by ExportComponent and adds no harness-specific
    /// keys.
    /// </summary>
    protected override void ExportHarnessComponent(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessComponent = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessComponent;
        if (harnessComponent == null)
        {
            return;
        }
        ExportComponent(serializer, harnessComponent);
    }

    /// <summary>
    /// Reads a harness component entirely through ImportComponent.
    /// </summary>
    protected override void ImportHarnessComponent(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessComponent = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessComponent;
        if (harnessComponent == null)
        {
            return;
        }
        ImportComponent(serializer, harnessComponent);
    }

    /// <summary>
    /// The wire record is written first. It is followed by three colours, the two end-vertex
    /// connections, five connection-ID lists, the library-component block, DesignatorLocked and
    /// ComponentKind. ImportHarnessWire reads them in this same order.
    /// </summary>
    protected override void ExportHarnessWire(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessWire = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessWire;
        if (harnessWire == null)
        {
            return;
        }
        ExportWire(serializer, harnessWire);
        serializer.Export_Color(harnessWire.SecondaryColor, "SecondaryColor");
        serializer.Export_Color(harnessWire.TertiaryColor, "TertiaryColor");
        serializer.Export_Color(harnessWire.BorderColor, "BorderColor");
        // Each wire end stores the unique ID of the object it connects to, as a dynamic string.
        serializer.Export_DynamicString(harnessWire.EndVertex1ConnectedObjectUniqueId, "EndVertex1ConnectedObjectUniqueID");
        serializer.Export_DynamicString(harnessWire.EndVertex2ConnectedObjectUniqueId, "EndVertex2ConnectedObjectUniqueID");
        // Each list is written by ExportConnectedObjectsUniqueIds under a count key plus a
        // per-item key. The import passes the same key pair to ImportConnectedObjectsUniqueIds, so
        // both strings must change together.
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedInlineSplicesUniqueIds, serializer, "ConnectedInlineSplicesUniqueIdsCount", "ConnectedInlineSpliceUniqueId");
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedWireLabelsUniqueIds, serializer, "ConnectedWireLabelsUniqueIdsCount", "ConnectedWireLabelUniqueId");
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedShieldsUniqueIds, serializer, "ConnectedShieldsUniqueIdsCount", "ConnectedShieldUniqueId");
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedTwistsUniqueIds, serializer, "ConnectedTwistsUniqueIdsCount", "ConnectedTwistUniqueId");
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedCablesUniqueIds, serializer, "ConnectedCablesUniqueIdsCount", "ConnectedCableUniqueId");
        // The nine library fields are shared with ImportLibraryComponent, which reads them back in
        // the same order.
        ExportLibraryComponent(serializer, harnessWire);
        serializer.Export_Boolean(harnessWire.DesignatorLocked, "DesignatorLocked");
        // The component kind is stored in a single byte, so the cast keeps only the low 8 bits of
        // the enum's numeric value.
        serializer.Export_Byte((byte)harnessWire.GetComponentKind(), "ComponentKind");
    }

    /// <summary>
    /// Reads a harness wire in the order ExportHarnessWire writes it: the base wire first, then
    /// each harness field.
    /// </summary>
    protected override void ImportHarnessWire(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessWire = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessWire;
        if (harnessWire == null)
        {
            return;
        }
        ImportWire(serializer, harnessWire);
        // The colour local is reset to 0 before each read. Each colour then starts from the same
        // fallback instead of inheriting the previous colour's value.
        uint color = 0u;
        serializer.Import_Color(ref color, "SecondaryColor");
        harnessWire.SecondaryColor = color;
        color = 0u;
        serializer.Import_Color(ref color, "TertiaryColor");
        harnessWire.TertiaryColor = color;
        color = 0u;
        serializer.Import_Color(ref color, "BorderColor");
        harnessWire.BorderColor = color;
        string endVertex1ConnectedObjectUniqueID = string.Empty;
        serializer.Import_DynamicString(ref endVertex1ConnectedObjectUniqueID, "EndVertex1ConnectedObjectUniqueID");
        harnessWire.EndVertex1ConnectedObjectUniqueId = endVertex1ConnectedObjectUniqueID;
        string endVertex2ConnectedObjectUniqueID = string.Empty;
        serializer.Import_DynamicString(ref endVertex2ConnectedObjectUniqueID, "EndVertex2ConnectedObjectUniqueID");
        harnessWire.EndVertex2ConnectedObjectUniqueId = endVertex2ConnectedObjectUniqueID;
        // Each list property is replaced wholesale by the list ImportConnectedObjectsUniqueIds
        // builds, not merged with existing entries.
        harnessWire.ConnectedInlineSplicesUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedInlineSplicesUniqueIdsCount", "ConnectedInlineSpliceUniqueId");
        harnessWire.ConnectedWireLabelsUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWireLabelsUniqueIdsCount", "ConnectedWireLabelUniqueId");
        harnessWire.ConnectedShieldsUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedShieldsUniqueIdsCount", "ConnectedShieldUniqueId");
        harnessWire.ConnectedTwistsUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedTwistsUniqueIdsCount", "ConnectedTwistUniqueId");
        harnessWire.ConnectedCablesUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedCablesUniqueIdsCount", "ConnectedCableUniqueId");
        ImportLibraryComponent(serializer, harnessWire);
        // DesignatorLocked falls back to false for wires; splices use true.
        bool designatorLocked = false;
        serializer.Import_Boolean(ref designatorLocked, "DesignatorLocked");
        harnessWire.DesignatorLocked = designatorLocked;
        // The byte goes through int into TComponentKind. No range check applies, so the fallback 0
        // yields the enum's zero value.
        byte componentKind = 0;
        serializer.Import_Byte(ref componentKind, "ComponentKind");
        harnessWire.SetComponentKind((RT_Workspace.TComponentKind)(int)componentKind);
    }

    /// <summary>
    /// Reads the nine library-component fields that ExportLibraryComponent writes. Only
    /// NotUseLibraryName is stored inverted.
    /// </summary>
    private void ImportLibraryComponent(RT_SchDataModel.ISchDataSerializer serializer, ISchDataLibraryComponent libraryComponent)
    {
        string vaultGUID = string.Empty;
        serializer.Import_DynamicString(ref vaultGUID, "VaultGUID");
        libraryComponent.SetVaultGUID(vaultGUID);
        string itemGUID = string.Empty;
        serializer.Import_DynamicString(ref itemGUID, "ItemGUID");
        libraryComponent.SetItemGUID(itemGUID);
        string revisionGUID = string.Empty;
        serializer.Import_DynamicString(ref revisionGUID, "RevisionGUID");
        libraryComponent.SetRevisionGUID(revisionGUID);
        string designItemId = string.Empty;
        serializer.Import_DynamicString(ref designItemId, "DesignItemId");
        libraryComponent.SetDesignItemId(designItemId);
        string sourceLibraryName = string.Empty;
        serializer.Import_DynamicString(ref sourceLibraryName, "SourceLibraryName");
        libraryComponent.SetSourceLibraryName(sourceLibraryName);
        string libraryPath = string.Empty;
        serializer.Import_DynamicString(ref libraryPath, "LibraryPath");
        libraryComponent.SetLibraryPath(libraryPath);
        string libReference = string.Empty;
        serializer.Import_DynamicString(ref libReference, "LibReference");
        libraryComponent.SetLibReference(libReference);
        // The flag is stored negated. A missing key or a stored false gives
        // SetUseLibraryName(true), and a stored true gives false.
        bool notUseLibraryName = false;
        serializer.Import_Boolean(ref notUseLibraryName, "NotUseLibraryName");
        libraryComponent.SetUseLibraryName(!notUseLibraryName);
        string databaseTableName = string.Empty;
        serializer.Import_DynamicString(ref databaseTableName, "DatabaseTableName");
        libraryComponent.SetDatabaseTableName(databaseTableName);
    }

    /// <summary>
    /// Writes the library block in the exact key order ImportLibraryComponent reads. Harness wires
    /// use it, while layout labels write the same keys inline.
    /// </summary>
    private void ExportLibraryComponent(RT_SchDataModel.ISchDataSerializer serializer, ISchDataLibraryComponent libraryComponent)
    {
        serializer.Export_DynamicString(libraryComponent.GetVaultGUID(), "VaultGUID");
        serializer.Export_DynamicString(libraryComponent.GetItemGUID(), "ItemGUID");
        serializer.Export_DynamicString(libraryComponent.GetRevisionGUID(), "RevisionGUID");
        serializer.Export_DynamicString(libraryComponent.GetDesignItemId(), "DesignItemId");
        serializer.Export_DynamicString(libraryComponent.GetSourceLibraryName(), "SourceLibraryName");
        serializer.Export_DynamicString(libraryComponent.GetLibraryPath(), "LibraryPath");
        serializer.Export_DynamicString(libraryComponent.GetLibReference(), "LibReference");
        // Negated to match the import. Example: with GetUseLibraryName() true, false is written,
        // and on import !false restores true.
        serializer.Export_Boolean(!libraryComponent.GetUseLibraryName(), "NotUseLibraryName");
        serializer.Export_DynamicString(libraryComponent.GetDatabaseTableName(), "DatabaseTableName");
    }

    /// <summary>
    /// The graphical-object record is written first, then splice-specific keys. The designator's
    /// visibility and text are flattened into the ShowName and Text keys.
    /// </summary>
    protected override void ExportHarnessSplice(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessSplice = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessSplice;
        if (harnessSplice == null)
        {
            return;
        }
        ExportGraphicalObject(serializer, harnessSplice);
        serializer.Export_HarnessSpliceStyle(harnessSplice.Style, "Style");
        // ShowName is the negation of the designator's hidden flag. ImportHarnessSplice assigns
        // the ShowName property rather than touching the designator directly.
        serializer.Export_Boolean(!harnessSplice.GetDesignator().GetIsHidden(), "ShowName");
        ExportConnectedObjectsUniqueIds(harnessSplice.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
        // The inline wire's ID is stored under the generic key ConnectedObjectUniqueId, and the
        // import reads that same key.
        serializer.Export_DynamicString(harnessSplice.ConnectedInlineWireUniqueId, "ConnectedObjectUniqueId");
        serializer.Export_Coord(harnessSplice.GetLocation().X, "Location.X");
        serializer.Export_Coord(harnessSplice.GetLocation().Y, "Location.Y");
        serializer.Export_RotationBy90(harnessSplice.GetOrientation(), "Orientation");
        serializer.Export_Color(harnessSplice.GetColor(), "Color");
        serializer.Export_Color(harnessSplice.GetAreaColor(), "AreaColor");
        serializer.Export_Color(harnessSplice.BorderColor, "BorderColor");
        // FontID is written only when nonzero. The importer turns a missing FontID into 0, so a
        // zero font round-trips with no key at all.
        if (harnessSplice.GetFontID() != 0)
        {
            serializer.Export_FontID(harnessSplice.GetFontID(), "FontID");
        }
        // The designator text is stored under the plain key Text; on import it falls back to SPL.
        serializer.Export_DynamicString(harnessSplice.GetDesignator().GetText(), "Text");
        serializer.Export_DynamicString(harnessSplice.GetUniqueId(), "UniqueID");
        serializer.Export_Boolean(harnessSplice.DesignatorLocked, "DesignatorLocked");
    }

    /// <summary>
    /// Reads a splice in the order ExportHarnessSplice writes it, starting with the
    /// graphical-object record.
    /// </summary>
    protected override void ImportHarnessSplice(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessSplice = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessSplice;
        if (harnessSplice == null)
        {
            return;
        }
        ImportGraphicalObject(serializer, harnessSplice);
        // Splice style falls back to HSST_Square8, and ShowName falls back to true.
        THarnessSpliceStyle style = THarnessSpliceStyle.HSST_Square8;
        serializer.Import_HarnessSpliceStyle(ref style, "Style");
        harnessSplice.Style = style;
        bool showName = true;
        serializer.Import_Boolean(ref showName, "ShowName");
        harnessSplice.ShowName = showName;
        harnessSplice.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
        string connectedObjectUniqueId = string.Empty;
        serializer.Import_DynamicString(ref connectedObjectUniqueId, "ConnectedObjectUniqueId");
        harnessSplice.ConnectedInlineWireUniqueId = connectedObjectUniqueId;
        // The TLocation fields are passed by ref individually and start at 0, so a splice with no
        // stored location lands at (0, 0).
        TLocation location = default(TLocation);
        location.X = 0;
        location.Y = 0;
        serializer.Import_Coord(ref location.X, "Location.X");
        serializer.Import_Coord(ref location.Y, "Location.Y");
        harnessSplice.SetLocation(location);
        // Orientation falls back to eRotate0. The three colours then each restart from 0, as in
        // ImportHarnessWire.
        TRotationBy90 orientation = TRotationBy90.eRotate0;
        serializer.Import_RotationBy90(ref orientation, "Orientation");
        harnessSplice.SetOrientation(orientation);
        uint color = 0u;
        serializer.Import_Color(ref color, "Color");
        harnessSplice.SetColor(color);
        color = 0u;
        serializer.Import_Color(ref color, "AreaColor");
        harnessSplice.SetAreaColor(color);
        color = 0u;
        serializer.Import_Color(ref color, "BorderColor");
        harnessSplice.BorderColor = color;
        int fontID = 0;
        // Import_FontID reports success as a bool. On failure the ID is forced back to 0 whatever
        // the call left in the variable, which matches the export skipping zero IDs.
        if (!serializer.Import_FontID(ref fontID, "FontID"))
        {
            fontID = 0;
        }
        harnessSplice.SetFontID(fontID);
        // The designator text falls back to SPL rather than an empty string.
        string text = "SPL";
        serializer.Import_DynamicString(ref text, "Text");
        harnessSplice.SetText(text);
        string uniqueID = string.Empty;
        serializer.Import_DynamicString(ref uniqueID, "UniqueID");
        harnessSplice.SetUniqueId(uniqueID);
        // Splices default to a locked designator, unlike wires and layout labels, which fall back
        // to false.
        bool designatorLocked = true;
        serializer.Import_Boolean(ref designatorLocked, "DesignatorLocked");
        harnessSplice.DesignatorLocked = designatorLocked;
    }

    /// <summary>
    /// ExportLabel runs before the cast, so any object reaching this method gets the base label
    /// record. Only the harness-specific extras depend on the object being an
    /// ISchDataHarnessLayoutLabel.
    /// </summary>
    protected override void ExportHarnessLayoutLabel(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        ExportLabel(serializer, objectInstance, false);
        var harnessLayoutLabel = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessLayoutLabel;
        if (harnessLayoutLabel == null)
        {
            return;
        }
        // The harness extras are alignment, the two colours, the first-line flag, the encoded
        // text, the lock, the library fields and the component kind.
        serializer.Export_HorizontalAlign(harnessLayoutLabel.Alignment, "Alignment");
        serializer.Export_Color(harnessLayoutLabel.GetAreaColor(), "AreaColor");
        serializer.Export_Color(harnessLayoutLabel.TextColor, "TextColor");
        serializer.Export_Boolean(harnessLayoutLabel.ShowOnlyFirstLine, "ShowOnlyFirstLine");
        // The label's encoded text is written under the key Text.
        serializer.Export_DynamicString(harnessLayoutLabel.EncodedText, "Text");
        serializer.Export_Boolean(harnessLayoutLabel.DesignatorLocked, "DesignatorLocked");
        // The library fields are written inline, using the same keys and order as
        // ExportLibraryComponent, followed by ComponentKind.
        serializer.Export_DynamicString(harnessLayoutLabel.GetVaultGUID(), "VaultGUID");
        serializer.Export_DynamicString(harnessLayoutLabel.GetItemGUID(), "ItemGUID");
        serializer.Export_DynamicString(harnessLayoutLabel.GetRevisionGUID(), "RevisionGUID");
        serializer.Export_DynamicString(harnessLayoutLabel.GetDesignItemId(), "DesignItemId");
        serializer.Export_DynamicString(harnessLayoutLabel.GetSourceLibraryName(), "SourceLibraryName");
        serializer.Export_DynamicString(harnessLayoutLabel.GetLibraryPath(), "LibraryPath");
        serializer.Export_DynamicString(harnessLayoutLabel.GetLibReference(), "LibReference");
        // Negated like the library block: a label that uses its library name writes
        // NotUseLibraryName as false.
        serializer.Export_Boolean(!harnessLayoutLabel.GetUseLibraryName(), "NotUseLibraryName");
        serializer.Export_DynamicString(harnessLayoutLabel.GetDatabaseTableName(), "DatabaseTableName");
        // As with wires, the component kind is narrowed to one byte.
        serializer.Export_Byte((byte)harnessLayoutLabel.GetComponentKind(), "ComponentKind");
    }

    /// <summary>
    /// ImportLabel also runs before the cast, mirroring the export. A non-harness label still gets
    /// its base label fields read.
    /// </summary>
    protected override void ImportHarnessLayoutLabel(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        ImportLabel(serializer, objectInstance, false);
        var harnessLayoutLabel = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessLayoutLabel;
        if (harnessLayoutLabel == null)
        {
            return;
        }
        // Alignment falls back to eHorizontalCentreAlign.
        THorizontalAlign alignment = THorizontalAlign.eHorizontalCentreAlign;
        serializer.Import_HorizontalAlign(ref alignment, "Alignment");
        harnessLayoutLabel.Alignment = alignment;
        uint color = 0u;
        // AreaColor is the only colour here read through Import_ColorWithDefaultValue, with
        // 16777215u as its default. TextColor then restarts from 0 through plain Import_Color.
        serializer.Import_ColorWithDefaultValue(ref color, "AreaColor", 16777215u);
        harnessLayoutLabel.SetAreaColor(color);
        color = 0u;
        serializer.Import_Color(ref color, "TextColor");
        harnessLayoutLabel.TextColor = color;
        bool showOnlyFirstLine = false;
        serializer.Import_Boolean(ref showOnlyFirstLine, "ShowOnlyFirstLine");
        harnessLayoutLabel.ShowOnlyFirstLine = showOnlyFirstLine;
        // The encoded text falls back to the literal Text.
        string encodedText = "Text";
        serializer.Import_DynamicString(ref encodedText, "Text");
        harnessLayoutLabel.EncodedText = encodedText;
        bool designatorLocked = false;
        serializer.Import_Boolean(ref designatorLocked, "DesignatorLocked");
        harnessLayoutLabel.DesignatorLocked = designatorLocked;
        // The library fields are read inline in the same key order ImportLibraryComponent uses, so
        // the keys from ExportHarnessLayoutLabel line up.
        string vaultGUID = string.Empty;
        serializer.Import_DynamicString(ref vaultGUID, "VaultGUID");
        harnessLayoutLabel.SetVaultGUID(vaultGUID);
        string itemGUID = string.Empty;
        serializer.Import_DynamicString(ref itemGUID, "ItemGUID");
        harnessLayoutLabel.SetItemGUID(itemGUID);
        string revisionGUID = string.Empty;
        serializer.Import_DynamicString(ref revisionGUID, "RevisionGUID");
        harnessLayoutLabel.SetRevisionGUID(revisionGUID);
        string designItemId = string.Empty;
        serializer.Import_DynamicString(ref designItemId, "DesignItemId");
        harnessLayoutLabel.SetDesignItemId(designItemId);
        string sourceLibraryName = string.Empty;
        serializer.Import_DynamicString(ref sourceLibraryName, "SourceLibraryName");
        harnessLayoutLabel.SetSourceLibraryName(sourceLibraryName);
        string libraryPath = string.Empty;
        serializer.Import_DynamicString(ref libraryPath, "LibraryPath");
        harnessLayoutLabel.SetLibraryPath(libraryPath);
        string libReference = string.Empty;
        serializer.Import_DynamicString(ref libReference, "LibReference");
        harnessLayoutLabel.SetLibReference(libReference);
        // Stored negated: a missing key gives SetUseLibraryName(true).
        bool notUseLibraryName = false;
        serializer.Import_Boolean(ref notUseLibraryName, "NotUseLibraryName");
        harnessLayoutLabel.SetUseLibraryName(!notUseLibraryName);
        string databaseTableName = string.Empty;
        serializer.Import_DynamicString(ref databaseTableName, "DatabaseTableName");
        harnessLayoutLabel.SetDatabaseTableName(databaseTableName);
        // The byte is widened through int into TComponentKind, as for harness wires.
        byte componentKind = 0;
        serializer.Import_Byte(ref componentKind, "ComponentKind");
        harnessLayoutLabel.SetComponentKind((RT_Workspace.TComponentKind)(int)componentKind);
    }
}
