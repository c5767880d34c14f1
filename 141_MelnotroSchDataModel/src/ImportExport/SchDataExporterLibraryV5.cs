/*
 * Exports a schematic library to a sectioned file through an ISchDataSerializer, in binary, ASCII
 * or JSON form. The base class fills the base and additional warehouses from the library and calls
 * the overridden steps. The base warehouse is written as a FileHeader stream that lists the
 * components, then one Data stream per component holding the component and the child objects that
 * follow it. Next come per-component streams of extended pin data, and then, when the additional
 * warehouse holds anything, one Additional stream per component. Components are tied to their
 * streams through componentSectionKeyList, which the header step fills and every later step reads.
 * The pins met while writing data are kept in componentPinsList for the pin step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.ImportExport.Interfaces;
using Melnotro.Sch.DataModel.ImportExport.Types;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Serialization.Types;
using Melnotro.Sch.DataModel.SerializerRegistry.SerializerObjects;
using Melnotro.Sch.Interfaces.Objects;
using NLog;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExport
{
    public class SchDataExporterLibraryV5 : SchDataExporterBaseV5
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Maps each library reference and alias to the section key that names its streams; keys
        /// are added in WriteBaseWarehouseHeader and looked up by the data, pin and additional
        /// steps.
        /// </summary>
        private readonly SchDataComponentSectionKeyList componentSectionKeyList;
        /// <summary>
        /// One entry per exported component: its library reference and the pins written after it in
        /// the base warehouse, in order. PrepareAndWritePinsExtendedData reads it back by library
        /// reference.
        /// </summary>
        private readonly List<Tuple<string, List<ISchDataPin>>> componentPinsList;

        private ISchDataLibrary Library => Document as ISchDataLibrary;

        public SchDataExporterLibraryV5(ISchDataLibrary library, string fileName, ISchDataSerializer serializer, IDataModelEventHandler eventHandler) : base(library, fileName, serializer, eventHandler)
        {
            this.componentSectionKeyList = new SchDataComponentSectionKeyList();
            this.componentPinsList = new List<Tuple<string, List<ISchDataPin>>>();
        }

        /// <summary>
        /// Both lists hold state from one export, so they are emptied here along with the base
        /// class's own warehouses.
        /// </summary>
        protected override void ClearOtherWarehouses()
        {
            componentSectionKeyList.ClearAll();
            componentPinsList.Clear();
        }

        /// <summary>
        /// Written to the header as MinorVersion and also returned as CurrentMinorVersion, so an
        /// override changes both at once.
        /// </summary>
        protected virtual int CurrentLibraryMinorVersion => 9;

        protected override TFileFormatVersion GetVersion() => TFileFormatVersion.eSchDoc;

        /// <summary>
        /// The header text depends only on the serializer type; any type other than the two library
        /// formats and JSON throws before anything is written.
        /// </summary>
        protected override string GetHeader()
        {
            switch (Serializer.GetSerializerType())
            {
                case TSerializerType.eSchLib_BinaryFormat:
                    return "Cylelor for Windows - Schematic Library Editor Binary File Version 5.0";
                case TSerializerType.eSchLib_AsciiFormat:
                    return "Cylelor for Windows - Schematic Library Editor Ascii File Version 5.0";
                case TSerializerType.eSerializeParamJSON:
                    return "Melnotro Designer - Schematic Library Editor Json File Version 5.0";
                default:
                    throw new ApplicationException("Serializer type " + Serializer.GetSerializerType() + " is not supported");
            }
        }

        protected override ISchDataObject MainDataObject => Library;

        protected override void FillBaseAndAdditionalWarehouses() => Library.AddToListForSave(BaseWarehouse, AdditionalWarehouse);

        /// <summary>
        /// Raises event 9 before and event 10 after each object is exported. Each event carries the
        /// object, the library's unit system and its minor version. Without a handler nothing
        /// happens.
        /// </summary>
        protected override void UpdateObjectAfterExport(ISchDataObject obj)
        {
            if (EventHandler == null)
            {
                return;
            }

            var eventArg = new SchDataDataObjectImportExportEvent(obj, SchDataUtils.GetUnitSystem(Library), Library.GetMinorVersion());
            EventHandler.HandleEvent(10, eventArg);
        }

        protected override void UpdateObjectBeforeExport(ISchDataObject obj)
        {
            if (EventHandler == null)
            {
                return;
            }

            var eventArg = new SchDataDataObjectImportExportEvent(obj, SchDataUtils.GetUnitSystem(Library), Library.GetMinorVersion());
            EventHandler.HandleEvent(9, eventArg);
        }

        /// <summary>
        /// Walks the warehouse from the end, so the last component keeps its name and earlier
        /// duplicates are renamed. The comparison ignores case. Example: components "R", "R", "r"
        /// at indexes 0 to 2: "r" is kept, index 1 becomes "R_1", index 0 tries "R_1" (taken) and
        /// becomes "R_2".
        /// </summary>
        private void FixDuplicatedLibRefs()
        {
            HashSet<string> componentLibRefs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            for (int i = BaseWarehouse.Count() - 1; i >= 0; --i)
            {
                if (BaseWarehouse.Get(i) is ISchDataComponent component &&
                    !componentLibRefs.Add(component.GetLibReference()))
                {
                    string originalLibRefName = component.GetLibReference();
                    // Suffixes 1 to 100 are tried in turn; the first one not yet in the set is
                    // taken and also added to it, so later duplicates skip it. If all 100 are
                    // taken, the component keeps its name.
                    for (int libRefCounter = 1; libRefCounter <= 100; ++libRefCounter)
                    {
                        string testName = $"{originalLibRefName}_{libRefCounter}";
                        bool isLibRefUniq = componentLibRefs.Add(testName);

                        if (isLibRefUniq)
                        {
                            Logger.Info("Changing the duplicated Lib-Reference from \"{0}\" to \"{1}\".", originalLibRefName, testName);
                            component.SetLibReference(testName);
                            break;
                        }
                    }
                }
            }
        }

        protected override int CurrentMinorVersion => CurrentLibraryMinorVersion;

        /// <summary>
        /// Writes the FileHeader stream and registers a section key for every component and alias.
        /// This must run before WriteBaseWarehouseData and the later steps, because they only look
        /// those keys up.
        /// </summary>
        private void WriteBaseWarehouseHeader()
        {
            Serializer.StartStream(string.Empty, "FileHeader");

            try
            {
                int baseWarehouseCount = BaseWarehouse.Count();

                Serializer.Export_Instruction(Convert.ToByte(TBinInstructions.RECORD), "RECORD");
                Serializer.Export_String(GetHeader(), "HEADER");
                // Weight is the count of every object in the base warehouse, not only the
                // components; CompCount below counts components alone.
                Serializer.Export_LongInt(baseWarehouseCount, "Weight");
                Serializer.Export_LongInt(CurrentLibraryMinorVersion, "MinorVersion");
                Serializer.Export_String(Library.GetUniqueId(), "UniqueID");
                FileFormat.ExportToFile(Serializer, Library);

                int ComponentCount = 0;
                for (int i = 0; i < baseWarehouseCount; i++)
                {
                    if (BaseWarehouse.Get(i) is ISchDataComponent)
                    {
                        ComponentCount++;
                    }
                }
                Serializer.Export_LongInt(ComponentCount, "CompCount");

                // index counts components only, so the per-component names run LibRef0, LibRef1
                // and so on even when other objects sit between components in the warehouse.
                int index = 0;
                for (int i = 0; i < baseWarehouseCount; i++)
                {
                    if (BaseWarehouse.Get(i) is ISchDataComponent component)
                    {
                        string indexString = index.ToString();
                        Serializer.Export_DynamicString(component.GetLibReference(), "LibRef" + indexString);
                        Serializer.Export_String(component.GetComponentDescription(), "CompDescr" + indexString);
                        Serializer.Export_ShortInt(component.GetPartCount(), "PartCount" + indexString);
                        ISchDataAliasList aliasList = component.GetAliasList();
                        int aliasCount = aliasList.GetCount();
                        Serializer.Export_ShortInt(aliasCount, "AliasCount" + indexString);
                        // The alias names are numbered per component from 0, e.g. Comp2Alias0, and
                        // each alias gets its own section key so it can be redirected to the
                        // component's section.
                        for (int j = aliasCount, k = 0; k < j; k++)
                        {
                            string alias = aliasList.GetValue(k);
                            componentSectionKeyList.AddKey(alias, 31);
                            Serializer.Export_DynamicString(alias, "Comp" + indexString + "Alias" + k);
                        }
                        index++;
                        componentSectionKeyList.AddKey(component.GetLibReference(), 31);
                    }
                }
            }
            finally
            {
                Serializer.EndStream();
            }
        }

        /// <summary>
        /// Writes each component and its following children in one pass. A component opens its own
        /// Data stream (plus one Redirection stream per alias), and every later child is written
        /// into it until the next component. Number-sheet objects and non-containers are skipped
        /// but still counted in the status.
        /// </summary>
        private void WriteBaseWarehouseData()
        {
            int baseWarehouseCount = BaseWarehouse.Count();
            InitializeStatus(GetStatusCommonString(), baseWarehouseCount);

            try
            {
                int componentIndex = 0;
                List<ISchDataPin> pins = null;

                for (int i = 0; i < baseWarehouseCount; i++)
                {
                    try
                    {
                        if (!(BaseWarehouse.Get(i) is ISchDataContainer container))
                        {
                            continue;
                        }

                        if (container.GetObjectID() == TObjectId.eSchSchematicNumberSheet)
                        {
                            continue;
                        }

                        int binCode = SchDataUtils.GetBinaryCodeForObject(container);
                        // Codes above 255 do not fit in one instruction byte, so RECORDEX is
                        // written as an escape and the full code follows as an extended
                        // instruction. Example: code 300 writes RECORDEX then 300; code 40 writes
                        // just 40.
                        var binCodeEx = (binCode > 255) ? (byte)TBinInstructions.RECORDEX : (byte)binCode;

                        if (container is ISchDataComponent component)
                        {
                            // Remembered so that the children after this component can have their
                            // owner index made relative to it.
                            componentIndex = i;

                            Serializer.Export_Byte(Convert.ToByte(TBinInstructions.RECORD), "RECORD");
                            string sectionName = componentSectionKeyList.GetKey(component.GetLibReference());
                            ISchDataAliasList aliasList = component.GetAliasList();
                            // Each alias gets a Redirection stream under its own section key that
                            // stores the component's library reference, so a lookup by alias leads
                            // to the component's section.
                            for (int j = aliasList.GetCount(), k = 0; k < j; k++)
                            {
                                Serializer.StartStream(componentSectionKeyList.GetKey(aliasList.GetValue(k)), "Redirection");
                                Serializer.Export_Byte(Convert.ToByte(TBinInstructions.RECORD), "RECORD");
                                Serializer.Export_DynamicString(component.GetLibReference(), "SectionName");
                            }

                            Serializer.StartStream(sectionName, "Data");
                            Serializer.Export_Instruction(binCodeEx, "RECORD");
                            if (binCodeEx == (byte)TBinInstructions.RECORDEX)
                            {
                                Serializer.Export_InstructionEx(binCode, "RECORDEX");
                            }

                            // Orientation is reset before the component's properties are written.
                            component.ResetOrientation();
                            FileFormat.ExportToFile(Serializer, container);

                            // A fresh pin list is started for each component and registered under
                            // its library reference, so the pins that follow are grouped with it.
                            pins = new List<ISchDataPin>();
                            var pinGroup = new Tuple<string, List<ISchDataPin>>(component.GetLibReference(), pins);
                            componentPinsList.Add(pinGroup);
                            continue;
                        }

                        // Outside JSON, owner indexes are stored relative to the current
                        // component. Example: a pin owned by the component at warehouse index 10
                        // has owner index 10 and is saved as 0.
                        if (Serializer.GetSerializerType() != TSerializerType.eSerializeParamJSON)
                        {
                            container.SetOwnerIndexForSave(container.GetOwnerIndexForSave() - componentIndex);
                        }

                        // Pins are added to the current component's list, or to none if no
                        // component has been seen yet. A pin gets only the single instruction
                        // byte, with no RECORDEX follow-up.
                        if (container is ISchDataPin pin)
                        {
                            pins?.Add(pin);
                            Serializer.Export_Instruction(binCodeEx, "BINARY");
                        }
                        else
                        {
                            Serializer.Export_Instruction(binCodeEx, "RECORD");
                            if (binCodeEx == (byte)TBinInstructions.RECORDEX)
                            {
                                Serializer.Export_InstructionEx(binCode, "RECORDEX");
                            }
                        }

                        FileFormat.ExportToFile(Serializer, container);
                    }
                    finally
                    {
                        UpdateStatus(1);
                    }
                }

                // A closing RECORD ends the last component's Data stream. The section keys are
                // saved only after the loop, once every key has been registered.
                Serializer.Export_Instruction(Convert.ToByte(TBinInstructions.RECORD), "RECORD");
                Serializer.EndStream();
                componentSectionKeyList.Save(Serializer, string.Empty, "SectionKeys");
            }
            finally
            {
                FinalizeStatus();
            }
        }

        /// <summary>
        /// Runs after WriteBaseWarehouseData, because it relies on the pin groups that step stored.
        /// For each component it collects up to ten kinds of extra pin data and writes each
        /// non-empty kind as its own stream in the component's section.
        /// </summary>
        private void PrepareAndWritePinsExtendedData()
        {
            int baseWarehouseCount = BaseWarehouse.Count();
            InitializeStatus(GetStatusPinString(), baseWarehouseCount);

            try
            {
                var pinFractionalParts = new List<SchDataEmbeddedObject>();
                var pinDescriptions = new List<SchDataEmbeddedObject>();
                var pinMiscData = new List<SchDataEmbeddedObject>();
                var pinTextData = new List<SchDataEmbeddedObject>();
                var pinWideText = new List<SchDataEmbeddedObject>();
                var pinSymbolLineWidth = new List<SchDataEmbeddedObject>();
                var pinPackageLength = new List<SchDataEmbeddedObject>();
                var pinPropagationDelay = new List<SchDataEmbeddedObject>();
                var pinFunctionData = new List<SchDataEmbeddedObject>();
                var pinVerticalMargin = new List<SchDataEmbeddedObject>();

                for (int i = 0; i < baseWarehouseCount; i++)
                {
                    try
                    {
                        RT_SchDataModel.ISchDataObject warehouseObject = BaseWarehouse.Get(i);
                        if (!(warehouseObject is ISchDataComponent component))
                        {
                            continue;
                        }

                        // Pin groups are found by exact library reference; after
                        // FixDuplicatedLibRefs each reference names one component. A component
                        // with no stored group is skipped.
                        var pins = componentPinsList.FirstOrDefault(item => string.Equals(item.Item1, component.GetLibReference()))?.Item2;
                        if (pins == null)
                        {
                            continue;
                        }

                        // The ten lists are reused for each component, so they are cleared first
                        // to keep pins of the previous component out.
                        pinFractionalParts.Clear();
                        pinDescriptions.Clear();
                        pinMiscData.Clear();
                        pinTextData.Clear();
                        pinWideText.Clear();
                        pinSymbolLineWidth.Clear();
                        pinPackageLength.Clear();
                        pinPropagationDelay.Clear();
                        pinFunctionData.Clear();
                        pinVerticalMargin.Clear();

                        int pinsCount = pins.Count;
                        // j is the pin's position within its component and becomes the name of
                        // each embedded object. A pin that needs no data of a kind adds nothing,
                        // so names in a stream can have gaps, e.g. "0" and "3".
                        for (int j = 0; j < pinsCount; j++)
                        {
                            ISchDataPin pin = pins[j];
                            AddPinFractionalPartsData(pin, j, pinFractionalParts);
                            AddPinLongDescriptionData(pin, j, pinDescriptions);
                            AddPinMiscDataData(pin, j, pinMiscData);
                            AddPinCustomTextDisplayData(pin, j, pinTextData);
                            AddPinWideTextData(pin, j, pinWideText);
                            AddPinSymbolLineWidthData(pin, j, pinSymbolLineWidth);
                            AddPinPackageLengthData(pin, j, pinPackageLength);
                            AddPinPropagationData(pin, j, pinPropagationDelay);
                            AddPinFunctionData(pin, j, pinFunctionData);
                            AddPinVerticalMarginData(pin, j, pinVerticalMargin);
                        }

                        WritePinsExtendedData("PinFrac", component, pinFractionalParts);
                        WritePinsExtendedData("PinDesc", component, pinDescriptions);
                        WritePinsExtendedData("PinMiscData", component, pinMiscData);
                        WritePinsExtendedData("PinTextData", component, pinTextData);
                        WritePinsExtendedData("PinWideText", component, pinWideText);
                        WritePinsExtendedData("PinSymbolLineWidth", component, pinSymbolLineWidth);
                        WritePinsExtendedData("PinPackageLength", component, pinPackageLength);
                        WritePinsExtendedData("PinPropagationDelay", component, pinPropagationDelay);
                        WritePinsExtendedData("PinFunctionData", component, pinFunctionData);
                        WritePinsExtendedData("PinVerticalMarginData", component, pinVerticalMargin);
                    }
                    finally
                    {
                        UpdateStatus(1);
                    }
                }
            }
            finally
            {
                FinalizeStatus();
            }
        }

        /// <summary>
        /// Adds an entry only when the X or Y location or the pin length has a fractional part left
        /// over. The entry is 12 bytes: the three fractional parts as 4-byte integers in the
        /// machine's byte order.
        /// </summary>
        private void AddPinFractionalPartsData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            if (PinFitsOnUnit_DXP2004SP1(pin, out int fractionalX, out int fractionalY, out int fractionalLength))
            {
                return;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                byte[] locationX = BitConverter.GetBytes(fractionalX);
                stream.Write(locationX, 0, locationX.Length);

                byte[] locationY = BitConverter.GetBytes(fractionalY);
                stream.Write(locationY, 0, locationY.Length);

                byte[] length = BitConverter.GetBytes(fractionalLength);
                stream.Write(length, 0, length.Length);

                var dataObject = new SchDataEmbeddedObject();
                dataObject.SetData(stream.ToArray());
                dataObject.SetName(index.ToString());
                list.Add(dataObject);
            }
        }

        /// <summary>
        /// The first 254 characters are not stored here; only the rest is stored, as ASCII.
        /// Example: a 300-character description stores characters 254 to 299, 46 bytes plus the
        /// 4-byte length prefix. Characters outside ASCII are replaced by the encoder.
        /// </summary>
        private void AddPinLongDescriptionData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            const int maxAsciiLength = 254;
            string pinDescription = pin.GetDescription() ?? string.Empty;

            if (pinDescription.Length <= maxAsciiLength)
            {
                return;
            }

            string remainingDescription = pinDescription.Substring(maxAsciiLength, pinDescription.Length - maxAsciiLength);

            var embeddedObject = new SchDataEmbeddedObject();
            WriteStringToDataObject(embeddedObject, Encoding.ASCII, remainingDescription);
            embeddedObject.SetName(index.ToString());
            list.Add(embeddedObject);
        }

        /// <summary>
        /// Stores the pair swap id as a PairSwapID parameter string in UTF-16, only when the pin
        /// has one.
        /// </summary>
        private void AddPinMiscDataData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            if (string.IsNullOrEmpty(pin.GetSwapIdPair()))
            {
                return;
            }

            string encodedData = string.Empty;
            StrUtils.SetParameterValue(ref encodedData, "PairSwapID", pin.GetSwapIdPair());

            var embeddedObject = new SchDataEmbeddedObject();
            WriteStringToDataObject(embeddedObject, Encoding.Unicode, encodedData);
            embeddedObject.SetName(index.ToString());
            list.Add(embeddedObject);
        }

        /// <summary>
        /// Skipped when name and designator both use automatic position and font. Otherwise two
        /// blocks are written, name first and designator second, each built by
        /// WritePinTextDataToStream.
        /// </summary>
        private void AddPinCustomTextDisplayData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            if (pin.GetNamePositionMode() == TPinItemMode.eAutoPLACE
                && pin.GetNameFontMode() == TPinItemMode.eAutoPLACE
                && pin.GetDesignatorPositionMode() == TPinItemMode.eAutoPLACE
                && pin.GetDesignatorFontMode() == TPinItemMode.eAutoPLACE)
            {
                return;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                WritePinTextDataToStream(stream,
                    pin.GetNamePositionMode(), pin.GetNameCustomPositionHorizontalMargin(), pin.GetNameCustomRotationRelative(), pin.GetNameCustomRotationAnchor(),
                    pin.GetNameFontMode(), pin.GetNameCustomFontID(), pin.GetNameCustomColor());

                WritePinTextDataToStream(stream,
                    pin.GetDesignatorPositionMode(), pin.GetDesignatorCustomPositionHorizontalMargin(), pin.GetDesignatorCustomRotationRelative(), pin.GetDesignatorCustomRotationAnchor(),
                    pin.GetDesignatorFontMode(), pin.GetDesignatorCustomFontID(), pin.GetDesignatorCustomColor());

                var embeddedObject = new SchDataEmbeddedObject();
                embeddedObject.SetData(stream.ToArray());
                embeddedObject.SetName(index.ToString());
                list.Add(embeddedObject);
            }
        }

        /// <summary>
        /// Each text property is added only when NeedToSaveParameter accepts it (254 characters or
        /// more, or a symbol outside ANSI). If none qualifies, no entry is made. A long description
        /// therefore appears both here in full and in PinDesc as its tail.
        /// </summary>
        private void AddPinWideTextData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            string parameters = string.Empty;

            TryToSetParameterValue(ref parameters, "Desc", pin.GetDescription());
            TryToSetParameterValue(ref parameters, "Name", pin.GetName());
            TryToSetParameterValue(ref parameters, "Desig", pin.GetDesignator());
            TryToSetParameterValue(ref parameters, "SwapId", pin.GetSwapIdPin());
            TryToSetParameterValue(ref parameters, "SwapIDPart", pin.GetSwapIdPartAndPartPin());
            TryToSetParameterValue(ref parameters, "DefValue", pin.GetDefaultValue());

            if (string.IsNullOrEmpty(parameters))
            {
                return;
            }

            var embeddedObject = new SchDataEmbeddedObject();
            WriteStringToDataObject(embeddedObject, Encoding.Unicode, parameters);
            embeddedObject.SetName(index.ToString());
            list.Add(embeddedObject);
        }

        private void AddPinSymbolLineWidthData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            // The width is cast to int and a value of 0 means nothing is stored.
            int symbolLineWidth = (int)pin.GetSymbolLineWidth();
            if (symbolLineWidth == 0)
            {
                return;
            }

            string parameters = string.Empty;
            StrUtils.SetParameterValue(ref parameters, "SymBol_LineWidth", symbolLineWidth.ToString());

            var embeddedObject = new SchDataEmbeddedObject();
            WriteStringToDataObject(embeddedObject, Encoding.Unicode, parameters);
            embeddedObject.SetName(index.ToString());
            list.Add(embeddedObject);
        }

        private void AddPinPackageLengthData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            int pinPackageLength = pin.GetPinPackageLength();
            if (pinPackageLength == 0)
            {
                return;
            }

            string parameters = string.Empty;
            StrUtils.SetParameterValue(ref parameters, "PinPackageLength", pinPackageLength.ToString());

            var embeddedObject = new SchDataEmbeddedObject();
            WriteStringToDataObject(embeddedObject, Encoding.Unicode, parameters);
            embeddedObject.SetName(index.ToString());
            list.Add(embeddedObject);
        }

        private void AddPinPropagationData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            // Only an exact zero delay is skipped; any other value is stored as text formatted by
            // StrUtils.DelayToString.
            double propagationDelay = pin.GetPropagationDelay();
            if (propagationDelay == 0)
            {
                return;
            }

            string parameters = string.Empty;
            StrUtils.SetParameterValue(ref parameters, "PinPropagationDelay", StrUtils.DelayToString(propagationDelay));

            var embeddedObject = new SchDataEmbeddedObject();
            WriteStringToDataObject(embeddedObject, Encoding.Unicode, parameters);
            embeddedObject.SetName(index.ToString());
            list.Add(embeddedObject);
        }

        private void AddPinFunctionData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            string parameters = string.Empty;

            // Appends to the enclosing parameters string. Functions are read with 1-based indexes.
            // Example: two selected functions give PinSelectedFunctionsCount=2,
            // PinSelectedFunction1 and PinSelectedFunction2, and the defined functions follow with
            // their own names.
            void AddFunctionData(ISchDataPinFunctions pinFunctions, string functionsCountArgument, string functionArgument)
            {
                int functionCount = pinFunctions.GetFunctionCount();
                if (functionCount <= 0)
                {
                    return;
                }

                StrUtils.SetParameterValue(ref parameters, functionsCountArgument, functionCount.ToString());

                for (int currentFunctionIndex = 1; currentFunctionIndex <= functionCount; currentFunctionIndex++)
                {
                    string currentFunction = pinFunctions.GetFunction(currentFunctionIndex);
                    StrUtils.SetParameterValue(ref parameters, functionArgument + currentFunctionIndex.ToString(), currentFunction);
                }
            }

            ISchDataPinFunctions selectedFunctions = pin.GetSelectedFunctions();
            ISchDataPinFunctions definedFunctions = pin.GetDefinedFunctions();

            AddFunctionData(selectedFunctions, "PinSelectedFunctionsCount", "PinSelectedFunction");
            AddFunctionData(definedFunctions, "PinDefinedFunctionsCount", "PinDefinedFunction");

            if (string.IsNullOrEmpty(parameters))
            {
                return;
            }

            var embeddedObject = new SchDataEmbeddedObject();
            WriteStringToDataObject(embeddedObject, Encoding.Unicode, parameters);
            embeddedObject.SetName(index.ToString());
            list.Add(embeddedObject);
        }

        /// <summary>
        /// A margin is stored only for the parts (designator, name) whose position mode is custom;
        /// the value is read either way.
        /// </summary>
        private void AddPinVerticalMarginData(ISchDataPin pin, int index, List<SchDataEmbeddedObject> list)
        {
            string parameters = string.Empty;

            int designatorVerticalMargin = pin.GetDesignatorCustomPositionVerticalMargin();
            if (pin.GetDesignatorPositionMode() == TPinItemMode.ePinItemMode_Custom)
            {
                StrUtils.SetParameterValue(ref parameters, "PinDesignatorVerticalMargin", designatorVerticalMargin.ToString());
            }

            int nameVerticalMargin = pin.GetNameCustomPositionVerticalMargin();
            if (pin.GetNamePositionMode() == TPinItemMode.ePinItemMode_Custom)
            {
                StrUtils.SetParameterValue(ref parameters, "PinNameVerticalMargin", nameVerticalMargin.ToString());
            }

            if (string.IsNullOrEmpty(parameters))
            {
                return;
            }

            var embeddedObject = new SchDataEmbeddedObject();
            WriteStringToDataObject(embeddedObject, Encoding.Unicode, parameters);
            embeddedObject.SetName(index.ToString());
            list.Add(embeddedObject);
        }

        /// <summary>
        /// Writes one stream named after the data kind into the component's section. It holds a
        /// RECORD/HEADER/Weight header, then each embedded object preceded by a BINARY instruction,
        /// then a closing RECORD. An empty list writes no stream at all.
        /// </summary>
        private void WritePinsExtendedData(string streamName, ISchDataComponent component, List<SchDataEmbeddedObject> list)
        {
            if (!list.Any())
            {
                return;
            }

            string sectionName = componentSectionKeyList.GetKey(component.GetLibReference());
            Serializer.StartStream(sectionName, streamName);
            Serializer.Export_Instruction(Convert.ToByte(TBinInstructions.RECORD), "RECORD");
            Serializer.Export_String(streamName, "HEADER");
            Serializer.Export_LongInt(list.Count, "Weight");

            foreach (var embeddedObject in list)
            {
                Serializer.Export_Instruction(Convert.ToByte(TBinInstructions.BINARY), "BINARY");
                embeddedObject.ExportToFile(Serializer);
            }

            Serializer.Export_Instruction(Convert.ToByte(TBinInstructions.RECORD), "RECORD");
            Serializer.EndStream();
        }

        private void WriteAdditionalWarehouseHeader()
        {
            Serializer.StartStream(string.Empty, "LibAdditional");

            try
            {
                Serializer.Export_Instruction(Convert.ToByte(TBinInstructions.RECORD), "RECORD");
                Serializer.Export_String(GetHeader(), "HEADER");
                // Weight counts every object in the additional warehouse, including any that are
                // not containers.
                Serializer.Export_LongInt(AdditionalWarehouse.Count(), "Weight");
            }
            finally
            {
                Serializer.EndStream();
            }
        }

        /// <summary>
        /// Walks the base warehouse's components in order and takes additional objects from one
        /// shared cursor while they belong to the current component. The additional warehouse must
        /// therefore list objects grouped by component in the same order. Each component gets an
        /// Additional stream even when it takes nothing.
        /// </summary>
        private void WriteAdditionalWarehouseData()
        {
            int additionalCount = AdditionalWarehouse.Count();
            InitializeStatus(GetStatusCommonString(), additionalCount);

            try
            {
                var additionalWarehouseCount = 0;

                for (int i = 0, j = BaseWarehouse.Count(); i < j; i++)
                {
                    if (BaseWarehouse.Get(i) is ISchDataComponent component)
                    {
                        var index = i;
                        // cnt is the cursor position where this component's group starts. Owner
                        // indexes that point into the additional list are made relative to it, and
                        // the rest are made relative to the component's base index. Example: a
                        // component at base index 4 whose group starts at 7 turns owner 8 into 1
                        // and owner 4 into 0.
                        var cnt = additionalWarehouseCount;
                        string sectionName = componentSectionKeyList.GetKey(component.GetLibReference());
                        Serializer.StartStream(sectionName, "Additional");

                        try
                        {
                            while (additionalWarehouseCount < additionalCount)
                            {
                                if (AdditionalWarehouse.Get(additionalWarehouseCount) is ISchDataContainer additionalObject)
                                {
                                    // The first object that does not belong to this component ends
                                    // its group; the cursor stays on it so the next component can
                                    // take it.
                                    if (!ObjectInComponent(additionalObject, component))
                                    {
                                        break;
                                    }

                                    if (additionalObject.GetOwnerIndexForSaveAdditionalList())
                                    {
                                        additionalObject.SetOwnerIndexForSave(additionalObject.GetOwnerIndexForSave() - cnt);
                                    }
                                    else
                                    {
                                        additionalObject.SetOwnerIndexForSave(additionalObject.GetOwnerIndexForSave() - index);
                                    }

                                    int binCode = SchDataUtils.GetBinaryCodeForObject(additionalObject);
                                    var binCodeEx = (binCode > 255) ? (byte)TBinInstructions.RECORDEX : (byte)binCode;
                                    Serializer.Export_Instruction(binCodeEx, "RECORD");
                                    if (binCodeEx == (byte)TBinInstructions.RECORDEX)
                                    {
                                        Serializer.Export_InstructionEx(binCode, "RECORDEX");
                                    }

                                    FileFormat.ExportToFile(Serializer, additionalObject);
                                }
                                // Objects that are not containers are passed over but still
                                // advance the cursor and the status.
                                additionalWarehouseCount += 1;
                                UpdateStatus(1);
                            }
                        }
                        finally
                        {
                            // In a finally block, so the stream is closed with a RECORD even if
                            // writing an object throws.
                            Serializer.Export_Instruction(Convert.ToByte(TBinInstructions.RECORD), "RECORD");
                            Serializer.EndStream();
                        }
                    }
                }
            }
            finally
            {
                FinalizeStatus();
            }
        }

        protected override void FixBaseWarehouse()
        {
            FixDuplicatedLibRefs();
        }

        /// <summary>
        /// The header must come first, because it registers the section keys that the data step
        /// looks up.
        /// </summary>
        protected override void WriteBaseWarehouse()
        {
            WriteBaseWarehouseHeader();
            WriteBaseWarehouseData();
        }

        protected override void WriteExtendedWarehouse()
        {
            base.WriteExtendedWarehouse();

            // The base class's extended data is written first, and then the per-component pin
            // streams.
            PrepareAndWritePinsExtendedData();
        }

        protected override void WriteAdditionalWarehouse()
        {
            // With nothing in the additional warehouse, not even the LibAdditional header stream
            // is written.
            if (AdditionalWarehouse.Count() == 0)
            {
                return;
            }

            WriteAdditionalWarehouseHeader();
            WriteAdditionalWarehouseData();
        }


        /// <summary>
        /// Follows the owner chain upward from the object's owner, so the object itself is not
        /// tested. Because both are interface references, == compares identity. A direct child and
        /// a deeper descendant both count.
        /// </summary>
        private bool ObjectInComponent(ISchDataObject obj, ISchDataComponent component)
        {
            ISchDataObject comp = component;

            for (ISchDataObject parent = obj.GetOwnerContainer(); parent != null; parent = parent.GetOwnerContainer())
            {
                if (parent == comp)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Before clearing, HiddenNetName and PinUniqueId parameters (matched ignoring case) are
        /// removed from the pins that own them. A parameter owned by something other than a pin is
        /// left in place.
        /// </summary>
        protected override void ClearBaseWarehouse()
        {
            for (int i = 0, j = BaseWarehouse.Count(); i < j; i++)
            {
                if (BaseWarehouse.Get(i) is ISchDataParameter parameter)
                {
                    if (string.Equals(parameter.GetName(), "HiddenNetName", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(parameter.GetName(), "PinUniqueId", StringComparison.OrdinalIgnoreCase))
                    {
                        if (parameter.GetOwnerContainer() is ISchDataPin pin)
                        {
                            pin.Remove(parameter);
                        }
                    }
                }
            }

            BaseWarehouse.Clear();
        }

        /// <summary>
        /// Returns true when the X location, Y location and pin length all have a zero fractional
        /// part. The out values always receive the three fractional parts, so the caller can write
        /// them when the result is false.
        /// </summary>
        private bool PinFitsOnUnit_DXP2004SP1(ISchDataPin pin, out int locationX, out int locationY, out int length)
        {
            var unitSpace = 1;

            int fractionalPart;
            SchDataUtils.GetWholeAndFractionalPart_DXP2004SP2_To_DXP2004SP1(pin.GetLocation().X, out _, out fractionalPart);
            locationX = fractionalPart;
            bool ok = unitSpace != 0 && locationX == 0;

            SchDataUtils.GetWholeAndFractionalPart_DXP2004SP2_To_DXP2004SP1(pin.GetLocation().Y, out _, out fractionalPart);
            locationY = fractionalPart;
            ok = ok && locationY == 0;

            SchDataUtils.GetWholeAndFractionalPart_DXP2004SP2_To_DXP2004SP1(pin.GetPinLength(), out _, out fractionalPart);
            length = fractionalPart;
            return ok && length == 0;
        }

        /// <summary>
        /// Data layout is a 4-byte length in bytes, then the encoded bytes. Example: "AB" in UTF-16
        /// is 4 bytes, so the data is 8 bytes with a prefix of 4.
        /// </summary>
        private void WriteStringToDataObject(SchDataEmbeddedObject dataObject, Encoding encoding, string value)
        {
            using (var stream = new MemoryStream())
            {
                byte[] bytes = encoding.GetBytes(value);
                byte[] bytesLength = BitConverter.GetBytes(bytes.Length);
                stream.Write(bytesLength, 0, bytesLength.Length);
                stream.Write(bytes, 0, bytes.Length);
                dataObject.SetData(stream.ToArray());
            }
        }

        private void WritePinTextDataToStream(
            Stream stream,
            TPinItemMode positionMode, int customHorizontalMargin, TRotationBy90 customRotationRelative, TPinTextRotationAnchor customRotationAnchor,
            TPinItemMode fontMode, int customFontID, uint customColor)
        {
            // The first byte holds flags for which custom values follow plus the relative rotation
            // bits. Only the anchor's presence flag is written; its value is not stored in this
            // block.
            byte options = 0;

            if (positionMode == TPinItemMode.ePinItemMode_Custom)
            {
                options |= (byte)TPinDataIsAvailableFlags.PositionMode_Available;

                if (customRotationAnchor != TPinTextRotationAnchor.eRotateByAutoPosition)
                {
                    options |= (byte)TPinDataIsAvailableFlags.RotationAnchor_Available;
                }

                // The rotation value is shifted into bits from 2 up and cut to the mask. Example:
                // a value of 1 becomes 4 before masking.
                options |= (byte)(((byte)customRotationRelative << 2) & (byte)TPinDataIsAvailableFlags.CustomRelativeRotation_Mask);
            }

            if (fontMode == TPinItemMode.ePinItemMode_Custom)
            {
                options |= (byte)TPinDataIsAvailableFlags.FontMode_Available;
            }

            stream.WriteByte(options);

            // The block is 1 byte, plus 4 for the margin when position is custom, plus 2 for the
            // font id and 4 for the colour when font is custom, so 1, 5, 7 or 11 bytes.
            if (positionMode == TPinItemMode.ePinItemMode_Custom)
            {
                byte[] customTextMarginHorizontalValueBytes = BitConverter.GetBytes(customHorizontalMargin);
                stream.Write(customTextMarginHorizontalValueBytes, 0, customTextMarginHorizontalValueBytes.Length);
            }

            if (fontMode == TPinItemMode.ePinItemMode_Custom)
            {
                // A font id above the font manager's count is replaced by 1 before being
                // translated and written as a 2-byte value.
                int customFontIDValue = customFontID > SchDataFontManager.Instance.GetFontCount() ? 1 : customFontID;
                byte[] customFontIDValueBytes = BitConverter.GetBytes((short)SchDataFontManager.Instance.GetFontIDOutTranslator(customFontIDValue));
                stream.Write(customFontIDValueBytes, 0, customFontIDValueBytes.Length);

                byte[] customFontColorValueBytes = BitConverter.GetBytes(customColor);
                stream.Write(customFontColorValueBytes, 0, customFontColorValueBytes.Length);
            }
        }

        /// <summary>
        /// Only non-empty values of at least 254 characters, or with a symbol outside ANSI, count.
        /// Example: a 253-character plain name is not saved here, while a 254-character one is.
        /// </summary>
        private bool NeedToSaveParameter(string value)
        {
            return !string.IsNullOrEmpty(value) &&
                    (value.Length >= 254 || StrUtils.HasNonAnsiSymbols(value));
        }

        private void TryToSetParameterValue(ref string parameters, string name, string value)
        {
            if (NeedToSaveParameter(value))
            {
                StrUtils.SetParameterValue(ref parameters, name, value);
            }
        }

        /// <summary>
        /// Both status texts show only the file name, without its directory.
        /// </summary>
        private string GetStatusCommonString() => "Saving " + Path.GetFileName(FileName) + " (Version 5.0)";

        private string GetStatusPinString() => "Updating Pin Data " + Path.GetFileName(FileName) + " (Version 5.0)";
    }
}
