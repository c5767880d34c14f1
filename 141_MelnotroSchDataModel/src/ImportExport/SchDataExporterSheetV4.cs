/*
 * Writes a schematic sheet as a series of sections, using the serializer and helpers inherited
 * from the library exporter. Run sets the data format and starts the progress status. It builds
 * one first-level iterator over spatial objects plus images, clones every component into an export
 * cache and works out the auto-junction list. It then writes four sections in fixed order: fonts,
 * cache, sheet settings and objects; part colors, field parameters and junction lock flags;
 * images; component unique IDs. CopyComponentsIntoExportCache stores each component's cache index
 * in its general field, and the finally block in Run clears it again.
 */
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utilities;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using rt_basic;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.ImportExport
{
    public class SchDataExporterSheetV4 : SchDataExporterLibraryV4
    {
        /// <summary>
        /// Null when the document given to the base is not an ISchDataSheet; the members below use
        /// it without a null check, so this exporter needs a sheet.
        /// </summary>
        private ISchDataSheet Sheet
        {
            get
            {
                return Document as ISchDataSheet;
            }
        }

        public SchDataExporterSheetV4(ISchDataSheet sheet, string fileName, ISchDataSerializer serializer, IDataModelEventHandler eventHandler)
            : base(sheet, fileName, serializer, eventHandler)
        {
        }

        public override void Run()
        {
            // The format comes from the serializer type and this exporter's version, and is set
            // before anything is written.
            Document.SetDataFormat(FileFormatUtils.GetDataFormatByParameters(Serializer.GetSerializerType(), GetVersion()));

            // Progress starts from the sheet's object count across all levels; each exported
            // object later reports its own CountAllLevels through UpdateStatus.
            int statusTotalWeight = Sheet.CountAllLevels();
            InitializeStatus(GetStatusString(), statusTotalWeight);

            try
            {
                SchDataIterator iterator = new SchDataIterator(Sheet);
                iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
                // Copies the shared spatial object ID list and appends eImage, so the iterator
                // also yields images, which only the third section writes.
                TObjectId[] objectIdArray = Rt_Schematic.Consts.SpatialObjectsArray.Clone() as TObjectId[];
                System.Array.Resize(ref objectIdArray, objectIdArray.Length + 1);
                objectIdArray[objectIdArray.Length - 1] = TObjectId.eImage;
                TObjectSet objectIdFilter = new TObjectSet(objectIdArray);
                // The same iterator serves every section; each foreach restarts it over the
                // sheet's first-level objects that pass this filter.
                iterator.AddObjectIdFilter(objectIdFilter);

                List<ISchDataComponent> cache = new List<ISchDataComponent>();
                // Runs before any section is written: it fills the cache and sets the general
                // field of each sheet component, which the finally block later resets.
                CopyComponentsIntoExportCache(cache);
                // The Weight written below is the sheet count plus the clones' summed weight,
                // while the status was started with the sheet count alone. Example: 40 sheet
                // objects and two clones counting 10 and 15 give 65.
                statusTotalWeight += GetExportCacheWeight(cache);

                Serializer.Export_String("Cylelor for Windows - Schematic Capture Binary File Version 1.2 - 2.0", "HEADER");
                Serializer.Export_LongInt(statusTotalWeight, "Weight");

                // Computed once and shared by the first two sections, so the junction records of
                // section one and the lock flags of section two come from the same list.
                ISchDataVertices autoJunctionList = GetAutoJunctionList();
                
                // The sections are written back to back; sections two to four each open with their
                // own record byte, 203, 205 and 206.
                ExportComponentsV1(cache, iterator, autoJunctionList);
                ExportComponentsV2(cache, iterator, autoJunctionList);
                ExportComponentsV3(iterator);
                ExportComponentsV4(iterator);
            }
            finally
            {
                // Clears the cache indexes stored in the components' general fields by
                // CopyComponentsIntoExportCache, also when an export step throws.
                Sheet.ResetPartsGeneralField();
                FinalizeStatus();
            }
        }

        /// <summary>
        /// First section: font table, component cache, title-block parameters, sheet settings, then
        /// every first-level object except images and parameters, the auto junctions and a closing
        /// 0xFF.
        /// </summary>
        private void ExportComponentsV1(List<ISchDataComponent> cache, SchDataIterator iterator, ISchDataVertices autoJunctionList)
        {
            // Font flags are reset and the sheet's fonts marked before the font table is written,
            // and the table comes ahead of every FontID written later in this section.
            SchDataFontManager.Instance.ResetSaveFlags();
            Sheet.MarkFontEntryInFontTable();
            SchDataFontManager.Instance.SetupTranslatorTableForExportToFile();
            ExportFontTable();
            ExportComponentCache(cache);

            ExportNameAddressParameters();

            Serializer.Export_Boolean(Sheet.GetHotSpotGridOn(), "HotSpotGridOn");
            Serializer.Export_Boolean(Sheet.GetHotSpotGridOn(), "HotSpotGridOn");
            Serializer.Export_Coord(Sheet.GetHotSpotGridSize(), "HotSpotGridSize");
            Serializer.Export_Byte((byte)Sheet.GetSheetStyle(), "SheetStyle");
            // Reserved fields are written as zero so the fields after them keep their positions.
            Serializer.Export_Byte(0, "Reserved1");
            Serializer.Export_FontID(Sheet.GetSystemFont(), "SystemFont");
            Serializer.Export_LongInt(0, "Reserved2");
            Serializer.Export_LongInt(0, "Reserved3");
            Serializer.Export_SheetDocumentBorderStyle(Sheet.GetDocumentBorderStyle(), "DocumentBorderStyle");
            // SheetStyle appears a second time here, mapped by GetSheetStyleForExport onto the
            // lettered sizes; the earlier SheetStyle field carries the unmapped value.
            Serializer.Export_Byte((byte)GetSheetStyleForExport(), "SheetStyle");
            Serializer.Export_SheetOrientation(Sheet.GetWorkspaceOrientation(), "WorkspaceOrientation");
            Serializer.Export_Boolean(Sheet.GetBorderOn(), "BorderOn");
            Serializer.Export_Boolean(Sheet.GetTitleBlockOn(), "TitleBlockOn");
            Serializer.Export_Color(Sheet.GetColor(), "Color");
            Serializer.Export_Color(Sheet.GetAreaColor(), "AreaColor");
            Serializer.Export_Boolean(Sheet.GetSnapGridOn(), "SnapGridOn");
            Serializer.Export_Coord(Sheet.GetSnapGridSize(), "SnapGridSize");
            Serializer.Export_Boolean(Sheet.GetVisibleGridOn(), "VisibleGridOn");
            Serializer.Export_Coord(Sheet.GetVisibleGridSize(), "VisibleGridSize");
            Serializer.Export_Coord(Sheet.GetCustomX(), "CustomX");
            Serializer.Export_Coord(Sheet.GetCustomY(), "CustomY");
            Serializer.Export_Boolean(Sheet.GetUseCustomSheet(), "UseCustomSheet");

            // ExportDataV1 skips images and parameters; images are written in section three.
            foreach (ISchDataObject obj in iterator)
            {
                ExportDataV1(obj);
            }
            // Auto junctions follow the sheet's own objects as ordinary junction records.
            ExportConnectionJunctionsV1(autoJunctionList);
            Serializer.Export_Byte(0xFF, "EndInstruction");
        }

        /// <summary>
        /// Second section: for each component its colors and exactly eight parameter records, the
        /// cache again in V15 form, reference-zone and template settings, 0xFF, then one Locked
        /// flag per sheet junction and one per auto junction.
        /// </summary>
        private void ExportComponentsV2(List<ISchDataComponent> cache, SchDataIterator iterator, ISchDataVertices autoJunctionList)
        {
            Serializer.Export_Byte(203, "RECORD");

            foreach (ISchDataObject obj in iterator)
            {
                // The cast yields null for objects that are not components, and ExportPartDataV15
                // returns at once for those.
                ExportPartDataV15(obj as ISchDataComponent);
            }
            ExportComponentCacheV15(cache);

            Serializer.Export_Boolean(Sheet.GetReferenceZonesOn(), "ReferenceZonesOn");
            Serializer.Export_ShortInt(Sheet.GetCustomXZones(), "CustomXZones");
            Serializer.Export_ShortInt(Sheet.GetCustomYZones(), "CustomYZones");
            Serializer.Export_Coord(Sheet.GetCustomMarginWidth(), "CustomMarginWidth");
            Serializer.Export_Boolean(Sheet.GetShowTemplateGraphics(), "ShowTemplateGraphics");
            Serializer.Export_String(Sheet.GetTemplateFileName(), "TemplateFileName");

            Serializer.Export_Byte(0xFF, "EndInstruction");

            // These Locked flags come after the end byte; ExportJunctionV15 writes nothing for
            // objects that are not junctions.
            foreach (ISchDataObject obj in iterator)
            {
                ExportJunctionV15(obj as ISchDataJunction);
            }
            // Walks the same auto-junction list as ExportConnectionJunctionsV1, so both sections
            // hold one entry per auto junction, each unlocked.
            ExportConnectionJunctionsV15(autoJunctionList);
        }

        /// <summary>
        /// Third section: only objects whose ID is the graphical image, which section one left out.
        /// </summary>
        private void ExportComponentsV3(SchDataIterator iterator)
        {
            Serializer.Export_Byte(205, "RECORD");

            foreach (ISchDataObject obj in iterator)
            {
                ExportDataV3(obj);
            }
            
            Serializer.Export_Byte(0xFF, "EndInstruction");
        }
        
        /// <summary>
        /// Fourth section: the unique ID of each first-level component, in the order the iterator
        /// yields them.
        /// </summary>
        private void ExportComponentsV4(SchDataIterator iterator)
        {
            Serializer.Export_Byte(206, "RECORD");

            foreach (ISchDataObject obj in iterator)
            {
                ExportPartUniqueId(obj);
            }

            Serializer.Export_Byte(0xFF, "EndInstruction");
        }

        /// <summary>
        /// Fixed order of the title-block fields: eight strings, then sheet number and sheet count
        /// as short integers.
        /// </summary>
        private void ExportNameAddressParameters()
        {
            ExportStringSystemParameter(TSystemParameterKind.eSystemParameter_Organization, "Organisation");
            ExportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address1, "Address1");
            ExportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address2, "Address2");
            ExportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address3, "Address3");
            ExportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address4, "Address4");
            ExportStringSystemParameter(TSystemParameterKind.eSystemParameter_Title, "Title");
            ExportStringSystemParameter(TSystemParameterKind.eSystemParameter_DocNum, "DocNum");
            ExportStringSystemParameter(TSystemParameterKind.eSystemParameter_Revision, "Revision");
            ExportIntSystemParameter(TSystemParameterKind.eSystemParameter_SheetNum, "SheetNum");
            ExportIntSystemParameter(TSystemParameterKind.eSystemParameter_SheetCount, "SheetCount");
        }

        /// <summary>
        /// Looks up the parameter name for the kind and writes its text; a missing parameter or
        /// null text becomes an empty string.
        /// </summary>
        private void ExportStringSystemParameter(TSystemParameterKind kind, string name)
        {
            string parameterName = RT_Workspace.Consts.cSystemParameterNames[kind];
            string value = Sheet.GetParameterByName(parameterName)?.GetText() ?? string.Empty;
            Serializer.Export_DynamicString(value, name);
        }

        private void ExportIntSystemParameter(TSystemParameterKind kind, string name)
        {
            string parameterName = RT_Workspace.Consts.cSystemParameterNames[kind];
            int value;
            // A missing parameter, empty text or text that is not an integer all give 0; for
            // example "3" gives 3 and "3a" gives 0.
            if (!int.TryParse(Sheet.GetParameterByName(parameterName)?.GetText() ?? string.Empty, out value))
            {
                value = 0;
            }
            Serializer.Export_ShortInt(value, name);
        }

        /// <summary>
        /// Uses its own iterator limited to component objects; for each component it stores a clone
        /// in the cache and sets the original's general field to the clone's index.
        /// </summary>
        private void CopyComponentsIntoExportCache(List<ISchDataComponent> cache)
        {
            SchDataIterator iterator = new SchDataIterator(Sheet);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(SchDataConsts.ComponentObjectSet);
            foreach (ISchDataObject obj in iterator)
            {
                ISchDataComponent component = obj as ISchDataComponent;
                if (component != null)
                {
                    ISchDataComponent clone = CloneComponentForExport(component);

                    // Component's general field value is its index in cache
                    // cache index starts at 0
                    component.SetGeneralField(cache.Count);
                    // Example: with three components the originals get 0, 1 and 2, and the cache
                    // ends with a Count of 3.
                    cache.Add(clone);
                }
            }
        }

        /// <summary>
        /// Section-one form of the cache: the count, then the header and body of each clone; unlike
        /// ExportComponentCacheV15 it reports no progress.
        /// </summary>
        private void ExportComponentCache(List<ISchDataComponent> cache)
        {
            Serializer.Export_ShortInt(cache.Count, "CacheCount");
            foreach (ISchDataComponent component in cache)
            {
                ExportComponentHeaderV10(component);
                ExportComponentBodyV10(component);
            }
        }

        /// <summary>
        /// Writes record byte 203 and the count again, then each clone in V15 form, advancing the
        /// status by each clone's weight, the amount GetExportCacheWeight added to the total.
        /// </summary>
        private void ExportComponentCacheV15(List<ISchDataComponent> cache)
        {
            Serializer.Export_Byte(203, "RECORD");
            Serializer.Export_ShortInt(cache.Count, "CacheCount");

            foreach (ISchDataComponent component in cache)
            {
                ExportComponentV15(component);
                UpdateStatus(component.CountAllLevels());
            }
        }

        /// <summary>
        /// Sums CountAllLevels over the clones; an empty cache gives 0.
        /// </summary>
        private int GetExportCacheWeight(List<ISchDataComponent> cache)
        {
            int result = 0;
            foreach (ISchDataComponent component in cache)
            {
                result += component.CountAllLevels();
            }
            return result;
        }

        /// <summary>
        /// Raises event code 1 on the parameter's owner before writing record 36 with location,
        /// orientation, color, font, visibility and formula text; Selection is always written as
        /// false.
        /// </summary>
        private void ExportParameter(ISchDataParameter parameter)
        {
            ThrowEvent(parameter, 1);

            Serializer.Export_Byte(36, "RECORD");
            Serializer.Export_Coord(parameter.GetLocation().X, "Location.X");
            Serializer.Export_Coord(parameter.GetLocation().Y, "Location.Y");

            Serializer.Export_RotationBy90(parameter.GetOrientation(), "Orientation");
            Serializer.Export_Color(parameter.GetColor(), "Color");
            Serializer.Export_FontID(parameter.GetFontID(), "FontID");
            Serializer.Export_Boolean(false, "Selection");
            Serializer.Export_Boolean(parameter.GetIsHidden(), "IsHidden");

            Serializer.Export_DynamicString(parameter.GetFormulaText(), "Text");
        }

        private void ExportPartDataV15(ISchDataComponent component)
        {
            // Returns at once for null, which covers every iterated object that is not a
            // component.
            if (component == null)
                return;

            Serializer.Export_Instruction(1, "RECORD");
            Serializer.Export_Color(component.GetAreaColor(), "AreaColor");
            Serializer.Export_Color(component.GetColor(), "Color");
            Serializer.Export_Color(component.GetPinColor(), "PinColor");
            Serializer.Export_Boolean(component.GetOverideColors(), "OverideColors");
            Serializer.Export_Boolean(component.GetDisplayFieldNames(), "DisplayFieldNames");

            List<ISchDataParameter> fieldParameters = new List<ISchDataParameter>();
            GetPartFieldParametersV15(component, fieldParameters);
            
            // Exactly eight parameter records are written per part: field parameters beyond eight
            // are dropped and missing ones are padded.
            int fieldParameterCount = Math.Min(fieldParameters.Count, 8);
            for (int i = 0; i < fieldParameterCount; i++)
            {
                ExportParameter(fieldParameters[i]);
            }

            // Example: three field parameters leave i running from 4 to 8, so five padding records
            // follow, eight in all; the single hidden placeholder sits at the part's location and
            // is written each time.
            if (fieldParameterCount < 8)
            {
                ISchDataParameter parameter = new SchDataParameter(null, TObjectId.eParameter);
                parameter.MoveToXY(component.GetLocation().X, component.GetLocation().Y);
                parameter.SetIsHidden(true);
                for (int i = fieldParameterCount + 1; i <= 8; i++)
                {
                    ExportParameter(parameter);
                }
            }

            UpdateStatus(component.CountAllLevels());
        }

        private void ExportJunctionV15(ISchDataJunction junction)
        {
            // Writes only the Locked flag, and nothing at all for objects that are not junctions.
            if (junction == null)
                return;

            Serializer.Export_Boolean(junction.GetLocked(), "Locked");
            UpdateStatus(junction.CountAllLevels());
        }

        /// <summary>
        /// Writes each graphical object through FileFormat except images and parameters; objects
        /// that are not ISchDataGraphicalObject are skipped without reporting progress.
        /// </summary>
        private void ExportDataV1(ISchDataObject obj)
        {
            ISchDataGraphicalObject graphObj = obj as ISchDataGraphicalObject;
            if (graphObj != null &&
                graphObj.GetObjectID() != TObjectId.eSchDataObjectId_GraphicalImage &&
                graphObj.GetObjectID() != TObjectId.eParameter)
            {
                FileFormat.ExportToFile(Serializer, graphObj);
                UpdateStatus(graphObj.CountAllLevels());
            }
        }

        /// <summary>
        /// Counterpart of ExportDataV1 that writes images only.
        /// </summary>
        private void ExportDataV3(ISchDataObject obj)
        {
            ISchDataGraphicalObject graphObj = obj as ISchDataGraphicalObject;
            if (graphObj != null &&
                graphObj.GetObjectID() == TObjectId.eSchDataObjectId_GraphicalImage)
            {
                FileFormat.ExportToFile(Serializer, graphObj);
                UpdateStatus(graphObj.CountAllLevels());
            }
        }

        /// <summary>
        /// Non-components are skipped, so the number of IDs equals the number of first-level
        /// components the iterator yields.
        /// </summary>
        private void ExportPartUniqueId(ISchDataObject obj)
        {
            ISchDataComponent component = obj as ISchDataComponent;
            if (component != null)
            {
                Serializer.Export_String(component.GetUniqueId(), "UniqueID");
            }
        }

        /// <summary>
        /// Vertex positions are 1-based, so the loop runs from 1 to Count inclusive; each location
        /// gets a new unlocked junction with no owner, written like a sheet junction, and an empty
        /// list writes none.
        /// </summary>
        private void ExportConnectionJunctionsV1(ISchDataVertices autoJunctionList)
        {
            for (int point = 1; point <= autoJunctionList.Count(); point++)
            {
                ISchDataJunction junction = SchDataModel.Instance.CreateDataModelObject(null,
                    TObjectId.eJunction) as ISchDataJunction;
                junction.SetLocation(autoJunctionList.GetLocation(point));
                junction.SetLocked(false);
                FileFormat.ExportToFile(Serializer, junction);
            }
        }

        /// <summary>
        /// Writes false once per auto junction, matching the unlocked junctions written in section
        /// one.
        /// </summary>
        private void ExportConnectionJunctionsV15(ISchDataVertices autoJunctionList)
        {
            for (int point = 1; point <= autoJunctionList.Count(); point++)
            {
                Serializer.Export_Boolean(false, "Locked");
            }
        }

        /// <summary>
        /// Collects every vertex of every first-level wire, ends and bends alike, and keeps each
        /// location that occurs three or more times.
        /// </summary>
        private ISchDataVertices CreateAutoJunctionConnectionList(ISchDataSheet sheet)
        {
            List<TLocation> wireVertices = new List<TLocation>();

            SchDataIterator iterator = new SchDataIterator(sheet);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(SchDataConsts.WireObjectSet);

            foreach (ISchDataObject obj in iterator)
            {
                ISchDataWire wire = obj as ISchDataWire;
                if (wire != null)
                {
                    ISchDataVertices vertices = wire.GetVertices();
                    for (int vertice = 1, count = vertices.Count(); vertice <= count; vertice++)
                    {
                        wireVertices.Add(vertices.GetLocation(vertice));
                    }
                }
            }

            // Groups equal locations with TLocationComparer and keeps groups with more than two
            // members. Example: three wires ending at (100, 200) form a group of 3 and give one
            // junction; two wires meeting at a corner give 2 and none.
            wireVertices = wireVertices.GroupBy(i => i, new TLocationComparer()).Where(g => g.Count() > 2).Select(j => j.Key).ToList();
            
            SchDataVertices autoJunctions = new SchDataVertices();
            foreach (TLocation location in wireVertices)
            {
                autoJunctions.Add(location);
            }

            return autoJunctions;
        }

        /// <summary>
        /// Event 11 lets the handler fill the list; when it returns false, or there is no handler,
        /// the list is computed from the sheet's wires.
        /// </summary>
        private ISchDataVertices GetAutoJunctionList()
        {
            if (EventHandler != null)
            {
                SchDataFillAutoJunctionListEvent eventData = new SchDataFillAutoJunctionListEvent(Sheet);
                
                if (EventHandler.HandleEvent(11, eventData))
                {
                    return eventData.GetList();
                }
            }

            return CreateAutoJunctionConnectionList(this.Sheet);
        }

        /// <summary>
        /// Event 14 lets the handler supply the clone, otherwise the component replicates itself;
        /// the result is cast with as, so a non-component result becomes null.
        /// </summary>
        private ISchDataComponent CloneComponentForExport(ISchDataComponent component)
        {
            if (EventHandler != null)
            {
                SchDataDataObjectCloneForExport eventData = new SchDataDataObjectCloneForExport(component);

                if (EventHandler.HandleEvent(14, eventData))
                {
                    return eventData.GetDestinationDataObject() as ISchDataComponent;
                }
            }

            return component.Replicate() as ISchDataComponent;
        }

        /// <summary>
        /// Sends the code and event data, with an invalid format version and false, to the object's
        /// owner; nothing happens when the owner is not an IDataObjectEventsProcessor.
        /// </summary>
        protected void ThrowEvent(ISchDataObject obj, int code)
        {
            SchDataImportExportEvent eventData = new SchDataImportExportEvent(
                TFileFormatVersion.eSchDataFormat_VersionInvalid, false);

            (obj.GetOwner() as IDataObjectEventsProcessor)?.HandleEvent(code, eventData);
        }

        /// <summary>
        /// Maps sizes that are not in the legacy set to the nearest lettered size: Letter, Legal
        /// and OrCADA become A, Tabloid and OrCADB become B, and the other DrataTia sizes become C, D
        /// or E. Any other style is passed through unchanged.
        /// </summary>
        private TSheetStyle GetSheetStyleForExport()
        {
            switch (Sheet.GetSheetStyle())
            {
                case TSheetStyle.eSheetLetter:
                case TSheetStyle.eSheetLegal:
                case TSheetStyle.eSheetStyle_OrCADA:
                    return TSheetStyle.eSheetA;
                case TSheetStyle.eSheetTabloid:
                case TSheetStyle.eSheetStyle_OrCADB:
                    return TSheetStyle.eSheetB;
                case TSheetStyle.eSheetStyle_OrCADC:
                    return TSheetStyle.eSheetC;
                case TSheetStyle.eSheetStyle_OrCADD:
                    return TSheetStyle.eSheetD;
                case TSheetStyle.eSheetStyle_OrCADE:
                    return TSheetStyle.eSheetE;
                default:
                    return Sheet.GetSheetStyle();
            }
        }

        /// <summary>
        /// GetFileName drops the directories; for example a FileName ending in main.sch gives
        /// "Saving main.sch (Version 4.0)".
        /// </summary>
        private string GetStatusString()
        {
            return "Saving " + System.IO.Path.GetFileName(FileName) + " (Version 4.0)";
        }
    }
}
