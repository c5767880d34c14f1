/*
 * Reads an ASCII schematic sheet of format version 4 through the inherited Serializer and fills
 * the given sheet with its settings, parameters, library components and drawing objects. Run
 * drives the pass: font table, component library cache, organization parameters and sheet settings
 * first, then the objects up to EndSheet. After that come an optional "Version 2.0" section, which
 * adds part data and the second library block to the cached components, and an optional "Version
 * 3.0" object section. The Serializer calls follow the file layout in sequence, so reordering any
 * of them shifts every later field. State shared across methods is the sheet field, the stream
 * position and the font manager singleton's ID translator. When EventHandler is set, it can supply
 * created objects and post-process imported ones.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.ImportExport
{
    /// <summary>
    /// Importer for one sheet; a new instance is built per file because the sheet, file name and
    /// serializer are fixed in the constructor.
    /// </summary>
    public class SchDataImporterSheetV4Ascii : SchDataImporterExporterBase
    {
        /// <summary>
        /// Kept with its sheet type so sheet-only setters can be called; the same object is also
        /// passed to the base class.
        /// </summary>
        private readonly ISchDataSheet sheet;


        public SchDataImporterSheetV4Ascii(ISchDataSheet sheet, string fileName, ISchDataSerializer serializer, EventHandlers.IDataModelEventHandler eventHandler)
            : base(sheet, fileName, serializer, eventHandler)
        {
            this.sheet = sheet;
        }


        /// <summary>
        /// The header line is read and discarded. The Weight value becomes the progress total, and
        /// UpdateStatus later adds CountAllLevels values to it. The try/finally closes the status
        /// display even when a step throws, such as the ApplicationException for an unknown display
        /// mode.
        /// </summary>
        public override void Run()
        {
            base.Run();

            string instruction;
            Serializer.Import_FullLine(out instruction, "HEADER");
         
            int weight = 0;
            Serializer.Import_LongInt(ref weight, "Weight");
            InitializeStatus(GetStatusString(), weight);

            try
            {
                ISchDataObjectList cache;
                string version;
                // ImportComponentsV1 yields the library components in file order plus the sheet
                // version text. ImportComponentsV2 needs both: the version decides whether its
                // section is read, and the cache is matched by position to the second library
                // block.
                ImportComponentsV1(out cache, out version);
                ImportComponentsV2(cache, version);
                ImportComponentsV3();
                // The cache goes to the event handler only after all three sections are read, so
                // the components already carry their version 2 field data.
                UpdateComponentList(cache);

                sheet.ResetPartsGeneralField();
                UpdateObjectAfterImport(sheet);
                // The display unit is forced to inch after import regardless of file content.
                sheet.SetDisplayUnit(TUnit.eInch);
            }
            finally
            {
                FinalizeStatus();
            }
        }


        #region version checking

        protected override RT_SchDataModel.TFileFormatVersion GetVersion()
        {
            return TFileFormatVersion.FFV_V4;
        }

        #endregion

        #region import data

        /// <summary>
        /// A null component returns before anything is read, so the caller can pass every iterated
        /// object through an as-cast and only components consume stream data. Each of the 8 extra
        /// fields reads a description line that is discarded, then the parameter's own record. Name
        /// and general field are then overwritten: i = 1 gives "Part Field9" with general field
        /// 109, and i = 8 gives "Part Field16" with 116.
        /// </summary>
        private void ImportPartDataV15(ISchDataComponent component)
        {
            if (component == null)
                return;

            string instruction = string.Empty;
            Serializer.Import_String(ref instruction, "Part");

            uint color = 0;
            Serializer.Import_Color(ref color, "AreaColor");
            component.SetAreaColor(color);
            color = 0;
            Serializer.Import_Color(ref color, "Color");
            component.SetColor(color);
            color = 0;
            Serializer.Import_Color(ref color, "PinColor");
            component.SetPinColor(color);

            bool boolvalue = false;
            Serializer.Import_Boolean(ref boolvalue, "OverideColors");
            component.SetOverideColors(boolvalue);
            boolvalue = false;
            Serializer.Import_Boolean(ref boolvalue, "DisplayFieldNames");
            component.SetDisplayFieldNames(boolvalue);

            for (int i = 1; i <= 8; i++)
            {
                string description = string.Empty;
                Serializer.Import_String(ref description, "PartDescription");

                // The new parameter is filled from the stream by ImportFromFile before its type,
                // name and general field are replaced below.
                ISchDataParameter parameter = CreateObject(41) as ISchDataParameter;
                FileFormat.ImportFromFile(Serializer, parameter);
                parameter.SetParamType(TParameterType.eParameterType_String);
                parameter.SetName("Part Field" + (i + 8).ToString());
                parameter.SetGeneralField(100 + i + 8);
                component.AddEx((ISchDataObject)parameter);
            }
        }

        /// <summary>
        /// Same null pattern as ImportPartDataV15: only junctions read their single Locked flag,
        /// and each one adds its CountAllLevels to progress.
        /// </summary>
        private void ImportJunctionDataV15(ISchDataJunction junction)
        {
            if (junction == null)
                return;

            string instruction = string.Empty;
            Serializer.Import_String(ref instruction, "Junction");

            bool boolvalue = false;
            Serializer.Import_Boolean(ref boolvalue, "Locked");
            junction.SetLocked(boolvalue);

            UpdateStatus(junction.CountAllLevels());
        }

        /// <summary>
        /// The font table must come first, because the SystemFont value read further down is a
        /// file-local index that is translated through the table built there.
        /// </summary>
        private void ImportComponentsV1(out ISchDataObjectList cache, out string version)
        {
            ImportFontTable();

            cache = ImportComponentCacheV10();
            ImportNameAddressParameters();

            string instruction = string.Empty;
            Serializer.Import_String(ref instruction, "Future");

            bool boolvalue = false;
            // Of the Future block only the hot-spot grid settings are applied; its SheetStyle
            // value is replaced by the second SheetStyle read before any use.
            Serializer.Import_Boolean(ref boolvalue, "HotSpotGridOn");
            sheet.SetHotSpotGridOn(boolvalue);
            int hotSpotGridSize = 0;
            Serializer.Import_Coord(ref hotSpotGridSize, "HotSpotGridSize");
            sheet.SetHotSpotGridSize(hotSpotGridSize);
            byte sheetStyle = 0;
            Serializer.Import_Byte(ref sheetStyle, "SheetStyle");

            instruction = string.Empty;
            Serializer.Import_String(ref instruction, "EndFuture");

            int systemFont = 0;
            Serializer.Import_ShortInt(ref systemFont, "SystemFont");
            // Zero or negative values are stored unchanged. A positive value is the file's font
            // table index mapped to the manager's ID, e.g. 2 becomes the ID recorded for table
            // entry 2 in ImportFontTable.
            if (systemFont > 0)
                systemFont = FontManager.SchDataFontManager.Instance.GetFontIDInTranslator(systemFont);
            sheet.SetSystemFont(systemFont);

            string sheetVersion = string.Empty;
            Serializer.Import_String(ref sheetVersion, "Sheet");
            // This text is handed back to Run and later checked for "Version 2.0" to decide
            // whether the second section is parsed.
            version = sheetVersion;

            TSheetDocumentBorderStyle border = TSheetDocumentBorderStyle.eSheetDocumentBorderStyleAnsi;
            Serializer.Import_SheetDocumentBorderStyle(ref border, "DocumentBorderStyle");
            sheet.SetDocumentBorderStyle(border);
            sheetStyle = 0;
            Serializer.Import_Byte(ref sheetStyle, "SheetStyle");
            sheet.SetSheetStyle((TSheetStyle)sheetStyle);
            TSheetOrientation orientation = TSheetOrientation.eLandscape;
            Serializer.Import_SheetOrientation(ref orientation, "WorkspaceOrientation");
            sheet.SetWorkspaceOrientation(orientation);
            boolvalue = false;
            Serializer.Import_Boolean(ref boolvalue, "BorderOn");
            sheet.SetBorderOn(boolvalue);
            boolvalue = false;
            Serializer.Import_Boolean(ref boolvalue, "TitleBlockOn");
            sheet.SetTitleBlockOn(boolvalue);
            uint color = 0;
            Serializer.Import_Color(ref color, "Color");
            sheet.SetColor(color);
            color = 0;
            Serializer.Import_Color(ref color, "AreaColor");
            sheet.SetAreaColor(color);

            boolvalue = true;
            Serializer.Import_Boolean(ref boolvalue, "SnapGridOn");
            sheet.SetSnapGridOn(boolvalue);
            int gridSize = 10;
            Serializer.Import_Coord(ref gridSize, "SnapGridSize");
            sheet.SetSnapGridSize(gridSize);
            boolvalue = true;
            Serializer.Import_Boolean(ref boolvalue, "VisibleGridOn");
            sheet.SetVisibleGridOn(boolvalue);
            gridSize = 10;
            Serializer.Import_Coord(ref gridSize, "VisibleGridSize");
            sheet.SetVisibleGridSize(gridSize);

            int customX = 0;
            Serializer.Import_Coord(ref customX, "CustomX");
            sheet.SetCustomX(customX);
            int customY = 0;
            Serializer.Import_Coord(ref customY, "CustomY");
            sheet.SetCustomY(customY);
            boolvalue = true;
            Serializer.Import_Boolean(ref boolvalue, "UseCustomSheet");
            sheet.SetUseCustomSheet(boolvalue);

            if (sheetStyle != 0)
                sheet.SetSheetStyle((TSheetStyle)sheetStyle);

            // Every object up to a token containing "EndSheet" is added to the sheet, recursing
            // into group objects.
            ImportGroup("EndSheet", sheet);
        }

        /// <summary>
        /// The "Version 2.0 Sheet" line is always consumed, even when the sheet version says the
        /// section is absent. In that case the method returns without reading further.
        /// </summary>
        private void ImportComponentsV2(ISchDataObjectList cache, string version)
        {
            string instruction;
            Serializer.Import_FullLine(out instruction, "Version 2.0 Sheet"); // skip the line

            if (string.IsNullOrEmpty(version) || !version.Contains("Version 2.0"))
                return;

            // First-level spatial objects of the sheet; both loops below run over this iterator
            // and rely on the as-casts to pick components or junctions.
            SchDataIterator iterator = new SchDataIterator(sheet);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(SchDataConsts.SpatialObjectSet);
            // All part data is read before the second library block, so the order of this loop
            // must match the order of components in the file.
            foreach (ISchDataObject obj in iterator)
            {
                ISchDataComponent component = obj as ISchDataComponent;
                ImportPartDataV15(component);
            }

            // The second library block follows the part data and precedes the zone and template
            // settings; the block order here mirrors the file.
            ImportComponentCacheV15(cache);

            bool boolvalue = false;
            Serializer.Import_Boolean(ref boolvalue, "ReferenceZonesOn");
            sheet.SetReferenceZonesOn(boolvalue);

            int customZones = 6;
            Serializer.Import_ShortInt(ref customZones, "CustomXZones");
            sheet.SetCustomXZones(customZones);
            customZones = 4;
            Serializer.Import_ShortInt(ref customZones, "CustomYZones");
            sheet.SetCustomYZones(customZones);
            int customMarginWidth = 20;
            Serializer.Import_Coord(ref customMarginWidth, "CustomMarginWidth");
            sheet.SetCustomMarginWidth(customMarginWidth);
            boolvalue = false;
            Serializer.Import_Boolean(ref boolvalue, "ShowTemplateGraphics");
            sheet.SetShowTemplateGraphics(boolvalue);
            string stringvalue = string.Empty;
            Serializer.Import_StringWithSpaces(ref stringvalue, "TemplateFileName");
            sheet.SetTemplateFileName(stringvalue);

            instruction = string.Empty;
            Serializer.Import_String(ref instruction, "BlankLine"); // skipped

            // Second pass, after the template settings and blank line, reading the Locked flag for
            // each junction.
            foreach (ISchDataObject obj in iterator)
            {
                ISchDataJunction junction = obj as ISchDataJunction;
                ImportJunctionDataV15(junction);
            }
        }

        /// <summary>
        /// If the first token read does not contain "EndSheet", one more token is read, which
        /// allows a single extra token before the marker. The trailing object group is imported
        /// only when the following token contains "Version 3.0" and the end-marker token was
        /// non-empty.
        /// </summary>
        private void ImportComponentsV3()
        {
            string instruction = string.Empty;
            Serializer.Import_String(ref instruction, "EndSheet");
            if (string.IsNullOrEmpty(instruction) || !instruction.Contains("EndSheet"))
                Serializer.Import_String(ref instruction, "EndSheet");

            string version = string.Empty;
            Serializer.Import_String(ref version, "Version 3.0 Sheet");
            if (!string.IsNullOrEmpty(instruction) && version.Contains("Version 3.0"))
                ImportGroup("EndSheet", sheet);
        }

        /// <summary>
        /// The translator is reset first so mappings from an earlier import do not carry over.
        /// Table indices start at 1, so TableSize 3 maps entries 1, 2 and 3 to manager IDs; a size
        /// of zero or less records nothing.
        /// </summary>
        private void ImportFontTable()
        {
            FontManager.SchDataFontManager fontManager = FontManager.SchDataFontManager.Instance;
            fontManager.ResetFontIdTranslator();

            string instruction = string.Empty;
            Serializer.Import_String(ref instruction, "FontTable");

            int fonts = 0;
            Serializer.Import_ShortInt(ref fonts, "TableSize");
            for (int i = 1; i <= fonts; i++)
            {
                int size = 0;
                Serializer.Import_ShortInt(ref size, "Size");
                int rotation = 0;
                Serializer.Import_ShortInt(ref rotation, "Rotation");
                bool boolvalue = false;
                Serializer.Import_Boolean(ref boolvalue, "Underline");
                bool italic = false;
                Serializer.Import_Boolean(ref italic, "Italic");
                bool bold = false;
                Serializer.Import_Boolean(ref bold, "Bold");
                bool strikeout = false;
                Serializer.Import_Boolean(ref strikeout, "StrikeOut");
                string fontname = null;
                // The font name takes the rest of the line so names with spaces survive; null
                // becomes empty before trimming.
                Serializer.Import_FullLine(out fontname, "FontName");
                fontname = (fontname ?? string.Empty).Trim();

                // Each entry's attributes are resolved to the manager's font ID, and the
                // translator remembers which ID the file index stands for.
                int newFontId = fontManager.GetFontID(size, rotation, boolvalue, italic, bold, strikeout, fontname);
                fontManager.SetFontIDInTranslator(i, newFontId);
            }

            instruction = string.Empty;
            Serializer.Import_String(ref instruction, "EndFont");
        }

        /// <summary>
        /// Builds the list of library components in file order; a count of zero or less yields an
        /// empty list while still reading both markers.
        /// </summary>
        private ISchDataObjectList ImportComponentCacheV10()
        {
            SchDataObjectList cache = new SchDataObjectList();

            string instruction = string.Empty;
            Serializer.Import_String(ref instruction, "Library");

            int compCount = 0;
            Serializer.Import_ShortInt(ref compCount, "ComponentCount");
            for (int i = 0; i < compCount; i++)
            {
                ISchDataComponent component = ImportComponentV10();
                cache.Add(component);
            }

            instruction = string.Empty;
            Serializer.Import_String(ref instruction, "EndLibrary");

            return cache;
        }

        /// <summary>
        /// The second library block is parsed only when its header line contains "Version 2.0".
        /// Entry i is applied to the cached component at position i, so both blocks must list
        /// components in the same order. EndLibrary is read in either case.
        /// </summary>
        private void ImportComponentCacheV15(ISchDataObjectList cache)
        {
            string instruction = null;
            Serializer.Import_FullLine(out instruction, "Library Version 2.0");

            if (!string.IsNullOrEmpty(instruction) && instruction.Contains("Version 2.0"))
            {
                int compCount = 0;
                Serializer.Import_ShortInt(ref compCount, "ComponentCount");
                for (int i = 0; i < compCount; i++)
                {
                    ISchDataComponent component = cache.Get(i) as ISchDataComponent;
                    if (component != null)
                    {
                        ImportComponentV15(component);
                        UpdateStatus(component.CountAllLevels());
                    }
                }
            }

            instruction = string.Empty;
            Serializer.Import_String(ref instruction, "EndLibrary");
        }

        /// <summary>
        /// The file stores one part count fewer than the component keeps internally. A file value
        /// of 2 sets 3 on the component, while the loop below still reads 2 part sections with part
        /// ids 1 and 2.
        /// </summary>
        private ISchDataComponent ImportComponentV10()
        {
            ISchDataComponent component = CreateObject(42) as ISchDataComponent;

            string instruction = string.Empty;
            Serializer.Import_String(ref instruction, "Component");

            int partCount = 0;
            Serializer.Import_ShortInt(ref partCount, "PartCount");
            int compPartCount = partCount + 1; // internally, compPartCount is bigger by one than the one from file
            component.SetPartCount(compPartCount);

            int partTypeCount = 0;
            Serializer.Import_ShortInt(ref partTypeCount, "PartTypeCount");

            string filePath = string.Empty;
            Serializer.Import_StringWithSpaces(ref filePath, "LibraryPath");
            filePath = (filePath ?? string.Empty).Trim();

            component.SetLibraryPath(filePath);
            string stringvalue = string.Empty;
            Serializer.Import_StringWithSpaces(ref stringvalue, "Description");
            stringvalue = (stringvalue ?? string.Empty).Trim();
            component.SetComponentDescription(stringvalue);

            // Footprint links come before the text fields because the file places them there; a
            // VHDL_USE field then uses the LibReference known at that point.
            ImportImplementationListV10(component);

            string simulationType;
            string simulationModel;
            string simulationFile;
            string simulationPins;
            string simulationNetlist;
            string simulationDefaults;
            // The simulation values collected here are held until all part primitives are read and
            // the component is post-processed, then passed to the simulation event.
            ImportParameterListV10(component, out simulationType, out simulationModel, out simulationFile, out simulationPins, out simulationNetlist, out simulationDefaults);

            string designatorText = string.Empty;
            Serializer.Import_StringWithSpaces(ref designatorText, "Designator");
            designatorText = (designatorText ?? string.Empty).Trim();
            component.GetDesignator().SetText(designatorText);
            stringvalue = string.Empty;
            Serializer.Import_StringWithSpaces(ref stringvalue, "SheetPartFileName");
            stringvalue = (stringvalue ?? string.Empty).Trim();
            component.SetSheetPartFileName(stringvalue);

            for (int i = 0; i < partTypeCount; i++)
            {
                string aliasName = string.Empty;
                Serializer.Import_StringWithSpaces(ref aliasName, "PartTypes");
                aliasName = (aliasName ?? string.Empty).Trim();

                // While the library reference is still "*", the next part type name becomes the
                // reference; once it is set, later names go to the alias list. With names A and B
                // and reference "*", A becomes the reference and B an alias.
                if (string.Equals(component.GetLibReference(), "*", StringComparison.OrdinalIgnoreCase))
                    component.SetLibReference(aliasName);
                else
                    component.GetAliasList().Add(aliasName);
            }

            for (int i = 0; i < partCount; i++)
            {
                string instructionPart = string.Empty;
                Serializer.Import_String(ref instructionPart, "Part");

                // Both size values are read only to advance past them.
                int junk = 0;
                Serializer.Import_ShortInt(ref junk, "DratatiaXSize");
                junk = 0;
                Serializer.Import_ShortInt(ref junk, "DratatiaYSize");

                // Each part holds three primitive sections in fixed order, normal, alternate and
                // IEEE, mapped to display modes 0, 1 and 2.
                const int firstPartMode = 0;
                const int secondPartMode = 1;
                const int ieeePartMode = 2;
                ImportComponentPrimitivesForPartIdAndMode(component, i + 1, firstPartMode);
                ImportComponentPrimitivesForPartIdAndMode(component, i + 1, secondPartMode);
                ImportComponentPrimitivesForPartIdAndMode(component, i + 1, ieeePartMode);
            }

            UpdateObjectAfterImport(component);

            AddComponentSimulationImplementation(component, simulationType, simulationModel, simulationFile, simulationPins, simulationNetlist, simulationDefaults);

            instruction = string.Empty;
            Serializer.Import_String(ref instruction, "EndComponent");

            return component;
        }

        /// <summary>
        /// Exactly four footprint slots are read each time; empty names are skipped. A non-empty
        /// name adds a PCBLIB implementation with one datafile link whose location is left empty.
        /// </summary>
        private void ImportImplementationListV10(ISchDataComponent component)
        {
            const int numberOfAvailableImplementations = 4;
            for (int i = 0; i < numberOfAvailableImplementations; i++)
            {
                string modelName = string.Empty;
                Serializer.Import_String(ref modelName, "Footprint");

                if (!string.IsNullOrEmpty(modelName))
                {
                    ISch_ModelDatafileLink link = AddImplementation(modelName, "PCBLIB", modelName, component).GetDatafileLinkList().AddNew();

                    link.SetState_EntityName(modelName);
                    link.SetState_Location(string.Empty);
                    link.SetState_FileKind("PCBLib");
                }
            }
        }

        /// <summary>
        /// Eight text fields are read; empty ones and "*" are ignored. The key check uses an
        /// upper-case copy, but the value is cut from the original text, so "Model=Q2" yields "Q2"
        /// with its case kept. VHDL_USE is tested first and anywhere in the text, so it wins over
        /// any prefix. Anything else becomes a hidden, aligned "Text Field" parameter numbered i +
        /// 1, e.g. the third field becomes "Text Field3".
        /// </summary>
        private void ImportParameterListV10(ISchDataComponent component, out string simulationType, out string simulationModel, out string simulationFile, out string simulationPins, out string simulationNetlist, out string simulationDefaults)
        {
            simulationType = string.Empty;
            simulationModel = string.Empty;
            simulationFile = string.Empty;
            simulationPins = string.Empty;
            simulationNetlist = string.Empty;
            simulationDefaults = string.Empty;

            const int numberOfTextFileds = 8;
            for (int i = 0; i < numberOfTextFileds; i++)
            {
                string fieldText = string.Empty;
                Serializer.Import_StringWithSpaces(ref fieldText, "TextField");
                fieldText = string.IsNullOrEmpty(fieldText) ? string.Empty : fieldText.Trim();

                if (!string.IsNullOrEmpty(fieldText) && fieldText != "*")
                {
                    string trimmedUpperCaseText = fieldText.ToUpperInvariant();

                    if (trimmedUpperCaseText.Contains("VHDL_USE"))
                    {
                        string libReference = component.GetLibReference();
                        AddImplementation(libReference, "VHDL", libReference, component);
                    }
                    else if (trimmedUpperCaseText.StartsWith("TYPE="))
                        simulationType = fieldText.Substring(5, fieldText.Length - 5);
                    else if (trimmedUpperCaseText.StartsWith("MODEL="))
                        simulationModel = fieldText.Substring(6, fieldText.Length - 6);
                    else if (trimmedUpperCaseText.StartsWith("FILE="))
                        simulationFile = fieldText.Substring(5, fieldText.Length - 5);
                    else if (trimmedUpperCaseText.StartsWith("PINS="))
                        simulationPins = fieldText.Substring(5, fieldText.Length - 5);
                    else if (trimmedUpperCaseText.StartsWith("NETLIST="))
                        simulationNetlist = fieldText.Substring(8, fieldText.Length - 8);
                    else if (trimmedUpperCaseText.StartsWith("DEFAULTS="))
                        simulationDefaults = fieldText.Substring(9, fieldText.Length - 9);
                    else
                        AddParameter(TParameterType.eParameterType_String, "Text Field" + (i + 1).ToString(), fieldText, component, true);
                }
            }
        }

        /// <summary>
        /// The current implementation list is rebuilt after every addition so it includes the new
        /// entry before the next one is added. The returned object lets the caller attach datafile
        /// links.
        /// </summary>
        private ISchDataImplementation AddImplementation(string modelName, string modelType, string description, ISchDataComponent component)
        {
            ISchDataImplementation implementation = CreateObject(45) as ISchDataImplementation;

            implementation.SetModelName(modelName);
            implementation.SetModelType(modelType);
            implementation.SetDescription(description);

            component.AddEx(implementation);
            component.RebuildCurrentImplementationList();

            return implementation;
        }

        /// <summary>
        /// Sixteen field names are read, one per line. Each is first offered to
        /// AddSimulationParameter; if it does not take the name, a hidden parameter with that
        /// trimmed name and text "*" is added. Its general field is 101 to 116 by position, so the
        /// fifth name gets 105. The netlist translation is finished only after all sixteen fields
        /// are seen.
        /// </summary>
        private void ImportComponentV15(ISchDataComponent component)
        {
            string instruction = string.Empty;
            Serializer.Import_String(ref instruction, "Component");
            string libReference = string.Empty;
            Serializer.Import_String(ref libReference, "LibRef");

            ISchDataImplementation simulationImplementation = SchDataImporterExporterUtils.FindSimulationImplementation(component);

            const int maxFieldNames = 16;
            for (int i = 0; i < maxFieldNames; i++)
            {
                string partFieldName = null;
                Serializer.Import_FullLine(out partFieldName, "PartFieldName" + (i + 1).ToString());
                partFieldName = partFieldName ?? string.Empty;

                if (!SchDataImporterExporterUtils.AddSimulationParameter(component, simulationImplementation, i + 1, partFieldName, AddParameterFactory))
                {
                    ISchDataParameter parameter = AddParameter(TParameterType.eParameterType_String, partFieldName.Trim(), "*", component, true);
                    parameter.SetGeneralField(100 + (i + 1));
                }
            }
            SchDataImporterExporterUtils.FinishTranslationOfNetlistParameter(simulationImplementation);

            instruction = string.Empty;
            Serializer.Import_String(ref instruction, "EndComponent");
        }

        private void ImportComponentPrimitivesForPartIdAndMode(ISchDataComponent component, int partId, byte mode)
        {
            // Display modes are added until the requested mode exists: with one mode and mode 2
            // requested, two are added.
            while (mode > component.GetDisplayModeCount() - 1)
                component.AddDisplayMode();

            string endInstruction = GetEndInstructionByMode(mode);

            string objectId = string.Empty;
            // Tokens are read until one contains the end marker for this mode. When creation
            // yields null, only the token was consumed. Every created object is tagged with its
            // part id and display mode before being added.
            while (true)
            {
                Serializer.Import_String(ref objectId, "ObjectId");
                objectId = objectId ?? string.Empty;
                if (objectId.Contains(endInstruction))
                    break;

                ISchDataGraphicalObject obj = CreateObjectForImport(objectId);
                if (obj != null)
                {
                    FileFormat.ImportFromFile(Serializer, obj);
                    obj.SetOwnerPartId(partId);
                    obj.SetOwnerPartDisplayMode(mode);
                    component.AddEx(obj);
                }
            }
        }

        /// <summary>
        /// Only modes 0 to 2 are valid; callers pass exactly these three.
        /// </summary>
        private string GetEndInstructionByMode(byte mode)
        {
            switch (mode)
            {
                case 0: return "EndNormalPart";
                case 1: return "EndDeMorganPart";
                case 2: return "EndIEEEPart";
                default: throw new ApplicationException("Undefined component display mode");
            }
        }

        /// <summary>
        /// The leading line is skipped, then eight text values and two numbers are read in this
        /// fixed order, and the section ends with the End marker.
        /// </summary>
        private void ImportNameAddressParameters()
        {
            string instruction;
            Serializer.Import_FullLine(out instruction, "Organization"); // skip this

            ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Organization, "OrganizationName");
            ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address1, "Address1");
            ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address2, "Address2");
            ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address3, "Address3");
            ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address4, "Address4");
            ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Title, "Title");
            ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_DocNum, "DocNum");
            ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Revision, "Revision");
            ImportIntSystemParameter(TSystemParameterKind.eSystemParameter_SheetNum, "SheetNum");
            ImportIntSystemParameter(TSystemParameterKind.eSystemParameter_SheetCount, "SheetCount");

            instruction = string.Empty;
            Serializer.Import_DynamicString(ref instruction, "End");
        }

        private void ImportStringSystemParameter(TSystemParameterKind kind, string name)
        {
            string stringvalue;
            Serializer.Import_FullLine(out stringvalue, name);
            CreateOrSetSystemParameter(kind, stringvalue);
        }

        private void ImportIntSystemParameter(TSystemParameterKind kind, string name)
        {
            int intvalue = 0;
            Serializer.Import_ShortInt(ref intvalue, name);
            CreateOrSetSystemParameter(kind, intvalue.ToString());
        }

        /// <summary>
        /// The parameter name comes from the system-parameter name table. An existing parameter of
        /// that name is updated, and only a missing one is created and added, so a name is not
        /// added twice.
        /// </summary>
        private void CreateOrSetSystemParameter(TSystemParameterKind kind, string value)
        {
            string name = RT_Workspace.Consts.cSystemParameterNames[kind];

            ISchDataParameter parameter = sheet.GetParameterByName(name);
            if (parameter != null)
            {
                parameter.SetText(value);
                return;
            }

            parameter = CreateObject(41) as ISchDataParameter;
            parameter.SetName(name);
            parameter.SetText(value);

            sheet.AddEx(parameter);
        }

        private ISchDataGraphicalObject CreateObjectForImport(string objectId)
        {
            int binaryCode = GetBinaryCodeByObjectId(objectId);
            return CreateObject(binaryCode) as ISchDataGraphicalObject;
        }

        /// <summary>
        /// Matching is exact and case-sensitive; any name not listed returns 0.
        /// </summary>
        private int GetBinaryCodeByObjectId(string objectId)
        {
            switch (objectId)
            {
                case "TaskHolder": return 40;
                case "Template": return 39;
                case "Rectangle": return 14;
                case "Line": return 13;
                case "BusEntry": return 37;
                case "Arc": return 12;
                case "EllipticalArc": return 11;
                case "RoundRectangle": return 10;
                case "Image": return 30;
                case "Pie": return 9;
                case "TextFrame": return 28;
                case "Ellipse": return 8;
                case "Junction": return 29;
                case "Polygon": return 7;
                case "Polyline": return 6;
                case "Wire": return 27;
                case "Bus": return 26;
                case "Bezier": return 5;
                case "Label": return 4;
                case "NetLabel": return 25;
                case "Symbol": return 3;
                case "NoERC": return 22;
                case "ErrorMarker": return 23;
                case "Pin": return 2;
                case "LayoutDirective": return 24;
                case "SimStimulus": return 21;
                case "SimVector": return 20;
                case "SimProbe": return 19;
                case "Port": return 18;
                case "PowerObject": return 17;
                case "SheetNet": return 16;
                case "SheetSymbol": return 15;
                case "Part": return 1;
                default: return 0;
            }
        }

        /// <summary>
        /// Unlike the code table, this check ignores case; objects it accepts read nested children
        /// after their own data.
        /// </summary>
        private bool IsGroupObject(string objectId)
        {
            return string.Equals(objectId, "Template", StringComparison.OrdinalIgnoreCase)
                || string.Equals(objectId, "Sheet", StringComparison.OrdinalIgnoreCase)
                || string.Equals(objectId, "SheetSymbol", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A group object reads its own record, is added, and then collects children until "End"
        /// plus its id, e.g. "EndTemplate" or "EndSheetSymbol". The break test uses Contains, so
        /// any token holding the marker text ends the loop.
        /// </summary>
        private void ImportGroup(string endInstruction, ISchDataContainer container)
        {
            string objectId = string.Empty;
            while (true)
            {
                Serializer.Import_String(ref objectId, "ObjectId");
                objectId = objectId ?? string.Empty;
                if (objectId.Contains(endInstruction))
                    break;

                ISchDataGraphicalObject obj = CreateObjectForImport(objectId);
                if (obj != null)
                {
                    FileFormat.ImportFromFile(Serializer, obj);
                    container.AddEx(obj);

                    if (IsGroupObject(objectId))
                        ImportGroup("End" + objectId, obj);
                }
            }
        }

        /// <summary>
        /// When an event handler is present it gets the first chance to create the object. If it
        /// reports handling, its object is returned; otherwise the file-format factory builds one
        /// for the sheet's unit system.
        /// </summary>
        private ISchDataObject CreateObject(int binCode)
        {
            if (EventHandler != null)
            {
                Events.SchDataDataObjectCreatingEvent evt = new Events.SchDataDataObjectCreatingEvent(binCode, SchDataUtils.GetUnitSystem(sheet), null);
                if (EventHandler.HandleEvent(6, evt))
                    return evt.GetDataObject();
            }

            return FileFormats.FileFormatUtils.CreateObjectByBinaryCode(binCode, SchDataUtils.GetUnitSystem(sheet));
        }

        /// <summary>
        /// Without an event handler nothing happens, so post-import adjustments depend entirely on
        /// the handler.
        /// </summary>
        private void UpdateObjectAfterImport(ISchDataObject obj)
        {
            if (EventHandler != null)
            {
                Events.SchDataDataObjectImportExportEvent evt = new Events.SchDataDataObjectImportExportEvent(obj, SchDataUtils.GetUnitSystem(sheet), sheet.GetMinorVersion());
                EventHandler.HandleEvent(8, evt);
            }
        }

        private void UpdateComponentList(ISchDataObjectList componentList)
        {
            if (EventHandler != null)
            {
                Events.SchDataUpdateComponentListEvent evt = new Events.SchDataUpdateComponentListEvent(componentList, sheet);
                EventHandler.HandleEvent(15, evt);
            }
        }

        /// <summary>
        /// Parameters made here are always hidden; alignment to the owner is requested from the
        /// event handler only when alignRequired is set.
        /// </summary>
        private ISchDataParameter AddParameter(TParameterType type, string name, string value, ISchDataContainer container, bool alignRequired)
        {
            ISchDataParameter parameter = CreateObject(41) as ISchDataParameter;
            parameter.SetParamType(type);
            parameter.SetName(name);
            parameter.SetText(value);
            parameter.SetIsHidden(true);

            container.AddEx(parameter);
            if (alignRequired)
                AlignObject(parameter, container);

            return parameter;
        }

        private void AlignObject(ISchDataObject obj, ISchDataObject objOwner)
        {
            if (EventHandler != null)
            {
                Events.SchDataDataObjectAlignEvent evt = new Events.SchDataDataObjectAlignEvent(obj, objOwner);
                EventHandler.HandleEvent(13, evt);
            }
        }

        /// <summary>
        /// The simulation values are passed on unchanged, including empty ones; without an event
        /// handler they are dropped.
        /// </summary>
        private void AddComponentSimulationImplementation(ISchDataComponent component, string simulationType, string simulationModel, string simulationFile, string simulationPins, string simulationNetlist, string simulationDefaults)
        {
            if (EventHandler != null)
            {
                Events.SchDataAddComponentSimImplementationEvent evt = new Events.SchDataAddComponentSimImplementationEvent(component, simulationType, simulationModel, simulationFile, simulationPins, simulationNetlist, simulationDefaults);
                EventHandler.HandleEvent(12, evt);
            }
        }

        /// <summary>
        /// Passed as the factory argument to AddSimulationParameter so that parameters it creates
        /// go through the same creation and alignment path.
        /// </summary>
        private ISchDataParameter AddParameterFactory(TParameterType type, string name, string value, ISchDataContainer container, bool alignRequired)
        {
            return AddParameter(type, name, value, container, alignRequired);
        }

        /// <summary>
        /// Only the file name part is shown: "designs\board.sch" gives "Loading board.sch (Version
        /// 4.0)".
        /// </summary>
        private string GetStatusString()
        {
            return "Loading " + Path.GetFileName(FileName) + " (Version 4.0)";
        }

        #endregion
    }
}
