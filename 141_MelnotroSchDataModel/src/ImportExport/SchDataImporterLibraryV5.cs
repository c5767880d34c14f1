/*
 * Reads a version 5 schematic library file into a library document, either the whole file (Run) or
 * one component chosen by library reference (Run(string)). The file header sets library
 * properties, then component records are read into baseWarehouse, whose slot positions are what
 * stored owner indices point at. Embedded blobs from the Storage stream, objects from each
 * component's Additional stream and the per-pin extended streams are read next, and they patch
 * images, owners and pins that were already placed in baseWarehouse. That dependency fixes the
 * order of the steps. An after-import event then carries both warehouses to the event handler, and
 * ClearData empties every shared list in a finally block so the next run starts empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.ImageCache;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Serialization;
using Melnotro.Sch.DataModel.Serialization.Types;
using Melnotro.Sch.Interfaces.Objects;
using OccAdaptor.Common;
using OccAdaptor.Schematic;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel.ImportExport.Types;
using Melnotro.Sch.DataModel.Interfaces;

namespace Melnotro.Sch.DataModel.ImportExport
{
    /// <summary>
    /// Reuses Serializer, FileFormat, Document, EventHandler and the status helpers of
    /// SchDataImporterLibrary. The four working lists declared below hold data only for the span of
    /// one Run call.
    /// </summary>
    public class SchDataImporterLibraryV5 : SchDataImporterLibrary
    {
        /// <summary>
        /// Record codes compared against instruction bytes read from the streams. NoObjectCode ends
        /// a component's record list, and EmbeddedObjectCode marks an entry that carries an
        /// embedded data blob.
        /// </summary>
        private const byte NoObjectCode = 0;
        private const byte EmbeddedObjectCode = 208;
        /// <summary>
        /// Records with either harness code are skipped when the Additional streams are read. No
        /// object is created for them and they are not counted.
        /// </summary>
        private const byte HarnessPortCode = 230;
        private const byte HarnessEntryCode = 231;
        /// <summary>
        /// Marks a record whose real code follows as an extended instruction. Only the
        /// single-component path reads that code, with Import_InstructionEx.
        /// </summary>
        private const byte FSObjectCode = 254;

        /// <summary>
        /// Flat list of imported objects in stream order. Ignored records keep a null slot, so that
        /// stored owner indices, once offset, land on the right entry.
        /// </summary>
        private readonly ISchDataObjectList baseWarehouse;
        /// <summary>
        /// Embedded blobs read from the Storage stream. ProcessImportedExtendedWarehouse matches
        /// them to embedded images by name.
        /// </summary>
        private readonly List<SchDataEmbeddedObject> extendedWarehouse;
        /// <summary>
        /// Objects from the components' Additional streams. An owner index here may point into this
        /// list or into baseWarehouse, depending on the object's GetOwnerIndexForSaveAdditionalList
        /// flag.
        /// </summary>
        private readonly ISchDataObjectList additionalWarehouse;
        /// <summary>
        /// Maps a component library reference to the section whose Additional, pin and Data streams
        /// belong to it. It is loaded from the SectionKeys stream before any per-component stream
        /// is opened.
        /// </summary>
        private readonly SchDataComponentSectionKeyList componentSectionKeyList;
        private readonly ISchDataLibrary library;

        /// <summary>
        /// When no library is passed, a new SchDataLibrary with the eSchLib id becomes the document
        /// handed to the base class.
        /// </summary>
        public SchDataImporterLibraryV5(ISchDataLibrary library, string fileName, ISchDataSerializer serializer, IDataModelEventHandler eventHandler)
            : base(library ?? new SchDataLibrary(null, TObjectId.eSchLib), fileName, serializer, eventHandler)
        {
            // Taken back from Document rather than from the parameter, so it also covers the
            // library created on the line above. It is null if Document is not an ISchDataLibrary.
            this.library = this.Document as ISchDataLibrary;

            baseWarehouse = new SchDataObjectList();
            extendedWarehouse = new List<SchDataEmbeddedObject>();
            additionalWarehouse = new SchDataObjectList();
            componentSectionKeyList = new SchDataComponentSectionKeyList();
        }

        #region SchDataImporterLibrary overrides

        /// <summary>
        /// Full import: the base run, then the base, extended and additional warehouses in that
        /// order, then the after-import event. Each later step looks up components, images or
        /// owners placed in baseWarehouse by the earlier ones.
        /// </summary>
        public override void Run()
        {
            base.Run();

            try
            {
                ImportBaseWarehouse();
                ImportExtendedWarehouse();
                ImportAdditionalWarehouse();
                UpdateDocumentAfterImport();
            }
            finally
            {
                // Runs even when a step throws, so no partly filled list carries over into the
                // next import.
                ClearData();
            }
        }

        /// <summary>
        /// Imports a single component found by library reference or alias. The other warehouses are
        /// read only when it was found, and null is returned otherwise.
        /// </summary>
        public override ISchDataComponent Run(string libraryReference)
        {
            try
            {
                ISchDataComponent component = ReadBaseWarehouseForSingleComponent(libraryReference);
                if (component != null)
                {
                    ImportExtendedWarehouse();
                    ImportAdditionalWarehouse();
                    UpdateDocumentAfterImport();
                }

                return component;
            }
            finally
            {
                ClearData();
            }
        }

        protected override TFileFormatVersion GetVersion()
        {
            return TFileFormatVersion.FFV_V5;
        }

        #endregion SchDataImporterLibrary overrides

        #region FontIdTranslator methods

        /// <summary>
        /// Uses the translator owned by the serializer when it is a SchDataSerializer, and
        /// otherwise falls back to the font manager's shared input translator. The result maps
        /// stored font ids in PinTextData.
        /// </summary>
        private FontIdTranslator GetFontIdTranslator()
        {
            if (!(Serializer is SchDataSerializer schSerializer))
                return SchDataFontManager.Instance.FontIdInTranslator;

            return schSerializer.GetFontIdTranlator();
        }

        #endregion FontIdTranslator methods

        #region Read warehouses methods

        private void ImportBaseWarehouse()
        {
            ReadBaseWarehouse();
            ProcessImportedBaseWarehouse();
        }

        /// <summary>
        /// Pin extended data is read last, after images are processed, because it walks the
        /// components already in baseWarehouse.
        /// </summary>
        private void ImportExtendedWarehouse()
        {
            ReadExtendedWarehouse();
            ProcessImportedExtendedWarehouse();
            ReadAndProcessPinsExtendedData();
        }

        private void ImportAdditionalWarehouse()
        {
            ReadAdditionalWareHouse();
        }

        /// <summary>
        /// Hook for derived importers to remap a record code before an object is created. Here it
        /// returns the code unchanged, and ReadBaseWarehouse applies it to every code it reads.
        /// </summary>
        protected virtual byte SubstituteInstruction(byte instruction)
        {
            return instruction;
        }

        #endregion Read warehouses methods

        #region Read and Update methods

        #region Base methods

        /// <summary>
        /// Walks the Data streams one by one. Each stream holds a top-level record, and when that
        /// record is a component, the child records that follow it up to NoObjectCode. Children get
        /// their owner index rebased and are linked to their owner in baseWarehouse.
        /// </summary>
        private void ReadBaseWarehouse()
        {
            // The header's weight is used as the status total for this loop.
            ImportLibrary(out int baseObjectCount);

            // Section keys are loaded before the Data loop because the Additional and pin steps
            // later resolve each component's section through this list.
            componentSectionKeyList.Load(Serializer, string.Empty, "SectionKeys");

            InitializeStatus(GetStatusCommonString(), baseObjectCount);
            try
            {
                // Without any Data stream nothing is read, and the finally block still closes the
                // status.
                if (!Serializer.FindFirstStream("Data"))
                    return;

                byte instruction = 0;
                var localComponentCounter = 0;
                do
                {
                    Serializer.Import_Instruction(ref instruction, "RECORD");
                    int instructionVal = SubstituteInstruction(instruction);
                    ISchDataObject currentObject = CreateObject(instructionVal);
                    FileFormat.ImportFromFile(Serializer, currentObject);
                    baseWarehouse.Add(currentObject);

                    // Inside a do-while, continue jumps to FindNextStream, so a stream whose first
                    // record is not a component adds only that object.
                    if (currentObject is not ISchDataComponent component)
                        continue;

                    // The component's reference location and orientation are reset before it is
                    // added to the library.
                    component.ResetReferenceLocation();
                    component.ResetOrientation();
                    library.AddComponent(component);

                    // Counter value at the component's own record. Text-format owner indices of
                    // its children are relative to it; for example, startIndex 5 and a stored
                    // owner 0 give 5.
                    int startIndex = localComponentCounter;
                    localComponentCounter++;
                    Serializer.Import_Instruction(ref instruction, "RECORD");
                    instructionVal = SubstituteInstruction(instruction);
                    while (instructionVal != NoObjectCode)
                    {
                        currentObject = CreateObject(instructionVal);
                        FileFormat.ImportFromFile(Serializer, currentObject);

                        // The null slot keeps later indices aligned, since localComponentCounter
                        // still advances for this record.
                        if (currentObject.GetIgnoreOnLoad())
                        {
                            baseWarehouse.Add(null);
                        }
                        else
                        {
                            currentObject = UpdateObjectAfterImport(currentObject);
                            baseWarehouse.Add(currentObject);

                            // The binary format stores owner indices one higher, so a stored 1
                            // becomes 0. Other formats add startIndex.
                            if (Serializer.GetSerializerType() == TSerializerType.eSerializeBinary)
                                currentObject.SetOwnerIndexForSave(currentObject.GetOwnerIndexForSave() - 1);
                            else
                                currentObject.SetOwnerIndexForSave(currentObject.GetOwnerIndexForSave() + startIndex);

                            // if current object is Border - outIndex won't be counted (there is only one border per document)
                            // if this border has count more than last object - set it to startIdx for avoid crash
                            if (currentObject.GetObjectID() != TObjectId.eBorder)
                                if (currentObject.GetOwnerIndexForSave() < 0 ||
                                    currentObject.GetOwnerIndexForSave() >= baseWarehouse.Count())
                                    currentObject.SetOwnerIndexForSave(startIndex);

                            // Resolves the owner index against baseWarehouse, which already holds
                            // this object, so an index equal to its own slot passes the range
                            // check above.
                            currentObject.UpdateOwner(baseWarehouse);
                        }

                        // Counts every child record, ignored ones included, so startIndex of the
                        // next component matches its position.
                        localComponentCounter++;
                        UpdateStatus(1);

                        // In binary mode a peeked value of 1 ends this component's child loop
                        // before another record instruction is imported.
                        if (Serializer.GetSerializerType() == TSerializerType.eSerializeBinary)
                        {
                            int endOfComponentCode = 0;

                            Serializer.Peek_Instruction(ref endOfComponentCode, "RECORD");

                            if (endOfComponentCode == 1)
                                break;
                        }

                        Serializer.Import_Instruction(ref instruction, "RECORD");
                        instructionVal = SubstituteInstruction(instruction);
                    }
                } while (Serializer.FindNextStream());

                // Closes the stream enumeration started by FindFirstStream, then ends the current
                // stream.
                Serializer.FindCloseStream();

                Serializer.EndStream();
            }
            finally
            {
                FinalizeStatus();
            }
        }

        /// <summary>
        /// Reads the file header, resolves the reference through aliases, then imports only that
        /// component's Data stream. Owner indices are used as stored here, without the offsets
        /// applied in ReadBaseWarehouse.
        /// </summary>
        private ISchDataComponent ReadBaseWarehouseForSingleComponent(string libraryReference)
        {
            ImportLibrary(out _);

            componentSectionKeyList.Load(Serializer, string.Empty, "SectionKeys");

            // The first section lookup uses the name as given, which may be an alias. The resolved
            // name is looked up again before the Data stream is opened.
            string section = componentSectionKeyList.GetKey(libraryReference);
            string newReference = GetLibraryReferenceByAliasName(libraryReference, section);

            if (string.IsNullOrEmpty(newReference))
                return null;

            section = componentSectionKeyList.GetKey(newReference);
            Serializer.StartStream(section, "Data");

            byte instruction = 0;
            Serializer.Import_Instruction(ref instruction, "RECORD");
            // If the first record is not a component, nothing more is read and null is returned
            // after EndStream.
            ISchDataComponent component = CreateObject(instruction) as ISchDataComponent;
            if (component != null)
            {
                FileFormat.ImportFromFile(Serializer, component);
                baseWarehouse.Add(component);
                Serializer.Import_Instruction(ref instruction, "RECORD");
                while (instruction != NoObjectCode)
                {
                    int instructionVal = 0;

                    // FSObjectCode means the byte is only a marker and the actual code is the
                    // following extended instruction.
                    if (instruction == FSObjectCode)
                        Serializer.Import_InstructionEx(ref instructionVal, "RECORDEX");
                    else
                        instructionVal = instruction;

                    ISchDataObject currentObject = CreateObject(instructionVal);

                    FileFormat.ImportFromFile(Serializer, currentObject);

                    currentObject = UpdateObjectAfterImport(currentObject);
                    baseWarehouse.Add(currentObject);
                    currentObject.UpdateOwner(baseWarehouse);

                    Serializer.Import_Instruction(ref instruction, "RECORD");
                }

                // The component is validated, its primitive access updated and its location and
                // orientation reset only after all children are linked.
                component.ValidateImplementationsCurrentState();
                component.UpdatePrimitivesAccessibility();
                component.ResetReferenceLocation();
                component.ResetOrientation();
            }

            Serializer.EndStream();
            return component;
        }

        #endregion Base methods

        #region Extended methods

        /// <summary>
        /// Reads the Storage stream: a header record, a header string and a weight that counts the
        /// entries that follow. Each entry starts with an instruction byte, and only entries with
        /// EmbeddedObjectCode carry an embedded object that is imported.
        /// </summary>
        private void ReadExtendedWarehouse()
        {
            try
            {
                Serializer.StartStream(string.Empty, "Storage");
            }
            catch
            {
                return; // we can have documents which have embedded stream and haven't storage
            }

            byte instruction = 0;

            // These header reads must match the stream layout in this order; their values other
            // than weight are not used.
            Serializer.Import_Instruction(ref instruction, "RECORD");
            string headerStream = string.Empty;
            Serializer.Import_String(ref headerStream, "HEADER");
            int weight = 0;
            Serializer.Import_LongInt(ref weight, "Weight");
            InitializeStatus(GetStatusCommonString(), weight);
            try
            {
                for (int i = 0; i < weight; i++)
                {
                    // Entries with any other code consume only this instruction byte but still
                    // advance the status.
                    Serializer.Import_Instruction(ref instruction, "BINARY");

                    if (instruction == EmbeddedObjectCode)
                    {
                        SchDataEmbeddedObject embeddedObject = new SchDataEmbeddedObject();
                        embeddedObject.ImportFromFile(Serializer);
                        extendedWarehouse.Add(embeddedObject);
                    }

                    UpdateStatus(1);
                }
            }
            finally
            {
                FinalizeStatus();
            }

            Serializer.EndStream();
        }

        /// <summary>
        /// Reads the optional LibAdditional stream for its status weight. Then, for each component
        /// in baseWarehouse, it reads that component's own Additional stream and links each object
        /// either to a base slot or to an earlier slot in additionalWarehouse.
        /// </summary>
        private void ReadAdditionalWareHouse()
        {
            if (!Serializer.StreamExists(string.Empty, "LibAdditional"))
                return;

            Serializer.StartStream(string.Empty, "LibAdditional");
            try
            {
                byte instruction = 0;
                Serializer.Import_Instruction(ref instruction, "RECORD");
                string headerStream = string.Empty;
                Serializer.Import_String(ref headerStream, "HEADER");
                int weight = 0;
                Serializer.Import_LongInt(ref weight, "Weight");
                InitializeStatus(GetStatusCommonString(), weight);
                try
                {
                    int objectCountInAdditional = 0;
                    // Counted once before the loop; reading Additional streams adds nothing to
                    // baseWarehouse.
                    int baseObjectCount = baseWarehouse.Count();
                    for (int i = 0; i < baseObjectCount; i++)
                    {
                        ISchDataComponent component = baseWarehouse.Get(i) as ISchDataComponent;
                        if (component == null)
                            continue;
                        // Components whose section has no Additional stream are skipped.
                        string section = componentSectionKeyList.GetKey(component.GetLibReference());

                        if (!Serializer.StreamExists(section, "Additional"))
                            continue;

                        Serializer.StartStream(section, "Additional");
                        try
                        {
                            // compStartIdx is the component's index in baseWarehouse, and
                            // objStartIdx is the number of additional slots filled before this
                            // component.
                            int compStartIdx = i;
                            int objStartIdx = objectCountInAdditional;
                            Serializer.Import_Instruction(ref instruction, "RECORD");
                            while (instruction != NoObjectCode)
                            {
                                // Harness entry and port records create no object and do not
                                // advance objectCountInAdditional, so they take no slot.
                                if (instruction != HarnessEntryCode &&
                                    instruction != HarnessPortCode)
                                {
                                    ISchDataObject currentObject = CreateObject(instruction);
                                    FileFormat.ImportFromFile(Serializer, currentObject);

                                    // As in the base warehouse, an ignored object still takes a
                                    // null slot so that relative indices stay aligned.
                                    if (currentObject.GetIgnoreOnLoad())
                                    {
                                        additionalWarehouse.Add(null);
                                    }
                                    else
                                    {
                                        additionalWarehouse.Add(currentObject);

                                        // The flag chooses both the list the owner index points
                                        // into and the base it is relative to. For example, an
                                        // owner 0 under a component at base index 7 becomes 7, or
                                        // objStartIdx when it points into additionalWarehouse.
                                        ISchDataObjectList ownerWarehouse = currentObject.GetOwnerIndexForSaveAdditionalList()
                                            ? additionalWarehouse
                                            : baseWarehouse;
                                        int startIndex = currentObject.GetOwnerIndexForSaveAdditionalList()
                                            ? objStartIdx
                                            : compStartIdx;

                                        currentObject.SetOwnerIndexForSave(
                                            currentObject.GetOwnerIndexForSave() + startIndex);

                                        // An index out of range for the chosen list falls back to
                                        // startIndex: the component itself, or this component's
                                        // first additional slot.
                                        if (currentObject.GetOwnerIndexForSave() < 0 ||
                                            currentObject.GetOwnerIndexForSave() >= ownerWarehouse.Count())
                                            currentObject.SetOwnerIndexForSave(startIndex);

                                        currentObject.UpdateOwner(ownerWarehouse);
                                    }

                                    objectCountInAdditional++;
                                }

                                // The status advances for every record, harness records included.
                                UpdateStatus(1);

                                Serializer.Import_Instruction(ref instruction, "RECORD");
                            }
                        }
                        finally
                        {
                            Serializer.EndStream();
                        }
                    }
                }
                finally
                {
                    FinalizeStatus();
                }
            }
            finally
            {
                Serializer.EndStream();
            }
        }

        #endregion Extended methods

        #region Processing

        /// <summary>
        /// Each component checks its implementations once all base records, children included, are
        /// in place.
        /// </summary>
        private void ProcessImportedBaseWarehouse()
        {
            int baseObjectCount = baseWarehouse.Count();
            for (int i = 0; i < baseObjectCount; i++)
            {
                (baseWarehouse.Get(i) as ISchDataComponent)?.ValidateImplementationsCurrentState();
            }
        }

        /// <summary>
        /// Groups embedded images by file name and orientation, pairs each group with the blob of
        /// the same name from Storage, and passes the result to the image cache. The result is
        /// keyed by stream name, then by orientation.
        /// </summary>
        private void ProcessImportedExtendedWarehouse()
        {
            Dictionary<string, Dictionary<TRotationBy90, (byte[] Data, List<SchDataImage> Images)>> resultImages =
                new Dictionary<string, Dictionary<TRotationBy90, (byte[] Data, List<SchDataImage> Images)>>();
            Dictionary<string, (string EmbeddedStreamName, List<SchDataImage> Images)> imagesInDocument =
                new Dictionary<string, (string EmbeddedStreamName, List<SchDataImage> Images)>(StringComparer.OrdinalIgnoreCase);
            int totalObjectCount = baseWarehouse.Count();

            // read image parameters
            for (int id = 0; id < totalObjectCount; id++)
            {
                if (baseWarehouse.Get(id) is not SchDataImage image)
                    continue;

                if (!image.GetEmbedImage())
                    continue;

                string embeddedStreamName = image.GetFileName();
                TRotationBy90 orientation = image.GetOrientation();
                // Unrotated images are keyed by the bare file name and rotated ones by a composite
                // string. The same file used at two orientations therefore forms two groups.
                string key = orientation == TRotationBy90.eRotate0
                    ? embeddedStreamName
                    : string.Format("FileName={0}|Orientation={1}", embeddedStreamName,
                        SchematicUtils.RotationBy90ToString(orientation));

                // Images sharing a key, compared case-insensitively, share one list, so a single
                // blob serves all of them.
                if (imagesInDocument.TryGetValue(key, out var embeddedToImages))
                {
                    embeddedToImages.Images.Add(image);
                }
                else
                {
                    imagesInDocument.Add(key, (
                        EmbeddedStreamName: embeddedStreamName,
                        Images: new List<SchDataImage> {image}));
                }
            }

            int extendedObjectCount = extendedWarehouse.Count;

            // read embedded image datas
            for (int idx = 0; idx < extendedObjectCount; idx++)
            {
                SchDataEmbeddedObject obj = extendedWarehouse[idx];
                string embeddedObjectName = obj.GetName();
                // The blob name is tried first as an exact key. Otherwise any group with that
                // stream name is taken, for example a rotated-only group whose key is the
                // composite string.
                if (!imagesInDocument.TryGetValue(embeddedObjectName, out var embeddedToImages))
                {
                    embeddedToImages = imagesInDocument.Values.FirstOrDefault(x =>
                        x.EmbeddedStreamName.Equals(embeddedObjectName, StringComparison.OrdinalIgnoreCase));
                    // FirstOrDefault yields a default tuple with a null name when no group
                    // matches, so such blobs are skipped.
                    if (string.IsNullOrEmpty(embeddedToImages.EmbeddedStreamName))
                        continue;
                }

                if (!resultImages.TryGetValue(embeddedToImages.EmbeddedStreamName, out var rotationToEmbeddedData))
                {
                    rotationToEmbeddedData =
                        new Dictionary<TRotationBy90, (byte[] Data, List<SchDataImage> Images)>();
                    resultImages.Add(embeddedToImages.EmbeddedStreamName, rotationToEmbeddedData);
                }

                // The group's orientation is taken from its first image. Only the first blob for a
                // given name and orientation is kept.
                if (!rotationToEmbeddedData.ContainsKey(embeddedToImages.Images.First().GetOrientation()))
                    rotationToEmbeddedData.Add(embeddedToImages.Images.First().GetOrientation(),
                        new(obj.GetData(), embeddedToImages.Images));

                // Removes the exact-name entry, if present, so a later blob with the same name
                // tries the fallback search.
                imagesInDocument.Remove(embeddedObjectName);
            }

            if (resultImages.Count > 0)
                ImageCache.ImageCache.Instance.ProcessFromImport(resultImages);
        }

        /// <summary>
        /// For each component in baseWarehouse, reads each named pin stream from its section and
        /// applies it to the component's pins. The order matters: PinWideText may overwrite a
        /// description built by PinDesc, and PinVerticalMarginData runs after PinTextData, so its
        /// custom position mode wins.
        /// </summary>
        private void ReadAndProcessPinsExtendedData()
        {
            int totalObjectCount = baseWarehouse.Count();

            InitializeStatus(GetStatusPinString(), totalObjectCount);
            try
            {
                for (int i = 0; i < totalObjectCount; i++)
                {
                    ISchDataComponent component = baseWarehouse.Get(i) as ISchDataComponent;
                    if (component != null)
                    {
                        List<ISchDataPin> pinList = GetPinListFromComponent(component);
                        // One list is reused for every stream, and ReadPinsExtendedData clears it
                        // before each read.
                        List<SchDataEmbeddedObject> dataObjectList = new List<SchDataEmbeddedObject>();

                        if (ReadPinsExtendedData("PinFrac", component, dataObjectList))
                        {
                            UpdatePinsFractionalCoords(pinList, dataObjectList);
                        }

                        if (ReadPinsExtendedData("PinDesc", component, dataObjectList))
                        {
                            UpdatePinsLongDescriptions(pinList, dataObjectList);
                        }

                        if (ReadPinsExtendedData("PinMiscData", component, dataObjectList))
                        {
                            UpdatePinsMiscData(pinList, dataObjectList);
                        }

                        if (ReadPinsExtendedData("PinTextData", component, dataObjectList))
                        {
                            UpdatePinsCustomTextDisplay(pinList, dataObjectList);
                        }

                        if (ReadPinsExtendedData("PinWideText", component, dataObjectList))
                        {
                            UpdatePinsWideText(pinList, dataObjectList);
                        }

                        if (ReadPinsExtendedData("PinSymbolLineWidth", component, dataObjectList))
                        {
                            UpdatePinsSymbolLineWidth(pinList, dataObjectList);
                        }

                        if (ReadPinsExtendedData("PinPackageLength", component, dataObjectList))
                        {
                            UpdatePinPackageLengths(pinList, dataObjectList);
                        }

                        if (ReadPinsExtendedData("PinPropagationDelay", component, dataObjectList))
                        {
                            UpdatePinPropagationDelays(pinList, dataObjectList);
                        }

                        if (ReadPinsExtendedData("PinFunctionData", component, dataObjectList))
                        {
                            UpdatePinFunctionData(pinList, dataObjectList);
                        }

                        if (ReadPinsExtendedData("PinVerticalMarginData", component, dataObjectList))
                        {
                            UpdatePinVerticalMarginData(pinList, dataObjectList);
                        }
                    }

                    UpdateStatus(1);
                }
            }
            finally
            {
                FinalizeStatus();
            }
        }

        /// <summary>
        /// Returns false, without opening a stream, when the component's section lacks streamName,
        /// and leaves the list empty in that case. Otherwise the list gets every embedded entry,
        /// whose names are pin indices written as decimal text.
        /// </summary>
        private bool ReadPinsExtendedData(string streamName, ISchDataComponent component, List<SchDataEmbeddedObject> list)
        {
            list.Clear();

            string section = componentSectionKeyList.GetKey(component.GetLibReference());
            if (!Serializer.StreamExists(section, streamName))
                return false;

            Serializer.StartStream(section, streamName);

            byte instruction = 0;

            Serializer.Import_Instruction(ref instruction, "RECORD");
            string headerStream = string.Empty;
            Serializer.Import_String(ref headerStream, "HEADER");
            int weight = 0;
            Serializer.Import_LongInt(ref weight, "Weight");

            // Weight counts the entries. Entries with another code consume only their instruction
            // byte.
            for (int i = 0; i < weight; i++)
            {
                Serializer.Import_Instruction(ref instruction, "BINARY");

                if (instruction != EmbeddedObjectCode)
                    continue;

                SchDataEmbeddedObject embeddedObject = new SchDataEmbeddedObject();
                embeddedObject.ImportFromFile(Serializer);
                list.Add(embeddedObject);
            }

            Serializer.EndStream();
            return true;
        }

        /// <summary>
        /// Collects only first-level pins of the component, in iterator order. Those list positions
        /// are the pin indices named by the extended data entries.
        /// </summary>
        private List<ISchDataPin> GetPinListFromComponent(ISchDataComponent component)
        {
            SchDataIterator iterator = new SchDataIterator(component);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(SchDataConsts.PinObjectSet);

            List<ISchDataPin> result = new List<ISchDataPin>();
            foreach (ISchDataPin pin in iterator)
            {
                result.Add(pin);
            }

            return result;
        }

        #endregion Processing

        /// <summary>
        /// Empties all working lists and the section key map. Both Run overloads call it in their
        /// finally blocks.
        /// </summary>
        private void ClearData()
        {
            baseWarehouse.Clear();
            extendedWarehouse.Clear();
            additionalWarehouse.Clear();
            componentSectionKeyList.ClearAll();
        }

        /// <summary>
        /// Importer should delete primitives which appear in temporary warehouse
        /// </summary>
        private void ClearBaseWarehouse()
        {
            // Nulls slots rather than removing them, so the indices of the other entries stay
            // valid for the after-import event.
            int totalObjectCount = baseWarehouse.Count();
            for (int i = 0; i < totalObjectCount; i++)
            {
                ISchDataObject schObject = baseWarehouse.Get(i);
                if (schObject == null)
                    continue;

                switch (schObject.GetObjectID())
                {
                    // Harness entries, harness entry net items and harness ports are always
                    // dropped.
                    case TObjectId.eHarnessEntry:
                    case TObjectId.eHarnessEntryNetItem:
                    case TObjectId.eHarnessPort:
                        baseWarehouse.Update(i, null);
                        break;

                    // Parameters are dropped only when named DefaultNet, HiddenNetName or
                    // PinUniqueId, compared case-insensitively.
                    case TObjectId.eParameter:
                        string paramName = (schObject as ISchDataParameter).GetName();
                        if (string.Equals(paramName, "DefaultNet", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(paramName, "HiddenNetName", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(paramName, "PinUniqueId", StringComparison.OrdinalIgnoreCase))
                        {
                            baseWarehouse.Update(i, null);
                        }
                        break;
                }
            }
        }

        #endregion Read and Update methods

        #region Helper methods

        /// <summary>
        /// Reads the FileHeader stream fields in their stored order. Weight is returned for use as
        /// a status total, the minor version and a non-empty unique id are set on the library, and
        /// the library's own properties are read last.
        /// </summary>
        private void ImportLibrary(out int weight)
        {
            Serializer.StartStream(string.Empty, "FileHeader");
            byte instruction = 0;
            Serializer.Import_Instruction(ref instruction, "RECORD");
            string headerStream = string.Empty;
            Serializer.Import_String(ref headerStream, "HEADER");
            weight = 0;
            Serializer.Import_LongInt(ref weight, "Weight");
            int prefMinorVersion = 0;
            Serializer.Import_LongInt(ref prefMinorVersion, "MinorVersion");
            library.SetMinorVersion(prefMinorVersion);

            string uniqueId = string.Empty;
            Serializer.Import_String(ref uniqueId, "UniqueID");
            // An empty id leaves the library's existing unique id in place, and the id is applied
            // only when the library implements IUniqueIdOwner.
            if (!string.IsNullOrEmpty(uniqueId))
            {
                if (library is IUniqueIdOwner owner)
                    owner.UpdateUniqueId(uniqueId);
            }

            FileFormat.ImportFromFile(Serializer, library);
            Serializer.EndStream();
        }

        /// <summary>
        /// Resolves a name to a canonical library reference in three tries. First a Redirection
        /// stream in the section gives the target name, then an existing Data stream means the name
        /// is already canonical, and last the FileHeader's component and alias list is scanned.
        /// Returns an empty string when nothing matches.
        /// </summary>
        private string GetLibraryReferenceByAliasName(string aliasName, string section)
        {
            byte instruction = 0;

            if (Serializer.StreamExists(section, "Redirection"))
            {
                Serializer.StartStream(section, "Redirection");
                Serializer.Import_Instruction(ref instruction, "RECORD");
                string referenceName = string.Empty;
                Serializer.Import_DynamicString(ref referenceName, "SectionName");
                return referenceName;
            }

            if (Serializer.StreamExists(section, "Data"))
            {
                return aliasName;
            }

            // The header holds CompCount followed, for each component i, by LibRef{i},
            // AliasCount{i} and keys such as Comp2Alias0 for the aliases.
            Serializer.StartStream(string.Empty, "FileHeader");
            try
            {
                Serializer.Import_Instruction(ref instruction, "RECORD");
                int count = 0;
                Serializer.Import_LongInt(ref count, "CompCount");

                for (int i = 0; i < count; i++)
                {
                    string referenceName = string.Empty;
                    Serializer.Import_DynamicString(ref referenceName, "LibRef" + i.ToString());
                    // A match on either the reference itself or one of its aliases returns the
                    // reference. Comparison ignores case, and the finally block still ends the
                    // stream on return.
                    if (string.Equals(referenceName, aliasName, StringComparison.OrdinalIgnoreCase))
                        return referenceName;

                    int aliasCount = 0;
                    Serializer.Import_ShortInt(ref aliasCount, "AliasCount" + i.ToString());

                    for (int j = 0; j < aliasCount; j++)
                    {
                        string aliasReferenceName = string.Empty;
                        Serializer.Import_DynamicString(ref aliasReferenceName, "Comp" + i + "Alias" + j);
                        if (string.Equals(aliasReferenceName, aliasName, StringComparison.OrdinalIgnoreCase))
                            return referenceName;
                    }
                }
            }
            finally
            {
                Serializer.EndStream();
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates an empty object for a record code, using the document's unit system.
        /// </summary>
        private ISchDataObject CreateObject(int binCode)
        {
            return FileFormatUtils.CreateObjectByBinaryCode(binCode, SchDataUtils.GetUnitSystem(Document));
        }

        /// <summary>
        /// Without an event handler, no slots are nulled and no event is raised.
        /// </summary>
        private void UpdateDocumentAfterImport()
        {
            if (EventHandler != null)
            {
                ClearBaseWarehouse();

                SchDataAfterImportDocumentEvent @event = new SchDataAfterImportDocumentEvent(Document, baseWarehouse, additionalWarehouse);
                EventHandler.HandleEvent(RT_SchDataModel.Consts.cSchDataEventCodeAfterImportDocument, @event);
            }
        }

        /// <summary>
        /// The object returned here is the one stored in the warehouse, so an image parameter's
        /// slot holds the created replacement.
        /// </summary>
        private ISchDataObject UpdateObjectAfterImport(ISchDataObject obj)
        {
            if (obj is SchDataParameter parameter)
            {
                if (parameter.GetIsImageParameter())
                    return ImportExportUtils.CreateImageParameterFromParameter(parameter);
            }

            return obj;
        }

        #endregion

        #region Debug name in save file:  "PinFrac"

        /// <summary>
        /// Reads three 4-byte integers (X fraction, Y fraction, length fraction) in BitConverter's
        /// platform byte order. Empty data yields three zeros.
        /// </summary>
        private void ReadFractionalParts(SchDataEmbeddedObject dataObject, out int locationX, out int locationY, out int length)
        {
            locationX = 0;
            locationY = 0;
            length = 0;

            byte[] data = dataObject.GetData();
            if (data.Length == 0)
                return;

            using (var stream = new MemoryStream(data))
            {
                byte[] intBytes = new byte[sizeof(int)];
                stream.Read(intBytes, 0, intBytes.Length);
                locationX = BitConverter.ToInt32(intBytes, 0);

                intBytes = new byte[sizeof(int)];
                stream.Read(intBytes, 0, intBytes.Length);
                locationY = BitConverter.ToInt32(intBytes, 0);

                intBytes = new byte[sizeof(int)];
                stream.Read(intBytes, 0, intBytes.Length);
                length = BitConverter.ToInt32(intBytes, 0);
            }
        }

        /// <summary>
        /// Adds the fractions to the pin's current location and length. For example, X 100 with
        /// xfrac 3 becomes 103. Entries whose name is not a valid pin index are skipped.
        /// </summary>
        private void UpdatePinsFractionalCoords(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    ReadFractionalParts(dataObject, out int xfrac, out int yfrac, out int lenfrac);

                    ISchDataPin pin = pinList[pinIndex];
                    // The location is read, adjusted and written back through SetLocation.
                    TLocation location = pin.GetLocation();
                    location.X += xfrac;
                    location.Y += yfrac;
                    pin.SetLocation(location);
                    pin.SetPinLength(pin.GetPinLength() + lenfrac);
                }
            }
        }
        #endregion

        #region Debug names in save file: "PinDesc", "PinMiscData", "PinWideText", "PinPackageLength", "PinPropagationDelay"

        /// <summary>
        /// Reads a 4-byte length prefix and decodes that many following bytes with the given
        /// encoding. The prefix passes through Clamp with bounds 0 and the remaining byte count.
        /// Empty data gives an empty string.
        /// </summary>
        void ReadStringFromDataObject(SchDataEmbeddedObject dataObject, System.Text.Encoding encoding, out string value)
        {
            value = string.Empty;

            byte[] data = dataObject.GetData();
            if (data.Length == 0)
                return;

            using (var stream = new MemoryStream(data))
            {
                byte[] intBytes = new byte[sizeof(int)];
                stream.Read(intBytes, 0, intBytes.Length);
                int lengthInBytes = BitConverter.ToInt32(intBytes, 0);
                int availableBytes = (int)(stream.Length - stream.Position);
                lengthInBytes = Melnotro.Sch.Base.Utils.MathHelper.Clamp(lengthInBytes, 0, availableBytes);
                byte[] textBytes = new byte[lengthInBytes];
                stream.Read(textBytes, 0, textBytes.Length);

                value = encoding.GetString(textBytes);
            }
        }

        /// <summary>
        /// Descriptions read as ASCII are appended to the pin's existing description, not assigned.
        /// </summary>
        private void UpdatePinsLongDescriptions(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    ReadStringFromDataObject(dataObject, System.Text.Encoding.ASCII, out string description);

                    ISchDataPin pin = pinList[pinIndex];
                    pin.SetDescription(pin.GetDescription() + description);
                }
            }
        }

        /// <summary>
        /// Reads a UTF-16 parameter string and applies its PairSwapID value, when present, as the
        /// pin's swap id pair.
        /// </summary>
        private void UpdatePinsMiscData(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    ReadStringFromDataObject(dataObject, System.Text.Encoding.Unicode, out string values);

                    string value;
                    if (StrUtils.GetParameterValue(values, "PairSwapID", false, out value))
                        pinList[pinIndex].SetSwapIdPair(value);
                }
            }
        }
        #endregion

        #region Debug name in save file: "PinTextData"

        /// <summary>
        /// Reads serialized information for the name or designator of a multi-content pin.
        /// </summary>
        /// <param name="stream">The stream containing the read stream.</param>
        /// <param name="positionMode">Mode of display position.</param>
        /// <param name="customHorizontalMargin">The custom horizontal margin, only valid if custom position mode.</param>
        /// <param name="customRotationRelative">Rotation angle for custom position mode, only valid if custom position mode.</param>
        /// <param name="customRotationAnchor">Rotation anchor for custom position mode, only valid if custom position mode.</param>
        /// <param name="fontMode">Mode of font mode.</param>
        /// <param name="customFontID">The custom font ID, only valid if custom font mode.</param>
        /// <param name="customColor">The custom color, only valid if custom font mode.</param>
        private void ReadPinTextDataFromStream(Stream stream, out TPinItemMode positionMode, out int customHorizontalMargin, out TRotationBy90 customRotationRelative, out TPinTextRotationAnchor customRotationAnchor, out TPinItemMode fontMode, out int customFontID, out uint customColor)
        {
            // The context byte drives the layout. Bit 0 selects a custom position, bit 1 the
            // anchor, bits 2 and 3 the relative rotation, and bit 4 a custom font. For example,
            // context 0x17 sets custom position, origin anchor and rotation enum value 1, then
            // reads a 4-byte margin, a 2-byte font id and a 4-byte color: 11 bytes in all.
            byte context = (byte)stream.ReadByte();

            // These defaults are what an auto position mode returns.
            customRotationAnchor = TPinTextRotationAnchor.ATOM_PIN_TEXT_ROT_ANCHOR_ORIGIN;
            customRotationRelative = TRotationBy90.eRotate0;
            customHorizontalMargin = 0;

            positionMode = (context & 0x01) == 0 ? TPinItemMode.ePinItemModeAuto : TPinItemMode.ePinItemMode_Custom;
            if (positionMode == TPinItemMode.ePinItemMode_Custom)
            {
                customRotationAnchor = (context & 0x02) == 0 ? TPinTextRotationAnchor.ATOM_PIN_TEXT_ROT_ANCHOR_ENDPOINT : TPinTextRotationAnchor.ATOM_PIN_TEXT_ROT_ANCHOR_ORIGIN;
                customRotationRelative = (TRotationBy90)((context & 0x0C) >> 2);

                byte[] buffer = new byte[sizeof(int)];
                stream.Read(buffer, 0, buffer.Length);
                customHorizontalMargin = BitConverter.ToInt32(buffer, 0);
            }

            // A font id of -1 and color 0 are returned when the font mode is auto.
            customFontID = -1;
            customColor = 0;
            fontMode = (context & 0x10) == 0 ? TPinItemMode.ePinItemModeAuto : TPinItemMode.ePinItemMode_Custom;
            if (fontMode == TPinItemMode.ePinItemMode_Custom)
            {
                byte[] buffer = new byte[sizeof(short)];
                stream.Read(buffer, 0, buffer.Length);
                short fontID = BitConverter.ToInt16(buffer, 0);

                // The stored 16-bit font id is mapped to a current font id through the importer's
                // translator.
                customFontID = SchDataFontManager.Instance.GetFontIDInTranslator(fontID, GetFontIdTranslator());

                buffer = new byte[sizeof(uint)];
                stream.Read(buffer, 0, buffer.Length);
                customColor = BitConverter.ToUInt32(buffer, 0);
            }
        }

        /// <summary>
        /// Each entry holds two consecutive text blocks, name first and designator second, read
        /// from one stream. Custom values are set only when their mode is custom, so an auto mode
        /// leaves stored custom values as they were.
        /// </summary>
        private void UpdatePinsCustomTextDisplay(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    byte[] data = dataObject.GetData();
                    if (data.Length == 0)
                        continue;

                    ISchDataPin pin = pinList[pinIndex];

                    using (MemoryStream stream = new MemoryStream(data))
                    {
                        ReadPinTextDataFromStream(stream, out TPinItemMode positionMode, out int customHorizontalMargin, out TRotationBy90 customRotationRelative, out TPinTextRotationAnchor customRotationAnchor, out TPinItemMode fontMode, out int customFontID, out uint customColor);
                        pin.SetNamePositionMode(positionMode);
                        if (positionMode == TPinItemMode.ePinItemMode_Custom)
                        {
                            pin.SetNameCustomRotationAnchor(customRotationAnchor);
                            pin.SetNameCustomRotationRelative(customRotationRelative);
                            pin.SetNameCustomPositionHorizontalMargin(customHorizontalMargin);
                        }
                        pin.SetNameFontMode(fontMode);
                        if (fontMode == TPinItemMode.ePinItemMode_Custom)
                        {
                            pin.SetNameCustomFontID(customFontID);
                            pin.SetNameCustomColor(customColor);
                        }

                        // Continues from where the name block ended; reading the blocks in the
                        // other order would swap name and designator settings.
                        ReadPinTextDataFromStream(stream, out positionMode, out customHorizontalMargin, out customRotationRelative, out customRotationAnchor, out fontMode, out customFontID, out customColor);
                        pin.SetDesignatorPositionMode(positionMode);
                        if (positionMode == TPinItemMode.ePinItemMode_Custom)
                        {
                            pin.SetDesignatorCustomRotationAnchor(customRotationAnchor);
                            pin.SetDesignatorCustomRotationRelative(customRotationRelative);
                            pin.SetDesignatorCustomPositionHorizontalMargin(customHorizontalMargin);
                        }
                        pin.SetDesignatorFontMode(fontMode);
                        if (fontMode == TPinItemMode.ePinItemMode_Custom)
                        {
                            pin.SetDesignatorCustomFontID(customFontID);
                            pin.SetDesignatorCustomColor(customColor);
                        }
                    }
                }
            }
        }
        #endregion

        #region Debug names in save file: "PinWideText"

        /// <summary>
        /// Applies each UTF-16 key that is present (Desc, Desig, Name, SwapId, SwapIDPart,
        /// DefValue) and leaves absent ones unchanged. Desc replaces any description built earlier
        /// from PinDesc.
        /// </summary>
        private void UpdatePinsWideText(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    ReadStringFromDataObject(dataObject, System.Text.Encoding.Unicode, out string values);

                    ISchDataPin pin = pinList[pinIndex];

                    string value;
                    if (StrUtils.GetParameterValue(values, "Desc", true, out value))
                        pin.SetDescription(value);
                    if (StrUtils.GetParameterValue(values, "Desig", true, out value))
                        pin.SetDesignator(value);
                    if (StrUtils.GetParameterValue(values, "Name", true, out value))
                        pin.SetName(value);
                    if (StrUtils.GetParameterValue(values, "SwapId", true, out value))
                        pin.SetSwapIdPin(value);
                    if (StrUtils.GetParameterValue(values, "SwapIDPart", true, out value))
                        pin.SetSwapIdPartAndPartPin(value);
                    if (StrUtils.GetParameterValue(values, "DefValue", true, out value))
                        pin.SetDefaultValue(value);
                }
            }
        }

        #endregion

        #region Debug name in save file: "PinSymbolLineWidth"

        /// <summary>
        /// Pins whose entry lacks SymBol_LineWidth keep their width. A value that fails to parse
        /// sets width 0, cast to TSize.
        /// </summary>
        private void UpdatePinsSymbolLineWidth(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    ReadStringFromDataObject(dataObject, System.Text.Encoding.Unicode, out string values);

                    string value;
                    if (!StrUtils.GetParameterValue(values, "SymBol_LineWidth", false, out value))
                        continue;

                    ISchDataPin pin = pinList[pinIndex];
                    pin.SetSymbolLineWidth((TSize)(int.TryParse(value, out int outValue) ? outValue : 0));
                }
            }
        }

        #endregion

        #region Debug names in save file: "PinPackageLength"

        /// <summary>
        /// A present PinPackageLength key that does not parse as an integer sets the length to 0.
        /// </summary>
        private void UpdatePinPackageLengths(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    ReadStringFromDataObject(dataObject, System.Text.Encoding.Unicode, out string values);

                    string value;
                    if (!StrUtils.GetParameterValue(values, "PinPackageLength", false, out value))
                        continue;

                    ISchDataPin pin = pinList[pinIndex];
                    pin.SetPinPackageLength(int.TryParse(value, out int outValue) ? outValue : 0);
                }
            }
        }

        #endregion

        #region Debug names in save file: "PinPropagationDelay"

        /// <summary>
        /// The value is parsed with TryParseExponent, and a parse failure sets a delay of 0.
        /// Without the key the pin is left unchanged.
        /// </summary>
        private void UpdatePinPropagationDelays(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    ReadStringFromDataObject(dataObject, System.Text.Encoding.Unicode, out string values);

                    string value;
                    if (!StrUtils.GetParameterValue(values, "PinPropagationDelay", false, out value))
                        continue;

                    ISchDataPin pin = pinList[pinIndex];
                    if (!StrUtils.TryParseExponent(value, out double outValue))
                        outValue = 0;
                    pin.SetPropagationDelay(outValue);
                }
            }
        }

        #endregion

        #region Debug names in save file: "PinFunctionData"

        private void UpdatePinFunctionData(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            // Reads a count key, then numbered function keys starting at 1. For example,
            // PinSelectedFunctionsCount 2 adds PinSelectedFunction1 and PinSelectedFunction2, in
            // that order.
            void UpdateFunctionData(string parameters, ISchDataPinFunctions pinFunctions, string functionsCountArgument, string functionArgument)
            {
                string value;
                if (StrUtils.GetParameterValue(parameters, functionsCountArgument, false, out value))
                {
                    int functionsCount = int.TryParse(value, out int outValue) ? outValue : 0;
                    for (int pinFunctionIndex = 1; pinFunctionIndex <= functionsCount; pinFunctionIndex++)
                    {
                        StrUtils.GetParameterValue(parameters, functionArgument + pinFunctionIndex.ToString(), false, out string function);
                        pinFunctions.AddFunction(function);
                    }
                }
            }

            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    ReadStringFromDataObject(dataObject, System.Text.Encoding.Unicode, out string values);
                    ISchDataPin pin = pinList[pinIndex];
                    // Selected and defined functions come from the same string under different key
                    // prefixes.
                    UpdateFunctionData(values, pin.GetSelectedFunctions(), "PinSelectedFunctionsCount", "PinSelectedFunction");
                    UpdateFunctionData(values, pin.GetDefinedFunctions(), "PinDefinedFunctionsCount", "PinDefinedFunction");
                }
            }
        }

        #endregion  // "PinFunctionData"

        #region Debug name in save file: "PinVerticalMarginData"

        /// <summary>
        /// Each margin is applied only when its key exists and parses as an integer; otherwise that
        /// pin's mode and margin stay unchanged.
        /// </summary>
        private void UpdatePinVerticalMarginData(List<ISchDataPin> pinList, List<SchDataEmbeddedObject> dataObjectList)
        {
            foreach (var dataObject in dataObjectList)
            {
                if (int.TryParse(dataObject.GetName(), out int pinIndex)
                && (pinIndex >= 0) && (pinIndex < pinList.Count))
                {
                    ReadStringFromDataObject(dataObject, System.Text.Encoding.Unicode, out string values);

                    string value;
                    if (StrUtils.GetParameterValue(values, "PinDesignatorVerticalMargin", false, out value))
                    {
                        ISchDataPin pin = pinList[pinIndex];
                        if (int.TryParse(value, out int outValue))
                        {
                            // Also update designator position mode to custom, because in other case VM value do nothing.
                            pin.SetDesignatorPositionMode(TPinItemMode.ePinItemMode_Custom);
                            pin.SetDesignatorCustomPositionVerticalMargin(outValue);
                        }
                    }

                    if (StrUtils.GetParameterValue(values, "PinNameVerticalMargin", false, out value))
                    {
                        ISchDataPin pin = pinList[pinIndex];
                        if (int.TryParse(value, out int outValue))
                        {
                            // Also update name position mode to custom, because in other case VM value do nothing.
                            pin.SetNamePositionMode(TPinItemMode.ePinItemMode_Custom);
                            pin.SetNameCustomPositionVerticalMargin(outValue);
                        }
                    }
                }
            }
        }

        #endregion  // "PinVerticalMarginData"

        #region Status methods

        /// <summary>
        /// Shows only the file name without its directory, with a fixed version label.
        /// </summary>
        private string GetStatusCommonString()
        {
            return "Loading " + System.IO.Path.GetFileName(FileName) + " (Version 5.0)";
        }

        private string GetStatusPinString()
        {
            return "Updating Pin Data " + System.IO.Path.GetFileName(FileName) + " (Version 5.0)";
        }

        #endregion
    }
}
