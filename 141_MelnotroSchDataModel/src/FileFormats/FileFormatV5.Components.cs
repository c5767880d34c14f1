/*
 * Converts schematic components, libraries and sheet documents to and from named fields through an
 * ISchDataSerializer. The export methods write the object's getter values under fixed field names,
 * with a few constants and inverted flags among them. The import methods give each local a
 * default, read the field into it by ref, and pass it to the matching setter. Every method first
 * casts the incoming object to the interface it expects and returns without touching the
 * serializer if that cast fails. Component import and export both call the shared graphical-object
 * routine partway through. Library import installs a font translator on the serializer before it
 * reads any other field.
 */
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Migration;
using Melnotro.Sch.DataModel.Serialization;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;

namespace Melnotro.Sch.DataModel.FileFormats
{
    public sealed partial class FileFormatV5 : FileFormatBase
    {
        #region "Export..."
        /// <summary>
        /// Writes one component. NotUseLibraryName and NotUseDBTableName are stored inverted, and
        /// the component kind is spread over up to three byte fields; ImportComponent undoes both
        /// of these.
        /// </summary>
        protected override void ExportComponent(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // A failed cast returns silently, so an object that is not a component writes nothing
            // here.
            ISchDataComponent myComponent = argObject as ISchDataComponent;
            if (myComponent == null)
                return;

            // LibReference, the description and the two counts come first, which is also the order
            // in which ImportComponent starts reading.
            argSerializer.Export_DynamicString(myComponent.GetLibReference(), "LibReference");
            argSerializer.Export_String(myComponent.GetComponentDescription(), "ComponentDescription");

            argSerializer.Export_ShortInt(myComponent.GetPartCount(), "PartCount");
            // DisplayModeCount is written before the custom display-mode names at the end, which
            // are keyed by index up to this count.
            argSerializer.Export_Byte(myComponent.GetDisplayModeCount(), "DisplayModeCount");

            // The base graphical-object fields go between the counts and the location, the same
            // point where ImportComponent reads them.
            ExportGraphicalObject(argSerializer, argObject);

            // The location is written as two separate coordinate fields; ImportComponent rebuilds
            // a TLocation from them.
            argSerializer.Export_Coord(myComponent.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(myComponent.GetLocation().Y, "Location.Y");

            argSerializer.Export_DisplayMode(myComponent.GetDisplayMode(), "DisplayMode");
            argSerializer.Export_Boolean(myComponent.GetIsMirrored(), "IsMirrored");
            argSerializer.Export_RotationBy90(myComponent.GetOrientation(), "Orientation");

            argSerializer.Export_ShortInt(myComponent.GetCurrentPartID(), "CurrentPartId");

            argSerializer.Export_Boolean(myComponent.GetShowHiddenFields(), "ShowHiddenFields");
            argSerializer.Export_Boolean(myComponent.GetShowHiddenPins(), "ShowHiddenPins");

             argSerializer.Export_DynamicString(myComponent.GetLibraryPath(), "LibraryPath");

            argSerializer.Export_DynamicString(myComponent.GetSourceLibraryName(), "SourceLibraryName");

            argSerializer.Export_DynamicString(myComponent.GetDatabaseTableName(), "DatabaseTableName");

            argSerializer.Export_DynamicString(myComponent.GetSheetPartFileName(), "SheetPartFileName");

            argSerializer.Export_DynamicString(myComponent.GetTargetFileName(), "TargetFileName");

            argSerializer.Export_String(myComponent.GetUniqueId(), "UniqueID");

            argSerializer.Export_Color(myComponent.GetAreaColor(), "AreaColor");
            argSerializer.Export_Color(myComponent.GetColor(), "Color");
            argSerializer.Export_Color(myComponent.GetPinColor(), "PinColor");

            argSerializer.Export_Boolean(myComponent.GetOverideColors(), "OverideColors");
            argSerializer.Export_Boolean(myComponent.GetDisplayFieldNames(), "DisplayFieldNames");

            argSerializer.Export_Boolean(myComponent.GetDesignatorLocked(), "DesignatorLocked");
            // Written with the WithDefault variant. On import, the DesignatorLocked value just
            // above is passed as the default for this field, so the two flags belong together.
            argSerializer.Export_Boolean_WithDefault(myComponent.GetPartIdLocked(), "PartIDLocked");

            argSerializer.Export_Boolean(myComponent.GetPinsMoveable(), "PinsMoveable");

            // The alias list goes out as a single comma-joined string, and ImportComponent hands
            // it back to the list through SetCommaText.
            argSerializer.Export_DynamicString(myComponent.GetAliasList().GetCommaText(), "AliasList");

            // Stored inverted: a component that uses the library name writes NotUseLibraryName =
            // false. ImportComponent negates the value back, and NotUseDBTableName below works the
            // same way.
            argSerializer.Export_Boolean(!myComponent.GetUseLibraryName(), "NotUseLibraryName");
            argSerializer.Export_Boolean(!myComponent.GetUseDBTableName(), "NotUseDBTableName");

            argSerializer.Export_DynamicString(myComponent.GetDesignItemId(), "DesignItemId");


            argSerializer.Export_DynamicString(myComponent.GetVaultGUID(), "VaultGUID");
            argSerializer.Export_DynamicString(myComponent.GetItemGUID(), "ItemGUID");
            argSerializer.Export_DynamicString(myComponent.GetRevisionGUID(), "RevisionGUID");

            argSerializer.Export_DynamicString(myComponent.GetSymbolVaultGUID(), "SymbolVaultGUID");
            argSerializer.Export_DynamicString(myComponent.GetSymbolItemGUID(), "SymbolItemGUID");
            argSerializer.Export_DynamicString(myComponent.GetSymbolRevisionGUID(), "SymbolRevisionGUID");
            argSerializer.Export_DynamicString(myComponent.GetGenericComponentTemplateGuid(), "GenericComponentTemplateGUID");

            argSerializer.Export_Boolean(myComponent.GetHasOnlyCurrentPartInfo(), "HasOnlyCurrentPartInfo");

            argSerializer.Export_ShortInt(myComponent.GetAllPinCount(), "AllPinCount");

            argSerializer.Export_DynamicString(myComponent.KeyComponentUniqueId, "KeyComponentUniqueId");

            // A swap-part component writes Standard into both ComponentKind and
            // ComponentKindVersion2, and puts its real kind only in ComponentKindVersion3, which
            // ImportComponent checks first.
            if (myComponent.GetComponentKind() == TComponentKind.ETK_SwapPartComponent)
            {
                argSerializer.Export_Byte((byte)TComponentKind.eComponentKind_Standard, "ComponentKind");
                argSerializer.Export_Byte((byte)TComponentKind.eComponentKind_Standard, "ComponentKindVersion2");
                argSerializer.Export_Byte((byte)TComponentKind.ETK_SwapPartComponent, "ComponentKindVersion3");
            }
            else if (myComponent.GetComponentKind() == TComponentKind.ETK_DiPolarComponent)
            {
                // new component kind can't save into Component kind
                argSerializer.Export_Byte((byte)TComponentKind.eComponentKind_Standard, "ComponentKind");
                // Example: a dipolar component writes ComponentKind = Standard and
                // ComponentKindVersion2 = DiPolar. On import, Version2 is at least the DiPolar
                // value, so DiPolar is chosen.
                argSerializer.Export_Byte((byte)myComponent.GetComponentKind(), "ComponentKindVersion2");
            }
            else
            {
                // Every other kind uses only the single ComponentKind byte, and no Version2 or
                // Version3 field is written for it.
                argSerializer.Export_Byte((byte)myComponent.GetComponentKind(), "ComponentKind");
            }

            // Names are keyed by index. A count of 3 writes CustomDisplayModeName0,
            // CustomDisplayModeName1 and CustomDisplayModeName2, and a count of 0 writes none. The
            // count is read from the component again on each pass.
            for (byte i = 0; i < myComponent.GetDisplayModeCount(); i++)
            {
                string s = myComponent.GetCustomDisplayModeName(i);
                argSerializer.Export_DynamicString(s, "CustomDisplayModeName" + i.ToString());
            }
        }

        /// <summary>
        /// Writes the library's sheet settings after its style and font table.
        /// </summary>
        protected override void ExportLibrary(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ISchDataLibrary myLibrary = argObject as ISchDataLibrary;
            if (myLibrary == null)
                return;

            // The style and font table is written first; ImportLibrary also reads it first and
            // builds its font translator from it.
            ExportStyleAndFontTable(argSerializer, myLibrary);

            // UseMBCS and IsBOC are written as the constant true rather than taken from the
            // library. On import they are applied to the serializer, not to the library.
            argSerializer.Export_Boolean(true, "UseMBCS");
            argSerializer.Export_Boolean(true, "IsBOC");
            argSerializer.Export_DynamicString(myLibrary.GetDescription(), "Description");
            argSerializer.Export_SheetDocumentBorderStyle(myLibrary.GetDocumentBorderStyle(), "DocumentBorderStyle");
            // SheetStyle is written as a raw byte; ImportLibrary casts it back to TSheetStyle.
            argSerializer.Export_Byte((byte)myLibrary.GetSheetStyle(), "SheetStyle");
            argSerializer.Export_SheetOrientation(myLibrary.GetWorkspaceOrientation(), "WorkspaceOrientation");
            argSerializer.Export_Boolean(myLibrary.GetBorderOn(), "BorderOn");
            argSerializer.Export_Boolean(myLibrary.GetTitleBlockOn(), "TitleBlockOn");
            argSerializer.Export_LongInt(myLibrary.GetSheetNumberSpaceSize(), "SheetNumberSpaceSize");
            argSerializer.Export_Color(myLibrary.GetColor(), "Color");
            argSerializer.Export_Color(myLibrary.GetAreaColor(), "AreaColor");
            argSerializer.Export_Boolean(myLibrary.GetSnapGridOn(), "SnapGridOn");
            argSerializer.Export_Coord(myLibrary.GetSnapGridSize(), "SnapGridSize");
            argSerializer.Export_Boolean(myLibrary.GetVisibleGridOn(), "VisibleGridOn");
            argSerializer.Export_Coord(myLibrary.GetVisibleGridSize(), "VisibleGridSize");
            argSerializer.Export_Coord(myLibrary.GetCustomX(), "CustomX");
            argSerializer.Export_Coord(myLibrary.GetCustomY(), "CustomY");
            argSerializer.Export_Boolean(myLibrary.GetUseCustomSheet(), "UseCustomSheet");
            argSerializer.Export_Boolean(myLibrary.GetShowHiddenPins(), "ShowHiddenPins");
            // Stored inverted, and ImportLibrary negates the value it reads. So ReferenceZonesOn =
            // true is written as false and becomes true again after import.
            argSerializer.Export_Boolean(!myLibrary.GetReferenceZonesOn(), "ReferenceZonesOn");
            argSerializer.Export_DisplayUnit(myLibrary.GetDisplayUnit(), "Display_Unit");
            argSerializer.Export_Boolean(myLibrary.GetAlwaysShowCD(), "AlwaysShowCD");

            argSerializer.Export_DynamicString(myLibrary.GetReleaseVaultGUID(), "ReleaseVaultGUID");
            argSerializer.Export_DynamicString(myLibrary.GetFolderGUID(), "FolderGUID");
            argSerializer.Export_DynamicString(myLibrary.GetLifeCycleDefinitionGUID(), "LifeCycleDefinitionGUID");
            argSerializer.Export_DynamicString(myLibrary.GetRevisionNamingSchemeGUID(), "RevisionNamingSchemeGUID");
            
        }

        /// <summary>
        /// Writes a sheet document's settings. Besides the fields ExportLibrary shares, it writes
        /// the hot-spot grid, system font, zone counts, margin, template references and version
        /// info. It is private and not an override.
        /// </summary>
        private void ExportDocument(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ISchDataDocument myDocument = argObject as ISchDataDocument;
            if (myDocument == null)
                return;

            // The style and font table goes first, as in ExportLibrary.
            ExportStyleAndFontTable(argSerializer, myDocument);

            argSerializer.Export_Boolean(true, "UseMBCS");
            argSerializer.Export_Boolean(true, "IsBOC");
            argSerializer.Export_Boolean(myDocument.GetHotSpotGridOn(), "HotSpotGridOn");
            argSerializer.Export_Coord(myDocument.GetHotSpotGridSize(), "HotSpotGridSize");
            argSerializer.Export_Byte((byte)myDocument.GetSheetStyle(), "SheetStyle");
            argSerializer.Export_FontID(myDocument.GetSystemFont(), "SystemFont");
            argSerializer.Export_SheetDocumentBorderStyle(myDocument.GetDocumentBorderStyle(), "DocumentBorderStyle");
            argSerializer.Export_SheetOrientation(myDocument.GetWorkspaceOrientation(), "WorkspaceOrientation");
            argSerializer.Export_Boolean(myDocument.GetBorderOn(), "BorderOn");
            argSerializer.Export_Boolean(myDocument.GetTitleBlockOn(), "TitleBlockOn");
            argSerializer.Export_LongInt(myDocument.GetSheetNumberSpaceSize(), "SheetNumberSpaceSize");
            argSerializer.Export_Color(myDocument.GetColor(), "Color");
            argSerializer.Export_Color(myDocument.GetAreaColor(), "AreaColor");
            argSerializer.Export_Boolean(myDocument.GetSnapGridOn(), "SnapGridOn");
            argSerializer.Export_Coord(myDocument.GetSnapGridSize(), "SnapGridSize");
            argSerializer.Export_Boolean(myDocument.GetVisibleGridOn(), "VisibleGridOn");
            argSerializer.Export_Coord(myDocument.GetVisibleGridSize(), "VisibleGridSize");
            argSerializer.Export_Coord(myDocument.GetCustomX(), "CustomX");
            argSerializer.Export_Coord(myDocument.GetCustomY(), "CustomY");
            argSerializer.Export_Boolean(myDocument.GetUseCustomSheet(), "UseCustomSheet");
            argSerializer.Export_Boolean(myDocument.GetShowHiddenPins(), "ShowHiddenPins");
            // Written inverted, like the library's ReferenceZonesOn.
            argSerializer.Export_Boolean(!myDocument.GetReferenceZonesOn(), "ReferenceZonesOn");
            argSerializer.Export_LongInt(myDocument.GetCustomXZones(), "CustomXZones");
            argSerializer.Export_LongInt(myDocument.GetCustomYZones(), "CustomYZones");
            argSerializer.Export_Coord(myDocument.GetCustomMarginWidth(), "CustomMarginWidth");
            argSerializer.Export_Boolean(myDocument.GetShowTemplateGraphics(), "ShowTemplateGraphics");
            // The template name and its IDs use Export_String, while the release and property
            // GUIDs below use Export_DynamicString.
            argSerializer.Export_String(myDocument.GetTemplateFileName(), "TemplateFileName");
            argSerializer.Export_String(myDocument.GetTemplateVaultGUID(), "TemplateVaultGUID");
            argSerializer.Export_String(myDocument.GetTemplateItemGUID(), "TemplateItemGUID");
            argSerializer.Export_String(myDocument.GetTemplateRevisionGUID(), "TemplateRevisionGUID");
            argSerializer.Export_String(myDocument.GetTemplateVaultHRID(), "TemplateVaultHRID");
            argSerializer.Export_String(myDocument.GetTemplateRevisionHRID(), "TemplateRevisionHRID");
            argSerializer.Export_DisplayUnit(myDocument.GetDisplayUnit(), "Display_Unit");
            argSerializer.Export_ReferenceZoneStyle(myDocument.GetReferenceZoneStyle(), "ReferenceZoneStyle");
            argSerializer.Export_DynamicString(myDocument.GetReleaseVaultGUID(), "ReleaseVaultGUID");
            argSerializer.Export_DynamicString(myDocument.GetReleaseItemGUID(), "ReleaseItemGUID");

            argSerializer.Export_DynamicString(myDocument.GetItemRevisionGUID(), "ItemRevisionGUID");
            argSerializer.Export_DynamicString(myDocument.GetPropsVaultGUID(), "PropsVaultGUID");
            argSerializer.Export_DynamicString(myDocument.GetPropsRevisionGUID(), "PropsRevisionGUID");
            argSerializer.Export_DynamicString(myDocument.GetFileVersionInfo(), "FileVersionInfo");
        }
        #endregion

        #region "Import..."
        /// <summary>
        /// Reads one component. Each local starts at a default and is passed by ref, so the setter
        /// receives that default whenever the read leaves the local unchanged.
        /// </summary>
        protected override void ImportComponent(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ISchDataComponent myComponent = argObject as ISchDataComponent;
            if (myComponent == null)
                return;

            // LibReference defaults to "*", as do LibraryPath, SourceLibraryName,
            // SheetPartFileName and TargetFileName below.
            string libReference = "*";
            argSerializer.Import_DynamicString(ref libReference, "LibReference");
            myComponent.SetLibReference(libReference);
            string componentDescription = string.Empty;
            argSerializer.Import_String(ref componentDescription, "ComponentDescription");
            myComponent.SetComponentDescription(componentDescription);

            int partCount = 1;
            // PartCount and CurrentPartId default to 1, DisplayMode to 0, and Orientation to
            // eRotate0.
            argSerializer.Import_ShortInt(ref partCount, "PartCount");
            myComponent.SetPartCount(partCount);

            // displayModeCount keeps DisplayModeCount for the whole method; the custom display-mode name
            // loop at the end relies on it.
            byte displayModeCount = 1;
            argSerializer.Import_Byte(ref displayModeCount, "DisplayModeCount");
            myComponent.SetDisplayModeCount(displayModeCount);

            // Read at the same point where ExportComponent writes it, between the counts and the
            // location.
            ImportGraphicalObject(argSerializer, argObject);

            // Both fields of the TLocation struct are set to 0 first, because C# requires a
            // variable to be definitely assigned before it is passed by ref.
            TLocation loc;
            loc.X = 0;
            loc.Y = 0;
            argSerializer.Import_Coord(ref loc.X, "Location.X");
            argSerializer.Import_Coord(ref loc.Y, "Location.Y");
            myComponent.SetLocation(loc);

            byte displayMode = 0;
            argSerializer.Import_DisplayMode(ref displayMode, "DisplayMode");
            myComponent.SetDisplayMode(displayMode);

            bool isMirrored = false;
            argSerializer.Import_Boolean(ref isMirrored, "IsMirrored");
            myComponent.SetIsMirrored(isMirrored);
            TRotationBy90 orientation = TRotationBy90.eRotate0;
            argSerializer.Import_RotationBy90(ref orientation, "Orientation");
            myComponent.SetOrientation(orientation);

            int currentPartId = 1;
            argSerializer.Import_ShortInt(ref currentPartId, "CurrentPartId");
            myComponent.SetCurrentPartID(currentPartId);

            bool showHiddenFields = false;
            argSerializer.Import_Boolean(ref showHiddenFields, "ShowHiddenFields");
            myComponent.SetShowHiddenFields(showHiddenFields);
            bool showHiddenPins = false;
            argSerializer.Import_Boolean(ref showHiddenPins, "ShowHiddenPins");
            myComponent.SetShowHiddenPins(showHiddenPins);
            string path = "*";
            argSerializer.Import_DynamicString(ref path, "LibraryPath");
            myComponent.SetLibraryPath(path);
            string lib_name = "*";
            argSerializer.Import_DynamicString(ref lib_name, "SourceLibraryName");
            myComponent.SetSourceLibraryName(lib_name);
            string table_name = string.Empty;
            argSerializer.Import_DynamicString(ref table_name, "DatabaseTableName");
            myComponent.SetDatabaseTableName(table_name);
            // TryParseOldDBLibraryName works on the SourceLibraryName just read. On success, the
            // library name and table name it returns replace the values set above; on failure, the
            // earlier setters stand. The out argument reassigns table_name either way, but
            // table_name is not read again afterwards.
            string sourceLibraryName = null;
            if (TryParseOldDBLibraryName(lib_name, out sourceLibraryName, out table_name))
            {
                myComponent.SetSourceLibraryName(sourceLibraryName);
                myComponent.SetDatabaseTableName(table_name);
            }

            string sheetPartFileName = "*";
            argSerializer.Import_DynamicString(ref sheetPartFileName, "SheetPartFileName");
            myComponent.SetSheetPartFileName(sheetPartFileName);
            string target_name = "*";
            argSerializer.Import_DynamicString(ref target_name, "TargetFileName");
            // A null or empty TargetFileName becomes "*" before it reaches the setter.
            target_name = string.IsNullOrEmpty(target_name) ? "*" : target_name;
            myComponent.SetTargetFileName(target_name);
            string unique_id = string.Empty;
            argSerializer.Import_String(ref unique_id, "UniqueID");
            myComponent.SetUniqueId(unique_id);

            uint areaColor = 0;
            argSerializer.Import_Color(ref areaColor, "AreaColor");
            myComponent.SetAreaColor(areaColor);
            uint lineColor = 0;
            argSerializer.Import_Color(ref lineColor, "Color");
            myComponent.SetColor(lineColor);
            uint pinColor = 0;
            argSerializer.Import_Color(ref pinColor, "PinColor");
            myComponent.SetPinColor(pinColor);

            bool overrideColors = false;
            argSerializer.Import_Boolean(ref overrideColors, "OverideColors");
            myComponent.SetOverideColors(overrideColors);
            bool displayFieldNames = false;
            argSerializer.Import_Boolean(ref displayFieldNames, "DisplayFieldNames");
            myComponent.SetDisplayFieldNames(displayFieldNames);

            // DesignatorLocked must be read before PartIDLocked, because its value is the default
            // argument passed to that read.
            bool designatorLocked = false;
            argSerializer.Import_Boolean(ref designatorLocked, "DesignatorLocked");
            myComponent.SetDesignatorLocked(designatorLocked);

            bool partIdLocked = false;
            // designatorLocked is passed as the third argument, matching the WithDefault export of
            // this field.
            argSerializer.Import_Boolean_WithDefault(ref partIdLocked, "PartIDLocked", designatorLocked);
            myComponent.SetPartIdLocked(partIdLocked);

            bool pinsMoveable = false;
            argSerializer.Import_Boolean(ref pinsMoveable, "PinsMoveable");
            myComponent.SetPinsMoveable(pinsMoveable);

            string aliasList = string.Empty;
            argSerializer.Import_DynamicString(ref aliasList, "AliasList");
            // The comma text goes to the list object returned by GetAliasList, not to a setter on
            // the component.
            myComponent.GetAliasList().SetCommaText(aliasList);

            // The file stores the inverted flag; negating it here gives SetUseLibraryName the
            // positive value, and the same applies to NotUseDBTableName below.
            bool notUseLibraryName = false;
            argSerializer.Import_Boolean(ref notUseLibraryName, "NotUseLibraryName");
            myComponent.SetUseLibraryName(!notUseLibraryName);

            bool notUseDbTableName = false;
            argSerializer.Import_Boolean(ref notUseDbTableName, "NotUseDBTableName");
            myComponent.SetUseDBTableName(!notUseDbTableName);

            string designItemID = string.Empty;
            argSerializer.Import_DynamicString(ref designItemID, "DesignItemId");
            myComponent.SetDesignItemId(designItemID);

            // All three kind bytes start at 0 and are read before the kind is chosen.
            // ExportComponent writes ComponentKindVersion2 only for swap-part and dipolar
            // components, and ComponentKindVersion3 only for swap-part components.
            byte comp_kind = 0;
            argSerializer.Import_Byte(ref comp_kind, "ComponentKind");

            byte comp_kind_ver2 = 0;
            argSerializer.Import_Byte(ref comp_kind_ver2, "ComponentKindVersion2");

            byte compKindVersion3 = 0;
            argSerializer.Import_Byte(ref compKindVersion3, "ComponentKindVersion3");

            // A swap-part marker in ComponentKindVersion3 is copied into Version2, so the next
            // test treats it like any other Version2 kind.
            if (compKindVersion3 == (byte)TComponentKind.ETK_SwapPartComponent)
            {
                comp_kind_ver2 = compKindVersion3;
            }

            // Version2 is used when it is at or above the DiPolar value; otherwise the plain
            // ComponentKind byte decides. Example: a dipolar component's Version2 equals DiPolar,
            // so it is taken instead of the Standard in ComponentKind.
            if (comp_kind_ver2 >= (byte)TComponentKind.ETK_DiPolarComponent)
            {
                myComponent.SetComponentKind((TComponentKind)comp_kind_ver2);
            }
            else
            {
                myComponent.SetComponentKind((TComponentKind)comp_kind);
            }

            string vaultGuid = string.Empty;
            argSerializer.Import_DynamicString(ref vaultGuid, "VaultGUID");
            myComponent.SetVaultGUID(vaultGuid);
            string itemGUID = string.Empty;
            argSerializer.Import_DynamicString(ref itemGUID, "ItemGUID");
            myComponent.SetItemGUID(itemGUID);
            string revisionGUID = string.Empty;
            argSerializer.Import_DynamicString(ref revisionGUID, "RevisionGUID");
            myComponent.SetRevisionGUID(revisionGUID);

            string symbolVaultGUID = string.Empty;
            argSerializer.Import_DynamicString(ref symbolVaultGUID, "SymbolVaultGUID");
            myComponent.SetSymbolVaultGUID(symbolVaultGUID);
            string symbolItemGUID = string.Empty;
            argSerializer.Import_DynamicString(ref symbolItemGUID, "SymbolItemGUID");
            myComponent.SetSymbolItemGUID(symbolItemGUID);
            string symbolRevisionGUID = string.Empty;
            argSerializer.Import_DynamicString(ref symbolRevisionGUID, "SymbolRevisionGUID");
            myComponent.SetSymbolRevisionGUID(symbolRevisionGUID);
            string genericComponentTemplateGUID = string.Empty;
            argSerializer.Import_DynamicString(ref genericComponentTemplateGUID, "GenericComponentTemplateGUID");
            myComponent.SetGenericComponentTemplateGuid(genericComponentTemplateGUID);

            bool hasOnlyCurrentPartInfo = false;
            argSerializer.Import_Boolean(ref hasOnlyCurrentPartInfo, "HasOnlyCurrentPartInfo");
            myComponent.SetHasOnlyCurrentPartInfo(hasOnlyCurrentPartInfo);

            int allPinsCount = 0;
            argSerializer.Import_ShortInt(ref allPinsCount, "AllPinCount");
            myComponent.SetAllPinCount(allPinsCount);

            // KeyComponentUniqueId is assigned through a property, unlike the setter methods used
            // elsewhere here.
            string keyComponentUniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref keyComponentUniqueId, "KeyComponentUniqueId");
            myComponent.KeyComponentUniqueId = keyComponentUniqueId;

            for (byte i = 0; i < displayModeCount; ++i)
            {
                string displayModeName = string.Empty;
                // The key is built the same way as in ExportComponent; for example, index 1 reads
                // CustomDisplayModeName1.
                argSerializer.Import_DynamicString(ref displayModeName, "CustomDisplayModeName" + i.ToString());
                myComponent.SetCustomDisplayModeName(i, displayModeName);
            }
        }

        /// <summary>
        /// Reads a library's sheet settings after rebuilding the style and font table.
        /// </summary>
        protected override void ImportLibrary(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ISchDataLibrary myLibrary = argObject as ISchDataLibrary;
            if (myLibrary == null)
                return;

            // The table must be read before anything else. Its translator is attached only when
            // the serializer is the concrete SchDataSerializer; with any other implementation, the
            // null-conditional call skips it.
            FontIdTranslator fontTranslator = ImportStyleAndFontTable(argSerializer);
            (argSerializer as SchDataSerializer)?.SetFontIdTranlator(fontTranslator);

            bool useMBCS = true;
            // UseMBCS falls back to true and, like IsBOC below, is applied to the serializer
            // rather than to the library.
            argSerializer.Import_Boolean_WithDefault(ref useMBCS, "UseMBCS", true);
            argSerializer.SetUseMBCS(useMBCS);

            bool isBOC = false;
            // IsBOC starts at false here, although ExportLibrary always writes true.
            argSerializer.Import_Boolean(ref isBOC, "IsBOC");
            argSerializer.SetIsBOC(isBOC);

            string description = string.Empty;
            argSerializer.Import_DynamicString(ref description, "Description");
            myLibrary.SetDescription(description);

            TSheetDocumentBorderStyle docBorderStyle = TSheetDocumentBorderStyle.et_None;
            argSerializer.Import_SheetDocumentBorderStyle(ref docBorderStyle, "DocumentBorderStyle");
            myLibrary.SetDocumentBorderStyle(docBorderStyle);

            byte sheetStyle = 0;
            argSerializer.Import_Byte(ref sheetStyle, "SheetStyle");
            // The byte read here is cast back to TSheetStyle, mirroring the byte cast in
            // ExportLibrary.
            myLibrary.SetSheetStyle((TSheetStyle)sheetStyle);

            TSheetOrientation workspaceOrientation = TSheetOrientation.eLandscape;
            argSerializer.Import_SheetOrientation(ref workspaceOrientation, "WorkspaceOrientation");
            myLibrary.SetWorkspaceOrientation(workspaceOrientation);

            bool borderOn = false;
            argSerializer.Import_Boolean(ref borderOn, "BorderOn");
            myLibrary.SetBorderOn(borderOn);
            bool titleOn = false;
            argSerializer.Import_Boolean(ref titleOn, "TitleBlockOn");
            myLibrary.SetTitleBlockOn(titleOn);
            int onSpaceSize = 0;
            argSerializer.Import_LongInt(ref onSpaceSize, "SheetNumberSpaceSize");


            uint lineColor = 0;
            argSerializer.Import_Color(ref lineColor, "Color");
            myLibrary.SetColor(lineColor);
            uint areaColor = 0;
            argSerializer.Import_Color(ref areaColor, "AreaColor");
            myLibrary.SetAreaColor(areaColor);
            // The snap grid and the visible grid both start as on with size 10 before their reads.
            bool snapOn = true;
            argSerializer.Import_Boolean(ref snapOn, "SnapGridOn");
            myLibrary.SetSnapGridOn(snapOn);
            int snapSize = 10;
            argSerializer.Import_Coord(ref snapSize, "SnapGridSize");
            myLibrary.SetSnapGridSize(snapSize);

            bool visibleGridOn = true;
            argSerializer.Import_Boolean(ref visibleGridOn, "VisibleGridOn");
            myLibrary.SetVisibleGridOn(visibleGridOn);
            int visibleGridSize = 10;
            argSerializer.Import_Coord(ref visibleGridSize, "VisibleGridSize");
            myLibrary.SetVisibleGridSize(visibleGridSize);

            int customX = 0;
            argSerializer.Import_Coord(ref customX, "CustomX");
            int customY = 0;
            argSerializer.Import_Coord(ref customY, "CustomY");
            bool useCustomSheet = true;
            argSerializer.Import_Boolean(ref useCustomSheet, "UseCustomSheet");
            myLibrary.SetUseCustomSheet(useCustomSheet);
            bool showHiddenPins = false;
            argSerializer.Import_Boolean(ref showHiddenPins, "ShowHiddenPins");
            myLibrary.SetShowHiddenPins(showHiddenPins);
            // The stored flag is inverted, so negating it here restores the value that
            // ExportLibrary inverted.
            bool useReferenceZones = false;
            argSerializer.Import_Boolean(ref useReferenceZones, "ReferenceZonesOn");
            myLibrary.SetReferenceZonesOn(!useReferenceZones);

            TUnit displayUnit = TUnit.eImperial;
            // eImperial is both the initial value and the default argument. The value read then
            // passes through MigrationMinorV2.MigrateTUnit before it reaches the library.
            argSerializer.Import_DisplayUnit(ref displayUnit, "Display_Unit", TUnit.eImperial);
            myLibrary.SetDisplayUnit(MigrationMinorV2.MigrateTUnit(displayUnit));

            bool alwaysShowCD = false;
            argSerializer.Import_Boolean(ref alwaysShowCD, "AlwaysShowCD");
            myLibrary.SetAlwaysShowCD(alwaysShowCD);

            // The four GUID strings start empty and are passed to their setters as read.
            string vaultGUID = string.Empty;
            argSerializer.Import_DynamicString(ref vaultGUID, "ReleaseVaultGUID");
            myLibrary.SetReleaseVaultGUID(vaultGUID);
            string folderGUID = string.Empty;
            argSerializer.Import_DynamicString(ref folderGUID, "FolderGUID");
            myLibrary.SetFolderGUID(folderGUID);
            string lcdGUID = string.Empty;
            argSerializer.Import_DynamicString(ref lcdGUID, "LifeCycleDefinitionGUID");
            myLibrary.SetLifeCycleDefinitionGUID(lcdGUID);
            string rnsGUID = string.Empty;
            argSerializer.Import_DynamicString(ref rnsGUID, "RevisionNamingSchemeGUID");
            myLibrary.SetRevisionNamingSchemeGUID(rnsGUID);
        }
        #endregion
    }
}
