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
    /// Reads the shared sheet and document settings in a fixed order, and each field is looked up
    /// by its key name. Every local starts at the value the document gets when the key is absent
    /// from the file. Objects that are not documents are left untouched.
    /// </summary>
    private void ImportDocument(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
    {
        var document = argObject as Melnotro.Sch.Interfaces.Objects.ISchDataDocument;
        if (document == null)
        {
            return;
        }

        // The font table has to be read before any font identifier. The translator is handed to
        // the serializer so that SystemFont and later FontID fields are mapped through it.
        FontIdTranslator fontIdTranslator = ImportStyleAndFontTable(argSerializer);
        (argSerializer as SchDataSerializer)?.SetFontIdTranlator(fontIdTranslator);

        bool argValue = true;
        // UseMBCS is the only flag here read with an explicit default, and it is passed to the
        // serializer rather than to the document. It therefore shapes how the serializer handles
        // the string reads that follow.
        argSerializer.Import_Boolean_WithDefault(ref argValue, "UseMBCS", true);
        argSerializer.SetUseMBCS(argValue);
        bool argValue2 = false;
        // IsBOC is also stored on the serializer, not on the document, so it is set before the
        // remaining fields are read.
        argSerializer.Import_Boolean(ref argValue2, "IsBOC");
        argSerializer.SetIsBOC(argValue2);
        bool argValue3 = true;
        argSerializer.Import_Boolean(ref argValue3, "HotSpotGridOn");
        document.SetHotSpotGridOn(argValue3);
        int argValue4 = 8;
        argSerializer.Import_Coord(ref argValue4, "HotSpotGridSize");
        document.SetHotSpotGridSize(argValue4);
        byte argValue5 = 6;
        argSerializer.Import_Byte(ref argValue5, "SheetStyle");
        // The byte is cast straight to the enum, so a stored byte outside TSheetStyle's range
        // produces an undeclared enum value rather than an error.
        document.SetSheetStyle((TSheetStyle)(int)argValue5);
        int argValue6 = 1;
        argSerializer.Import_FontID(ref argValue6, "SystemFont");
        document.SetSystemFont(argValue6);
        TSheetDocumentBorderStyle argValue7 = TSheetDocumentBorderStyle.SDBS_LEFTTOP;
        argSerializer.Import_SheetDocumentBorderStyle(ref argValue7, "DocumentBorderStyle");
        document.SetDocumentBorderStyle(argValue7);
        TSheetOrientation argValue8 = TSheetOrientation.eLandscape;
        argSerializer.Import_SheetOrientation(ref argValue8, "WorkspaceOrientation");
        document.SetWorkspaceOrientation(argValue8);
        bool argValue9 = false;
        argSerializer.Import_Boolean(ref argValue9, "BorderOn");
        document.SetBorderOn(argValue9);
        bool argValue10 = false;
        argSerializer.Import_Boolean(ref argValue10, "TitleBlockOn");
        document.SetTitleBlockOn(argValue10);
        int argValue11 = 0;
        // SheetNumberSpaceSize is read to consume its key, and the value is not passed on to the
        // document.
        argSerializer.Import_LongInt(ref argValue11, "SheetNumberSpaceSize");
        uint argValue12 = 0u;
        argSerializer.Import_Color(ref argValue12, "Color");
        ((ISchDataGraphicalObject)document).SetColor(argValue12);
        uint argValue13 = 0u;
        argSerializer.Import_Color(ref argValue13, "AreaColor");
        ((ISchDataGraphicalObject)document).SetAreaColor(argValue13);
        bool argValue14 = true;
        argSerializer.Import_Boolean(ref argValue14, "SnapGridOn");
        document.SetSnapGridOn(argValue14);
        int argValue15 = 10;
        argSerializer.Import_Coord(ref argValue15, "SnapGridSize");
        document.SetSnapGridSize(argValue15);
        bool argValue16 = true;
        argSerializer.Import_Boolean(ref argValue16, "VisibleGridOn");
        document.SetVisibleGridOn(argValue16);
        int argValue17 = 10;
        argSerializer.Import_Coord(ref argValue17, "VisibleGridSize");
        document.SetVisibleGridSize(argValue17);
        int argValue18 = 1500;
        argSerializer.Import_Coord(ref argValue18, "CustomX");
        document.SetCustomX(argValue18);
        int argValue19 = 950;
        argSerializer.Import_Coord(ref argValue19, "CustomY");
        document.SetCustomY(argValue19);
        bool argValue20 = true;
        argSerializer.Import_Boolean(ref argValue20, "UseCustomSheet");
        document.SetUseCustomSheet(argValue20);
        bool argValue21 = false;
        argSerializer.Import_Boolean(ref argValue21, "ShowHiddenPins");
        document.SetShowHiddenPins(argValue21);
        bool argValue22 = false;
        argSerializer.Import_Boolean(ref argValue22, "ReferenceZonesOn");
        // The stored flag is negated before it reaches the document. With the false default, a
        // file without this key ends up with reference zones on.
        document.SetReferenceZonesOn(!argValue22);
        int argValue23 = 6;
        argSerializer.Import_LongInt(ref argValue23, "CustomXZones");
        document.SetCustomXZones(argValue23);
        int argValue24 = 4;
        argSerializer.Import_LongInt(ref argValue24, "CustomYZones");
        document.SetCustomYZones(argValue24);
        int argValue25 = 20;
        argSerializer.Import_Coord(ref argValue25, "CustomMarginWidth");
        document.SetCustomMarginWidth(argValue25);
        bool argValue26 = false;
        argSerializer.Import_Boolean(ref argValue26, "ShowTemplateGraphics");
        document.SetShowTemplateGraphics(argValue26);
        TUnit argValue27 = TUnit.eImperial;
        argSerializer.Import_DisplayUnit(ref argValue27, "Display_Unit", TUnit.eImperial);
        // The unit read from the file goes through the minor-version migration before it is
        // applied, so the document never sees the raw stored value.
        document.SetDisplayUnit(MigrationMinorV2.MigrateTUnit(argValue27));
        TSheetReferenceZoneStyle argValue28 = TSheetReferenceZoneStyle.SRZS_NONE;
        argSerializer.Import_ReferenceZoneStyle(ref argValue28, "ReferenceZoneStyle", TSheetReferenceZoneStyle.SRZS_NONE);
        document.SetReferenceZoneStyle(argValue28);
        string argValue29 = string.Empty;
        argSerializer.Import_DynamicString(ref argValue29, "ReleaseVaultGUID");
        document.SetReleaseVaultGUID(argValue29);
        string argValue30 = string.Empty;
        argSerializer.Import_DynamicString(ref argValue30, "ReleaseItemGUID");
        document.SetReleaseItemGUID(argValue30);
        string argValue31 = string.Empty;
        argSerializer.Import_DynamicString(ref argValue31, "ItemRevisionGUID");
        document.SetItemRevisionGUID(argValue31);
        string argValue32 = string.Empty;
        // Template and props identifiers use Import_String, while the release and revision
        // identifiers above use Import_DynamicString. Changing the reader for a key changes how it
        // is read from the file.
        argSerializer.Import_String(ref argValue32, "TemplateFileName");
        document.SetTemplateFileName(argValue32);
        string argValue33 = string.Empty;
        argSerializer.Import_String(ref argValue33, "TemplateVaultGUID");
        document.SetTemplateVaultGUID(argValue33);
        string argValue34 = string.Empty;
        argSerializer.Import_String(ref argValue34, "TemplateItemGUID");
        document.SetTemplateItemGUID(argValue34);
        string argValue35 = string.Empty;
        argSerializer.Import_String(ref argValue35, "TemplateRevisionGUID");
        document.SetTemplateRevisionGUID(argValue35);
        string argValue36 = string.Empty;
        argSerializer.Import_String(ref argValue36, "TemplateVaultHRID");
        document.SetTemplateVaultHRID(argValue36);
        string argValue37 = string.Empty;
        argSerializer.Import_String(ref argValue37, "TemplateRevisionHRID");
        document.SetTemplateRevisionHRID(argValue37);
        string argValue38 = string.Empty;
        argSerializer.Import_String(ref argValue38, "PropsVaultGUID");
        document.SetPropsVaultGUID(argValue38);
        string argValue39 = string.Empty;
        argSerializer.Import_String(ref argValue39, "PropsRevisionGUID");
        document.SetPropsRevisionGUID(argValue39);
        string argValue40 = string.Empty;
        argSerializer.Import_DynamicString(ref argValue40, "FileVersionInfo");
        document.SetFileVersionInfo(argValue40);
    }

    protected override void ExportSheet(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
    {
        // Only the type is checked here, and the common document exporter receives the original
        // object.
        if (!(argObject is Melnotro.Sch.Interfaces.Objects.ISchDataSheet))
        {
            return;
        }
        ExportDocument(argSerializer, argObject);
    }

    protected override void ImportSheet(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
    {
        var sheet = argObject as Melnotro.Sch.Interfaces.Objects.ISchDataSheet;
        if (sheet == null)
        {
            return;
        }
        // A sheet carries no fields beyond the common document set.
        ImportDocument(argSerializer, sheet);
    }

    /// <summary>
    /// Writes the common document fields first and then the length unit. ImportHarnessDocument
    /// reads them back in that same order.
    /// </summary>
    private void ExportHarnessDocument(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessDocument = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessDocument;
        if (harnessDocument == null)
        {
            return;
        }
        ExportDocument(serializer, harnessDocument);
        serializer.Export_HarnessLengthUnit(harnessDocument.LengthUnit, "HarnessLengthUnit");
    }

    private void ImportHarnessDocument(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessDocument = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessDocument;
        if (harnessDocument == null)
        {
            return;
        }
        ImportDocument(serializer, harnessDocument);
        // Millimetres apply when the file has no HarnessLengthUnit key.
        THarnessLengthUnit argValue = THarnessLengthUnit.eMillimeter;
        serializer.Import_HarnessLengthUnit(ref argValue, "HarnessLengthUnit");
        harnessDocument.LengthUnit = argValue;
    }

    protected override void ExportHarnessWiringDiagram(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessWiringDiagram = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessWiringDiagram;
        if (harnessWiringDiagram == null)
        {
            return;
        }
        // Wiring diagrams add nothing to the harness document fields. Extra fields for this type
        // would need matching changes on export and import.
        ExportHarnessDocument(serializer, harnessWiringDiagram);
    }

    protected override void ImportHarnessWiringDiagram(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessWiringDiagram = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessWiringDiagram;
        if (harnessWiringDiagram == null)
        {
            return;
        }
        ImportHarnessDocument(serializer, harnessWiringDiagram);
    }

    protected override void ExportHarnessLayoutDrawing(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessLayoutDrawing = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessLayoutDrawing;
        if (harnessLayoutDrawing == null)
        {
            return;
        }
        // Layout drawings share the harness document layout with wiring diagrams.
        ExportHarnessDocument(serializer, harnessLayoutDrawing);
    }

    protected override void ImportHarnessLayoutDrawing(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessLayoutDrawing = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessLayoutDrawing;
        if (harnessLayoutDrawing == null)
        {
            return;
        }
        ImportHarnessDocument(serializer, harnessLayoutDrawing);
    }

    protected override void ExportHarnessComponent(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessComponent = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessComponent;
        if (harnessComponent == null)
        {
            return;
        }
        // A harness component is written exactly as a plain component.
        ExportComponent(serializer, harnessComponent);
    }

    protected override void ImportHarnessComponent(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessComponent = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessComponent;
        if (harnessComponent == null)
        {
            return;
        }
        ImportComponent(serializer, harnessComponent);
    }

    protected override void ExportHarnessWire(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessWire = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessWire;
        if (harnessWire == null)
        {
            return;
        }
        // The base wire fields come first, then the three extra colours, the two end-vertex links,
        // the five connected-id lists, the library link, the locked flag and the component kind.
        // ImportHarnessWire must read in the same sequence.
        ExportWire(serializer, harnessWire);
        serializer.Export_Color(harnessWire.SecondaryColor, "SecondaryColor");
        serializer.Export_Color(harnessWire.TertiaryColor, "TertiaryColor");
        serializer.Export_Color(harnessWire.BorderColor, "BorderColor");
        serializer.Export_DynamicString(harnessWire.EndVertex1ConnectedObjectUniqueId, "EndVertex1ConnectedObjectUniqueID");
        serializer.Export_DynamicString(harnessWire.EndVertex2ConnectedObjectUniqueId, "EndVertex2ConnectedObjectUniqueID");
        // Each list is written as a count under the first key followed by its items under the
        // second. For example, two splices produce a count of 2 and two
        // ConnectedInlineSpliceUniqueId entries.
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedInlineSplicesUniqueIds, serializer, "ConnectedInlineSplicesUniqueIdsCount", "ConnectedInlineSpliceUniqueId");
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedWireLabelsUniqueIds, serializer, "ConnectedWireLabelsUniqueIdsCount", "ConnectedWireLabelUniqueId");
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedShieldsUniqueIds, serializer, "ConnectedShieldsUniqueIdsCount", "ConnectedShieldUniqueId");
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedTwistsUniqueIds, serializer, "ConnectedTwistsUniqueIdsCount", "ConnectedTwistUniqueId");
        ExportConnectedObjectsUniqueIds(harnessWire.ConnectedCablesUniqueIds, serializer, "ConnectedCablesUniqueIdsCount", "ConnectedCableUniqueId");
        ExportLibraryComponent(serializer, harnessWire);
        serializer.Export_Boolean(harnessWire.DesignatorLocked, "DesignatorLocked");
        // Component kind is narrowed to a byte, so only kinds that fit in a byte survive a round
        // trip.
        serializer.Export_Byte((byte)harnessWire.GetComponentKind(), "ComponentKind");
    }

    protected override void ImportHarnessWire(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessWire = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessWire;
        if (harnessWire == null)
        {
            return;
        }
        ImportWire(serializer, harnessWire);
        // The colour local is reset to 0 before each read so that a missing key yields 0 instead
        // of the previous colour.
        uint argValue = 0u;
        serializer.Import_Color(ref argValue, "SecondaryColor");
        harnessWire.SecondaryColor = argValue;
        argValue = 0u;
        serializer.Import_Color(ref argValue, "TertiaryColor");
        harnessWire.TertiaryColor = argValue;
        argValue = 0u;
        serializer.Import_Color(ref argValue, "BorderColor");
        harnessWire.BorderColor = argValue;
        string argValue2 = string.Empty;
        // An empty string means the end vertex has no connected object recorded in the file.
        serializer.Import_DynamicString(ref argValue2, "EndVertex1ConnectedObjectUniqueID");
        harnessWire.EndVertex1ConnectedObjectUniqueId = argValue2;
        string argValue3 = string.Empty;
        serializer.Import_DynamicString(ref argValue3, "EndVertex2ConnectedObjectUniqueID");
        harnessWire.EndVertex2ConnectedObjectUniqueId = argValue3;
        // Each list property is replaced wholesale by the imported result. Existing entries on the
        // wire are not merged.
        harnessWire.ConnectedInlineSplicesUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedInlineSplicesUniqueIdsCount", "ConnectedInlineSpliceUniqueId");
        harnessWire.ConnectedWireLabelsUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWireLabelsUniqueIdsCount", "ConnectedWireLabelUniqueId");
        harnessWire.ConnectedShieldsUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedShieldsUniqueIdsCount", "ConnectedShieldUniqueId");
        harnessWire.ConnectedTwistsUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedTwistsUniqueIdsCount", "ConnectedTwistUniqueId");
        harnessWire.ConnectedCablesUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedCablesUniqueIdsCount", "ConnectedCableUniqueId");
        ImportLibraryComponent(serializer, harnessWire);
        bool argValue4 = false;
        serializer.Import_Boolean(ref argValue4, "DesignatorLocked");
        harnessWire.DesignatorLocked = argValue4;
        byte argValue5 = 0;
        serializer.Import_Byte(ref argValue5, "ComponentKind");
        // The stored byte is widened and cast back to TComponentKind without a range check.
        harnessWire.SetComponentKind((RT_Workspace.TComponentKind)(int)argValue5);
    }

    /// <summary>
    /// Reads library link fields shared by harness wires. Key names must match
    /// ExportLibraryComponent.
    /// </summary>
    private void ImportLibraryComponent(RT_SchDataModel.ISchDataSerializer serializer, ISchDataLibraryComponent libraryComponent)
    {
        string argValue = string.Empty;
        serializer.Import_DynamicString(ref argValue, "VaultGUID");
        libraryComponent.SetVaultGUID(argValue);
        string argValue2 = string.Empty;
        serializer.Import_DynamicString(ref argValue2, "ItemGUID");
        libraryComponent.SetItemGUID(argValue2);
        string argValue3 = string.Empty;
        serializer.Import_DynamicString(ref argValue3, "RevisionGUID");
        libraryComponent.SetRevisionGUID(argValue3);
        string argValue4 = string.Empty;
        serializer.Import_DynamicString(ref argValue4, "DesignItemId");
        libraryComponent.SetDesignItemId(argValue4);
        string argValue5 = string.Empty;
        serializer.Import_DynamicString(ref argValue5, "SourceLibraryName");
        libraryComponent.SetSourceLibraryName(argValue5);
        string argValue6 = string.Empty;
        serializer.Import_DynamicString(ref argValue6, "LibraryPath");
        libraryComponent.SetLibraryPath(argValue6);
        string argValue7 = string.Empty;
        serializer.Import_DynamicString(ref argValue7, "LibReference");
        libraryComponent.SetLibReference(argValue7);
        bool argValue8 = false;
        // The file stores the negated flag NotUseLibraryName. A missing key reads as false, so the
        // component uses the library name by default.
        serializer.Import_Boolean(ref argValue8, "NotUseLibraryName");
        libraryComponent.SetUseLibraryName(!argValue8);
        string argValue9 = string.Empty;
        serializer.Import_DynamicString(ref argValue9, "DatabaseTableName");
        libraryComponent.SetDatabaseTableName(argValue9);
    }

    /// <summary>
    /// Writes the library link fields in the same order ImportLibraryComponent reads them.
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
        // The flag is written inverted so that the common case of using the library name is stored
        // as false.
        serializer.Export_Boolean(!libraryComponent.GetUseLibraryName(), "NotUseLibraryName");
        serializer.Export_DynamicString(libraryComponent.GetDatabaseTableName(), "DatabaseTableName");
    }

    /// <summary>
    /// Splices write the graphical base fields and then their own fields. The key names are
    /// mirrored exactly in ImportHarnessSplice.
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
        // Visibility is taken from the designator's hidden state and stored as ShowName. On import
        // it comes back through the ShowName property instead.
        serializer.Export_Boolean(!harnessSplice.GetDesignator().GetIsHidden(), "ShowName");
        ExportConnectedObjectsUniqueIds(harnessSplice.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
        // The inline wire link is stored under the generic key ConnectedObjectUniqueId, so the
        // import must use that key and not a wire-specific name.
        serializer.Export_DynamicString(harnessSplice.ConnectedInlineWireUniqueId, "ConnectedObjectUniqueId");
        serializer.Export_Coord(harnessSplice.GetLocation().X, "Location.X");
        serializer.Export_Coord(harnessSplice.GetLocation().Y, "Location.Y");
        serializer.Export_RotationBy90(harnessSplice.GetOrientation(), "Orientation");
        serializer.Export_Color(harnessSplice.GetColor(), "Color");
        serializer.Export_Color(harnessSplice.GetAreaColor(), "AreaColor");
        serializer.Export_Color(harnessSplice.BorderColor, "BorderColor");
        // Font id 0 is not written at all. The import turns a missing FontID back into 0, which
        // keeps the round trip consistent.
        if (harnessSplice.GetFontID() != 0)
        {
            serializer.Export_FontID(harnessSplice.GetFontID(), "FontID");
        }
        // The designator text is written under Text and restored on import through SetText.
        serializer.Export_DynamicString(harnessSplice.GetDesignator().GetText(), "Text");
        serializer.Export_DynamicString(harnessSplice.GetUniqueId(), "UniqueID");
        serializer.Export_Boolean(harnessSplice.DesignatorLocked, "DesignatorLocked");
    }

    protected override void ImportHarnessSplice(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        var harnessSplice = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessSplice;
        if (harnessSplice == null)
        {
            return;
        }
        // A missing key leaves each local at its initial value. For example, a splice without
        // Style gets HSST_Square8, and one without ShowName is shown.
        ImportGraphicalObject(serializer, harnessSplice);
        THarnessSpliceStyle argValue = THarnessSpliceStyle.HSST_Square8;
        serializer.Import_HarnessSpliceStyle(ref argValue, "Style");
        harnessSplice.Style = argValue;
        bool argValue2 = true;
        serializer.Import_Boolean(ref argValue2, "ShowName");
        harnessSplice.ShowName = argValue2;
        harnessSplice.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
        string argValue3 = string.Empty;
        serializer.Import_DynamicString(ref argValue3, "ConnectedObjectUniqueId");
        harnessSplice.ConnectedInlineWireUniqueId = argValue3;
        // Each coordinate defaults to 0 on its own, so a file carrying only Location.X places the
        // splice on Y = 0.
        TLocation argValue4 = default(TLocation);
        argValue4.X = 0;
        argValue4.Y = 0;
        serializer.Import_Coord(ref argValue4.X, "Location.X");
        serializer.Import_Coord(ref argValue4.Y, "Location.Y");
        harnessSplice.SetLocation(argValue4);
        TRotationBy90 argValue5 = TRotationBy90.eRotate0;
        serializer.Import_RotationBy90(ref argValue5, "Orientation");
        harnessSplice.SetOrientation(argValue5);
        uint argValue6 = 0u;
        serializer.Import_Color(ref argValue6, "Color");
        harnessSplice.SetColor(argValue6);
        argValue6 = 0u;
        serializer.Import_Color(ref argValue6, "AreaColor");
        harnessSplice.SetAreaColor(argValue6);
        argValue6 = 0u;
        serializer.Import_Color(ref argValue6, "BorderColor");
        harnessSplice.BorderColor = argValue6;
        int argValue7 = 0;
        // When the FontID read fails, the id is forced back to 0, matching the export that omits
        // id 0.
        if (!serializer.Import_FontID(ref argValue7, "FontID"))
        {
            argValue7 = 0;
        }
        harnessSplice.SetFontID(argValue7);
        // A splice with no stored Text gets the designator SPL.
        string argValue8 = "SPL";
        serializer.Import_DynamicString(ref argValue8, "Text");
        harnessSplice.SetText(argValue8);
        string argValue9 = string.Empty;
        serializer.Import_DynamicString(ref argValue9, "UniqueID");
        harnessSplice.SetUniqueId(argValue9);
        // Here DesignatorLocked defaults to true. Wires and layout labels default to false.
        bool argValue10 = true;
        serializer.Import_Boolean(ref argValue10, "DesignatorLocked");
        harnessSplice.DesignatorLocked = argValue10;
    }

    /// <summary>
    /// The base label fields are written before the type check, so a non-layout label still gets
    /// its common label fields, and only the harness fields below are skipped.
    /// </summary>
    protected override void ExportHarnessLayoutLabel(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        ExportLabel(serializer, objectInstance, false);
        var harnessLayoutLabel = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessLayoutLabel;
        if (harnessLayoutLabel == null)
        {
            return;
        }
        serializer.Export_HorizontalAlign(harnessLayoutLabel.Alignment, "Alignment");
        serializer.Export_Color(harnessLayoutLabel.GetAreaColor(), "AreaColor");
        serializer.Export_Color(harnessLayoutLabel.TextColor, "TextColor");
        serializer.Export_Boolean(harnessLayoutLabel.ShowOnlyFirstLine, "ShowOnlyFirstLine");
        // The encoded form of the text is stored, not the display text, and it is assigned back
        // through EncodedText on import.
        serializer.Export_DynamicString(harnessLayoutLabel.EncodedText, "Text");
        serializer.Export_Boolean(harnessLayoutLabel.DesignatorLocked, "DesignatorLocked");
        // The library link fields are written inline rather than through ExportLibraryComponent.
        // They keep the same keys and order, and the component kind follows them.
        serializer.Export_DynamicString(harnessLayoutLabel.GetVaultGUID(), "VaultGUID");
        serializer.Export_DynamicString(harnessLayoutLabel.GetItemGUID(), "ItemGUID");
        serializer.Export_DynamicString(harnessLayoutLabel.GetRevisionGUID(), "RevisionGUID");
        serializer.Export_DynamicString(harnessLayoutLabel.GetDesignItemId(), "DesignItemId");
        serializer.Export_DynamicString(harnessLayoutLabel.GetSourceLibraryName(), "SourceLibraryName");
        serializer.Export_DynamicString(harnessLayoutLabel.GetLibraryPath(), "LibraryPath");
        serializer.Export_DynamicString(harnessLayoutLabel.GetLibReference(), "LibReference");
        serializer.Export_Boolean(!harnessLayoutLabel.GetUseLibraryName(), "NotUseLibraryName");
        serializer.Export_DynamicString(harnessLayoutLabel.GetDatabaseTableName(), "DatabaseTableName");
        serializer.Export_Byte((byte)harnessLayoutLabel.GetComponentKind(), "ComponentKind");
    }

    protected override void ImportHarnessLayoutLabel(RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.ISchDataObject objectInstance)
    {
        // The base label fields are read before the type check, matching ExportHarnessLayoutLabel,
        // so the reader stays aligned for every label.
        ImportLabel(serializer, objectInstance, false);
        var harnessLayoutLabel = objectInstance as Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessLayoutLabel;
        if (harnessLayoutLabel == null)
        {
            return;
        }
        THorizontalAlign argValue = THorizontalAlign.eHorizontalCentreAlign;
        serializer.Import_HorizontalAlign(ref argValue, "Alignment");
        harnessLayoutLabel.Alignment = argValue;
        uint argValue2 = 0u;
        // AreaColor uses the reader's explicit default of 16777215 when the key is missing.
        // TextColor falls back to 0.
        serializer.Import_ColorWithDefaultValue(ref argValue2, "AreaColor", 16777215u);
        harnessLayoutLabel.SetAreaColor(argValue2);
        argValue2 = 0u;
        serializer.Import_Color(ref argValue2, "TextColor");
        harnessLayoutLabel.TextColor = argValue2;
        bool argValue3 = false;
        serializer.Import_Boolean(ref argValue3, "ShowOnlyFirstLine");
        harnessLayoutLabel.ShowOnlyFirstLine = argValue3;
        // A label without stored text gets the literal Text.
        string argValue4 = "Text";
        serializer.Import_DynamicString(ref argValue4, "Text");
        harnessLayoutLabel.EncodedText = argValue4;
        bool argValue5 = false;
        serializer.Import_Boolean(ref argValue5, "DesignatorLocked");
        harnessLayoutLabel.DesignatorLocked = argValue5;
        string argValue6 = string.Empty;
        serializer.Import_DynamicString(ref argValue6, "VaultGUID");
        harnessLayoutLabel.SetVaultGUID(argValue6);
        string argValue7 = string.Empty;
        serializer.Import_DynamicString(ref argValue7, "ItemGUID");
        harnessLayoutLabel.SetItemGUID(argValue7);
        string argValue8 = string.Empty;
        serializer.Import_DynamicString(ref argValue8, "RevisionGUID");
        harnessLayoutLabel.SetRevisionGUID(argValue8);
        string argValue9 = string.Empty;
        serializer.Import_DynamicString(ref argValue9, "DesignItemId");
        harnessLayoutLabel.SetDesignItemId(argValue9);
        string argValue10 = string.Empty;
        serializer.Import_DynamicString(ref argValue10, "SourceLibraryName");
        harnessLayoutLabel.SetSourceLibraryName(argValue10);
        string argValue11 = string.Empty;
        serializer.Import_DynamicString(ref argValue11, "LibraryPath");
        harnessLayoutLabel.SetLibraryPath(argValue11);
        string argValue12 = string.Empty;
        serializer.Import_DynamicString(ref argValue12, "LibReference");
        harnessLayoutLabel.SetLibReference(argValue12);
        bool argValue13 = false;
        serializer.Import_Boolean(ref argValue13, "NotUseLibraryName");
        // The stored value is the negated NotUseLibraryName flag, as in ImportLibraryComponent.
        harnessLayoutLabel.SetUseLibraryName(!argValue13);
        string argValue14 = string.Empty;
        serializer.Import_DynamicString(ref argValue14, "DatabaseTableName");
        harnessLayoutLabel.SetDatabaseTableName(argValue14);
        byte argValue15 = 0;
        serializer.Import_Byte(ref argValue15, "ComponentKind");
        // The byte is cast back to TComponentKind as in ImportHarnessWire.
        harnessLayoutLabel.SetComponentKind((RT_Workspace.TComponentKind)(int)argValue15);
    }
}
