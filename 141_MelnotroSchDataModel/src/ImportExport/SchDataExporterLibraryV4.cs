/*
 * Writes a schematic component library out through the serializer in the "v4.0" library layout.
 * Run raises a before-export event, writes the data, then raises an after-export event even if
 * writing fails. WriteLibraryData writes a header section (header text, weight, name/address
 * block, font table, component count, one header per component), then a sheet-settings record,
 * then every component's body. It then seeks back to offset 0 and writes the header section again,
 * so the per-component file positions recorded while bodies were written end up in the headers.
 * Component and library display state is changed during export and restored in finally blocks.
 */
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.DataModel.ImportExport
{
    public class SchDataExporterLibraryV4 : SchDataImporterExporterBase
    {
        private const int DefaultDratatiaXSize = 10;
        private const int DefaultDratatiaYSize = 10;

        /// <summary>
        /// Yields null when the document passed to the constructor is not an ISchDataLibrary; every
        /// export step below dereferences it.
        /// </summary>
        private ISchDataLibrary Library
        {
            get
            {
                return Document as ISchDataLibrary;
            }
        }

        public SchDataExporterLibraryV4(ISchDataDocument library, string fileName, ISchDataSerializer serializer, Melnotro.Sch.DataModel.ImportExport.EventHandlers.IDataModelEventHandler eventHandler)
        : base(library, fileName, serializer, eventHandler)
        {
        }

        /// <summary>
        /// The after-export event is raised in finally, so handlers that adjusted the object before
        /// export get their matching call even when writing throws.
        /// </summary>
        public override void Run()
        {
            base.Run();
            UpdateObjectBeforeExport(Library);
            try
            {
                WriteLibraryData();
            }
            finally
            {
                UpdateObjectAfterExport(Library);
            }
        }

        protected override TFileFormatVersion GetVersion()
        {
            return TFileFormatVersion.eVersion_1;
        }

        /// <summary>
        /// Writes nothing for a null component. AliasCount includes the lib reference as the first
        /// name: with two aliases it writes 3, then LibReference, Alias1 and Alias2.
        /// </summary>
        protected void ExportComponentHeaderV10(ISchDataComponent component)
        {
            if (component == null)
            {
                return;
            }
            ISchDataAliasList aliasList = component.GetAliasList();
            int aliasCount = aliasList.GetCount();
            this.Serializer.Export_ShortInt(aliasCount + 1, "AliasCount");
            this.Serializer.Export_DynamicString(component.GetLibReference(), "LibReference");
            for (int i = 0; i < aliasCount; i++)
            {
                this.Serializer.Export_DynamicString(aliasList.GetValue(i), "Alias" + (i + 1).ToString());
            }
        }

        /// <summary>
        /// ExportPartListV10 changes the current part, display mode and hidden-pin flag while it
        /// walks the parts, so all three are saved here and restored in finally. Fields are written
        /// in this order: library path, description, 4 footprint slots, 8 library field slots,
        /// designator, sheet part file name, then the parts.
        /// </summary>
        protected void ExportComponentBodyV10(ISchDataComponent component)
        {
            if (component == null)
            {
                return;
            }
            int currentPartID = component.GetCurrentPartID();
            byte displayMode = component.GetDisplayMode();
            bool showHiddenPins = component.GetShowHiddenPins();
            try
            {
                this.Serializer.Export_DynamicString(component.GetLibraryPath(), "LibraryPath");
                this.Serializer.Export_String(component.GetComponentDescription(), "ComponentDescription");
                this.ExportImplementationListV10(component);
                this.ExportParameterListV10(component);
                this.Serializer.Export_String(component.GetDesignator().GetText(), "Designator");
                this.Serializer.Export_String(component.GetSheetPartFileName(), "SheetPartFileName");
                this.ExportPartListV10(component);
            }
            finally
            {
                component.SetCurrentPartID(currentPartID);
                component.SetDisplayMode(displayMode);
                component.SetShowHiddenPins(showHiddenPins);
            }
        }

        /// <summary>
        /// Writes a fixed block of exactly 16 part field names after the "V 1.5" tag. Slots 1–8
        /// come from the V10 selection and slots 9–16 from the remaining parameters, each group
        /// capped at 8. Empty slots are filled with "Part Field n", where n is the slot number.
        /// </summary>
        protected void ExportComponentV15(ISchDataComponent component)
        {
            if (component == null)
            {
                return;
            }
            this.Serializer.Export_String("V 1.5", "Version");
            this.Serializer.Export_String(component.GetLibReference(), "LibReference");
            List<ISchDataParameter> partFieldParameters = new List<ISchDataParameter>();
            this.GetPartFieldParametersV10(component, partFieldParameters);
            int fieldCount = Math.Min(partFieldParameters.Count, 8);
            for (int i = 0; i < fieldCount; i++)
            {
                ISchDataParameter schDataParameter = partFieldParameters[i];
                this.Serializer.Export_String(schDataParameter.GetName(), "PartFieldName" + (i + 1).ToString());
            }
            // Pads the first group. With 3 V10 parameters, slots 1–3 get their names and slots 4–8
            // get "Part Field 4" to "Part Field 8".
            for (int i = fieldCount; i < 8; i++)
            {
                string slotNumber = (i + 1).ToString();
                string defaultName = "Part Field " + slotNumber;
                this.Serializer.Export_String(defaultName, "PartFieldName" + slotNumber);
            }
            // Reuses the same list; GetPartFieldParametersV15 clears it before filling it.
            this.GetPartFieldParametersV15(component, partFieldParameters);
            fieldCount = Math.Min(partFieldParameters.Count, 8);
            for (int i = 0; i < fieldCount; i++)
            {
                ISchDataParameter schDataParameter = partFieldParameters[i];
                this.Serializer.Export_String(schDataParameter.GetName(), "PartFieldName" + (i + 1 + 8).ToString());
            }
            // The second group is numbered from 9. With 5 parameters, slots 9–13 get their names
            // and slots 14–16 get default names.
            for (int i = 8 + fieldCount; i < 16; i++)
            {
                string slotNumber = (i + 1).ToString();
                string defaultName = "Part Field " + slotNumber;
                this.Serializer.Export_String(defaultName, "PartFieldName" + slotNumber);
            }
        }

        /// <summary>
        /// Takes the parameters that are neither text fields nor "Comment", minus those already
        /// picked for slots 1–8. Except compares with default equality and also drops repeated
        /// entries.
        /// </summary>
        protected void GetPartFieldParametersV15(ISchDataComponent component, List<ISchDataParameter> list)
        {
            list.Clear();
            List<ISchDataParameter> v10Parameters = new List<ISchDataParameter>();
            this.GetPartFieldParametersV10(component, v10Parameters);
            List<ISchDataParameter> otherParameters = new List<ISchDataParameter>();
            this.GetNoTextFieldAndCommentParameters(component, otherParameters);
            list.AddRange(otherParameters.Except(v10Parameters).ToList());
        }

        /// <summary>
        /// The count written first is the number of flagged fonts, and only flagged fonts are
        /// written after it, so count and entries stay in step. Font ids run from 1 to GetFontCount
        /// inclusive. The flags must have been set beforehand, as WriteLibraryData does.
        /// </summary>
        protected void ExportFontTable()
        {
            var instance = SchDataFontManager.Instance;
            this.Serializer.Export_ShortInt(instance.FlagedFontIdCount(), "FontIdCount");
            int fontCount = instance.GetFontCount();
            for (int i = 1; i <= fontCount; i++)
            {
                if (instance.GetSaveFlag(i))
                {
                    this.Serializer.Export_ShortInt(instance.GetSize(i), "Size");
                    this.Serializer.Export_ShortInt(instance.GetRotation(i), "Rotation");
                    this.Serializer.Export_Boolean(instance.GetUnderLine(i), "Underline");
                    this.Serializer.Export_Boolean(instance.GetItalic(i), "Italic");
                    this.Serializer.Export_Boolean(instance.GetBold(i), "Bold");
                    this.Serializer.Export_Boolean(instance.GetStrikeOut(i), "StrikeOut");
                    this.Serializer.Export_String(instance.GetFontName(i), "FontName");
                }
            }
        }

        /// <summary>
        /// Only the description comes from the library. The address, title, document number and
        /// revision fields are fixed literal strings, and sheet number and count are always 0.
        /// </summary>
        private void ExportNameAddressParameters()
        {
            this.Serializer.Export_DynamicString(this.Library.GetDescription(), "Description");
            this.Serializer.Export_DynamicString("Address1", "Address1");
            this.Serializer.Export_DynamicString("Address2", "Address2");
            this.Serializer.Export_DynamicString("Address3", "Address3");
            this.Serializer.Export_DynamicString("Address4", "Address4");
            this.Serializer.Export_DynamicString("Title", "Title");
            this.Serializer.Export_DynamicString("DocNum", "DocNum");
            this.Serializer.Export_DynamicString("Revision", "Revision");
            this.Serializer.Export_ShortInt(0, "SheetNum");
            this.Serializer.Export_ShortInt(0, "SheetCount");
        }

        /// <summary>
        /// Always writes 4 footprint slots: the model names of the first PCBLIB implementations, up
        /// to 4, then empty strings. Filled slots are labelled from index i and padding slots from
        /// i + 1.
        /// </summary>
        private void ExportImplementationListV10(ISchDataComponent component)
        {
            SchDataObjectList schDataObjectList = new SchDataObjectList();
            component.FillImplementationListByModelType("PCBLIB", schDataObjectList);
            int footprintCount = Math.Min(4, schDataObjectList.Count());
            for (int i = 0; i < footprintCount; i++)
            {
                ISchDataImplementation schDataImplementation = schDataObjectList.Get(i) as ISchDataImplementation;
                this.Serializer.Export_String(schDataImplementation.GetModelName(), "Footprint" + i.ToString());
            }
            for (int i = footprintCount; i < 4; i++)
            {
                this.Serializer.Export_String("", "Footprint" + (i + 1).ToString());
            }
        }

        /// <summary>
        /// Always writes 8 LibraryField slots. They hold the text values of the component's "Text
        /// Field" parameters in iteration order, then empty strings.
        /// </summary>
        private void ExportParameterListV10(ISchDataComponent component)
        {
            List<ISchDataParameter> textFieldParameters = new List<ISchDataParameter>();
            this.GetTextFieldParameters(component, textFieldParameters);
            int fieldCount = Math.Min(8, textFieldParameters.Count);
            for (int i = 0; i < fieldCount; i++)
            {
                this.Serializer.Export_String(textFieldParameters[i].GetText(), "LibraryField" + i.ToString());
            }
            for (int i = fieldCount; i < 8; i++)
            {
                this.Serializer.Export_String("", "LibraryField" + (i + 1).ToString());
            }
        }

        /// <summary>
        /// Turns on hidden pins so hidden pins are included; the caller restores the flag.
        /// PartCount is written as GetPartCount() − 1 and the loop starts at 1. For example,
        /// GetPartCount() = 3 writes 2 and exports parts 1 and 2.
        /// </summary>
        private void ExportPartListV10(ISchDataComponent component)
        {
            component.SetShowHiddenPins(true);
            int partCount = component.GetPartCount();
            this.Serializer.Export_ShortInt(partCount - 1, "PartCount");
            // Exports every spatial object type except borders, component bodies and
            // implementations.
            var primitivesForPartExporting = Rt_Schematic.Consts.SpatialObjectsArray.Where((TObjectId objectId) => (objectId != TObjectId.eIeBorderObject) && (objectId != TObjectId.eIeComponentBodyObject) && (objectId != TObjectId.eImplementation)).ToArray();
            var filter = new TObjectSet(primitivesForPartExporting);
            for (int i = 1; i < partCount; i++)
            {
                component.SetCurrentPartID(i);
                // Each part record begins with a fixed 10 × 10 size.
                this.Serializer.Export_ShortInt(10, "DratatiaXSize");
                this.Serializer.Export_ShortInt(10, "DratatiaYSize");
                // The same iterator is enumerated once for each of display modes 0, 1 and 2. Each
                // pass ends with an End instruction carrying byte.MaxValue, so a part record
                // always has exactly three primitive sections.
                SchDataIterator schDataIterator = new SchDataIterator(component);
                schDataIterator.AddObjectIdFilter(filter);
                schDataIterator.AddCurrentPartPrimitivesFilter();
                component.SetDisplayModeWithCheck(0);
                foreach (ISchDataObject primitive in schDataIterator)
                {
                    FileFormat.ExportToFile(this.Serializer, primitive);
                }
                this.Serializer.Export_Instruction(byte.MaxValue, "End");
                component.SetDisplayModeWithCheck(1);
                foreach (ISchDataObject primitive in schDataIterator)
                {
                    FileFormat.ExportToFile(this.Serializer, primitive);
                }
                this.Serializer.Export_Instruction(byte.MaxValue, "End");
                component.SetDisplayModeWithCheck(2);
                foreach (ISchDataObject primitive in schDataIterator)
                {
                    FileFormat.ExportToFile(this.Serializer, primitive);
                }
                this.Serializer.Export_Instruction(byte.MaxValue, "End");
            }
        }

        /// <summary>
        /// Collects first-level parameters whose name contains "Text Field". The match is
        /// case-sensitive, and null or empty names are excluded.
        /// </summary>
        private void GetTextFieldParameters(ISchDataComponent component, List<ISchDataParameter> list)
        {
            list.Clear();
            SchDataIterator schDataIterator = new SchDataIterator(component);
            schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            schDataIterator.AddObjectIdFilter(SchDataConsts.ParameterObjectSet);
            foreach (ISchDataObject obj in schDataIterator)
            {
                ISchDataParameter schDataParameter = obj as ISchDataParameter;
                if (schDataParameter != null)
                {
                    string name = schDataParameter.GetName();
                    if (!string.IsNullOrEmpty(name) && name.Contains("Text Field"))
                    {
                        list.Add(schDataParameter);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the opposite set: parameters with null or empty names, plus those whose name
        /// neither contains "Text Field" nor equals "Comment" (ignoring case).
        /// </summary>
        private void GetNoTextFieldAndCommentParameters(ISchDataComponent component, List<ISchDataParameter> list)
        {
            list.Clear();
            SchDataIterator schDataIterator = new SchDataIterator(component);
            schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            schDataIterator.AddObjectIdFilter(SchDataConsts.ParameterObjectSet);
            foreach (ISchDataObject obj in schDataIterator)
            {
                ISchDataParameter schDataParameter = obj as ISchDataParameter;
                if (schDataParameter != null)
                {
                    string name = schDataParameter.GetName();
                    if (string.IsNullOrEmpty(name) || (!name.Contains("Text Field") && !string.Equals(name, "Comment", StringComparison.OrdinalIgnoreCase)))
                    {
                        list.Add(schDataParameter);
                    }
                }
            }
        }

        /// <summary>
        /// Builds up to 8 entries, one attempt per slot. Slot i uses the parameter named "Part
        /// Field i" if one exists. Otherwise it takes the first remaining non-text, non-comment
        /// parameter whose name lacks "Part Field " and removes it so it is not reused. Example:
        /// with only "Part Field 1" and "Value", slot 1 gets Part Field 1, slot 2 gets Value, and
        /// the list ends with 2 entries.
        /// </summary>
        private void GetPartFieldParametersV10(ISchDataComponent component, List<ISchDataParameter> list)
        {
            list.Clear();
            List<ISchDataParameter> otherParameters = new List<ISchDataParameter>();
            this.GetNoTextFieldAndCommentParameters(component, otherParameters);
            for (int i = 1; i <= 8; i++)
            {
                string name = string.Concat("Part Field", " ", i);
                ISchDataParameter parameterByName = component.GetParameterByName(name);
                if (parameterByName != null)
                {
                    list.Add(parameterByName);
                }
                else if (otherParameters.Count > 0)
                {
                    // Parameters named "Part Field …" are skipped here because they are only
                    // placed through the name lookup.
                    ISchDataParameter schDataParameter = otherParameters.FirstOrDefault((ISchDataParameter param) => string.IsNullOrEmpty(param.GetName()) || !param.GetName().Contains("Part Field "));
                    if (schDataParameter != null)
                    {
                        list.Add(schDataParameter);
                        otherParameters.Remove(schDataParameter);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without an event handler. The event carries the library's unit system and
        /// minor version along with the object.
        /// </summary>
        private void UpdateObjectAfterExport(ISchDataObject obj)
        {
            if (this.EventHandler == null)
            {
                return;
            }
            SchDataDataObjectImportExportEvent eventData = new SchDataDataObjectImportExportEvent(obj, SchDataUtils.GetUnitSystem(this.Library), this.Library.GetMinorVersion());
            this.EventHandler.HandleEvent(RT_SchDataModel.Consts.cSchDataEventCodeDataObjectAfterExport, eventData);
        }

        private void UpdateObjectBeforeExport(ISchDataObject obj)
        {
            if (this.EventHandler == null)
            {
                return;
            }
            SchDataDataObjectImportExportEvent eventData = new SchDataDataObjectImportExportEvent(obj, SchDataUtils.GetUnitSystem(this.Library), this.Library.GetMinorVersion());
            this.EventHandler.HandleEvent(RT_SchDataModel.Consts.cSchDataEventCodeDataObjectBeforeExport, eventData);
        }

        /// <summary>
        /// The header section is written twice. The first pass reserves room for it; the second,
        /// after the bodies, fills in real file positions. The second pass overwrites from offset
        /// 0, so it must come out the same length as the first, which holds only while the fonts,
        /// aliases and component set do not change between the passes.
        /// </summary>
        private void WriteLibraryData()
        {
            int weight;
            int componentCount;
            // Both values come from a separate walk over the library before anything is written,
            // because they appear at the start of the file.
            this.GetLibraryInfo(out weight, out componentCount);
            // The status total is componentCount; WriteComponentBodies advances it by 1 per
            // component.
            base.InitializeStatus(this.GetStatusString(), componentCount);
            try
            {
                this.Library.SetDataFormat("Advanced Schematic binary library v4.0 (*.lib)");
                this.Serializer.Seek(0);
                this.Serializer.Export_String(this.GetHeader(), "HEADER");
                this.Serializer.Export_LongInt(weight, "Weight");
                this.ExportNameAddressParameters();
                // The order matters: clear all save flags, let the library mark the fonts it uses,
                // build the translation table, then write the table. Done in another order, the
                // written table would not match the fonts the objects reference.
                SchDataFontManager.Instance.ResetSaveFlags();
                this.Library.MarkFontEntryInFontTable();
                SchDataFontManager.Instance.SetupTranslatorTableForExportToFile();
                this.ExportFontTable();
                this.Serializer.Export_ShortInt(componentCount, "ComponentCount");
                SchDataLibraryIterator schDataLibraryIterator = new SchDataLibraryIterator(this.Library);
                schDataLibraryIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
                schDataLibraryIterator.AddObjectIdFilter(SchDataConsts.ComponentObjectSet);
                // On this first pass each FilePosition is whatever the component held before
                // export; the bodies below set the real values.
                this.WriteComponentHeaders(schDataLibraryIterator);
                // Instruction 200 opens the sheet-settings record that follows.
                this.Serializer.Export_Instruction(200, "RECORD");
                this.Serializer.Export_SheetDocumentBorderStyle(this.Library.GetDocumentBorderStyle(), "DocumentBorderStyle");
                this.Serializer.Export_Byte((byte)this.Library.GetSheetStyle(), "SheetStyle");
                this.Serializer.Export_SheetOrientation(this.Library.GetWorkspaceOrientation(), "WorkspaceOrientation");
                this.Serializer.Export_Boolean(this.Library.GetBorderOn(), "BorderOn");
                this.Serializer.Export_Boolean(this.Library.GetTitleBlockOn(), "TitleBlockOn");
                this.Serializer.Export_Color(this.Library.GetColor(), "Color");
                this.Serializer.Export_Color(this.Library.GetAreaColor(), "AreaColor");
                this.Serializer.Export_Boolean(this.Library.GetSnapGridOn(), "SnapGridOn");
                this.Serializer.Export_Coord(this.Library.GetSnapGridSize(), "SnapGridSize");
                this.Serializer.Export_Boolean(this.Library.GetVisibleGridOn(), "VisibleGridOn");
                this.Serializer.Export_Coord(this.Library.GetVisibleGridSize(), "VisibleGridSize");
                this.Serializer.Export_Coord(this.Library.GetCustomX(), "CustomX");
                this.Serializer.Export_Coord(this.Library.GetCustomY(), "CustomY");
                this.Serializer.Export_Boolean(this.Library.GetUseCustomSheet(), "UseCustomSheet");
                this.Serializer.Export_Boolean(this.Library.GetShowHiddenPins(), "ShowHiddenPins");
                // Library-level hidden pins are forced on while bodies are written and restored in
                // finally, even if a body export throws.
                bool showHiddenPins = this.Library.GetShowHiddenPins();
                try
                {
                    this.Library.SetShowHiddenPins(true);
                    this.WriteComponentBodies(schDataLibraryIterator);
                    this.Serializer.Export_Instruction(byte.MaxValue, "End");
                }
                finally
                {
                    this.Library.SetShowHiddenPins(showHiddenPins);
                }
                // Rewrites the header section in place; WriteComponentHeaders now emits the
                // positions set by WriteComponentBodies. The font flags are not reset again, so
                // the same fonts are written.
                this.Serializer.Seek(0);
                this.Serializer.Export_String(this.GetHeader(), "HEADER");
                this.Serializer.Export_LongInt(weight, "Weight");
                this.ExportNameAddressParameters();
                this.ExportFontTable();
                this.Serializer.Export_ShortInt(componentCount, "ComponentCount");
                this.WriteComponentHeaders(schDataLibraryIterator);
            }
            finally
            {
                // Runs after a failure as well, so the status started by InitializeStatus is
                // always closed.
                base.FinalizeStatus();
            }
        }

        /// <summary>
        /// Weight is the sum of CountAllLevels over every first-level component that is a
        /// container, and componentCount counts those components. Example: two components with 12
        /// and 30 objects give weight 42 and count 2. An empty library gives 0 and 0.
        /// </summary>
        private void GetLibraryInfo(out int weight, out int componentCount)
        {
            weight = 0;
            componentCount = 0;
            SchDataLibraryIterator schDataLibraryIterator = new SchDataLibraryIterator(this.Library);
            schDataLibraryIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            schDataLibraryIterator.AddObjectIdFilter(SchDataConsts.ComponentObjectSet);
            foreach (ISchDataObject obj in schDataLibraryIterator)
            {
                ISchDataContainer schDataContainer = obj as ISchDataContainer;
                if (schDataContainer != null)
                {
                    weight += schDataContainer.CountAllLevels();
                    componentCount++;
                }
            }
        }

        /// <summary>
        /// For each component, writes its stored file position followed by its alias header.
        /// </summary>
        private void WriteComponentHeaders(SchDataLibraryIterator iterator)
        {
            foreach (ISchDataObject component in iterator)
            {
                ISchDataComponent component2 = component as ISchDataComponent;
                if (component2 != null)
                {
                    this.Serializer.Export_LongInt(component2.GetFilePosition(), "FilePosition");
                    this.ExportComponentHeaderV10(component2);
                }
            }
        }

        /// <summary>
        /// Each body is preceded by a copy of its header. The position is taken after that copy, so
        /// FilePosition points at the start of the body fields, then the V1.5 block follows.
        /// </summary>
        private void WriteComponentBodies(SchDataLibraryIterator iterator)
        {
            foreach (ISchDataObject component in iterator)
            {
                ISchDataComponent schDataComponent = component as ISchDataComponent;
                if (schDataComponent != null)
                {
                    this.ExportComponentHeaderV10(schDataComponent);
                    schDataComponent.SetFilePosition(this.Serializer.Position());
                    this.ExportComponentBodyV10(schDataComponent);
                    this.ExportComponentV15(schDataComponent);
                    base.UpdateStatus(1);
                }
            }
        }

        /// <summary>
        /// Only ASCII-array and binary serializers are supported. Any other type throws
        /// ApplicationException, which surfaces from WriteLibraryData after the layout has been
        /// set.
        /// </summary>
        private string GetHeader()
        {
            switch (this.Serializer.GetSerializerType())
            {
                case TSerializerType.eSerializeAsciiArray:
                    return "Cylelor for Windows - Schematic Library Editor Ascii File Version 1.2 - 2.0";
                case TSerializerType.eSerializeBinary:
                    return "Cylelor for Windows - Schematic Library Editor Binary File Version 1.2 - 2.0";
            }
            throw new ApplicationException("Serializer type " + this.Serializer.GetSerializerType().ToString() + " is not supported");
        }

        private string GetStatusString()
        {
            return "Saving " + System.IO.Path.GetFileName(this.FileName) + " (Version 4.0)";
        }
    }
}
