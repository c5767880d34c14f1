/*
 * Reads a version 5 schematic document from named serializer streams. It rebuilds its objects into
 * the base, additional and two private warehouses: object definitions and reuse block infos. Each
 * record is mapped to a new object by its binary code, or to the document itself. Some objects are
 * swapped for global-defaults or converted types before or after their data is read. Once all
 * streams are read, UpdateAfterImport does several passes over BaseWarehouse. These move harness
 * parts into their owners, settle physical models, register definitions and reuse block infos on
 * the document, and finally clear the base warehouse and raise an after-import event. Subclasses
 * supply the document's own binary code and fill the empty hooks for extra processing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.Defaults.GlobalDataObjects;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.Harness.Helpers;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Annotation;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Objects.OOB;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExport
{
    /// <summary>
    /// Abstract base for version 5 document importers; a subclass must return the binary code that
    /// marks the record holding the document itself.
    /// </summary>
    public abstract class SchDataImporterDocumentV5 : SchDataImporterBaseV5
    {
        /// <summary>
        /// Object ids skipped while reading the base and additional warehouses; such records get no
        /// warehouse slot, not even a null placeholder. The custom warehouses read by
        /// ImportCustomWarehouse do not consult this list.
        /// </summary>
        private readonly int[] ignoredObjects = { 221, 223, 222, 220, 240, 241};

        /// <summary>
        /// Filled from the ObjectDefinitions stream and copied into the document by
        /// UpdateObjectsDefinitionsAfterImport.
        /// </summary>
        private readonly ISchDataObjectList objectDefinitionWarehouse;
        /// <summary>
        /// Filled from the ReuseBlockInfos stream and handed to the document by
        /// UpdateReuseBlockInfoAfterImport.
        /// </summary>
        private readonly ISchDataObjectList reuseBlockInfoWarehouse;

        private readonly ISchDataDocument document;

        protected abstract int GetImportedDocumentBinaryCode();

        protected SchDataImporterDocumentV5(ISchDataDocument document, string fileName, ISchDataSerializer serializer,
            IDataModelEventHandler eventHandler) : base(document, fileName, serializer, eventHandler)
        {
            this.document = document;
            // Both private warehouses start empty and are emptied again by ClearOtherWarehouses.
            this.objectDefinitionWarehouse = new SchDataObjectList();
            this.reuseBlockInfoWarehouse = new SchDataObjectList();
        }

        protected override void FinalizeForLoading()
        {
            document.MoveSpecialObjectsToTop();
        }

        protected override void ClearOtherWarehouses()
        {
            objectDefinitionWarehouse.Clear();
            reuseBlockInfoWarehouse.Clear();
        }

        /// <summary>
        /// The order matters: the first two passes scan BaseWarehouse, and
        /// UpdateDocumentAfterImport clears it, so it must stay last.
        /// </summary>
        protected override void UpdateAfterImport()
        {
            UpdateAssociatedPartsAndCavitiesAfterImport();
            UpdatePhysicalModelsAfterImport();
            UpdateObjectsDefinitionsAfterImport();
            UpdateReuseBlockInfoAfterImport();
            UpdateDocumentAfterImport();
        }

        protected override void ImportDefinitionWarehouse()
        {
            ImportCustomWarehouse(objectDefinitionWarehouse, "ObjectDefinitions");
        }

        protected override void ImportReuseBlockInfo()
        {
            ImportCustomWarehouse(reuseBlockInfoWarehouse, "ReuseBlockInfos");
        }

        /// <summary>
        /// Reads one optional stream of records into the given list; a missing stream, or one that
        /// fails to start, leaves the list unchanged.
        /// </summary>
        private void ImportCustomWarehouse(ISchDataObjectList customWarehouse, string streamName)
        {
            // An absent stream is not an error here; the import simply has nothing of this kind.
            if (!Serializer.StreamExists(string.Empty, streamName))
                return;

            try {
                Serializer.StartStream(string.Empty, streamName);
            } catch {
                Serializer.EndStream();
                return;
            }

            byte recordType = 0;
            Serializer.Import_Instruction(ref recordType, "RECORD");

            string header = string.Empty;
            Serializer.Import_String(ref header, "HEADER");

            int count = 0;
            // The "Weight" value is the number of records that follow, and it also sizes the
            // progress status.
            Serializer.Import_LongInt(ref count, "Weight");

            bool isGlobalImport = SchDataImporterExporterUtils.IsGlobalDefaultsFile(FileName);

            InitializeStatus(GetStatusString(), count);
            try {
                for (int i = 0; i < count; ++i) {
                    int objId = 0;
                    Serializer.Import_Instruction(ref recordType, "RECORD");
                    // A record byte of 254 means the real object id comes in a following RECORDEX
                    // instruction; any other byte is itself the id.
                    if (recordType == 254) {
                        Serializer.Import_InstructionEx(ref objId, "RECORDEX");
                    } else {
                        objId = recordType;
                    }
                    
                    // Unlike the base warehouse, no record here is skipped or mapped to the
                    // document; every record gets a fresh object or a null slot.
                    ISchDataObject newobj = FileFormatUtils.CreateObjectByBinaryCode(objId, SchDataUtils.GetUnitSystem(document));
                    if (newobj != null) {
                        // The object may be swapped for a global-defaults type before its data is
                        // read, and for a converted type after, so the stored object can differ
                        // from the one created.
                        newobj = UpdateObjectBeforeImport(newobj, isGlobalImport);
                        FileFormat.ImportFromFile(Serializer, newobj);
                        newobj = UpdateObjectAfterImport(newobj, isGlobalImport);
                        newobj.UpdateOwner(customWarehouse);
                        customWarehouse.Add(newobj);
                    } else {
                        // A null slot keeps each later object's index equal to its record position
                        // when the id is unknown.
                        customWarehouse.Add(null);
                    }
                    UpdateStatus(1);
                }
            } finally {
                FinalizeStatus();
            }
            Serializer.EndStream();
        }

        /// <summary>
        /// Registers every object definition read from the ObjectDefinitions stream with the
        /// document, walking from the last entry to the first.
        /// </summary>
        private void UpdateObjectsDefinitionsAfterImport()
        {
            int n = objectDefinitionWarehouse.Count();
            if (n == 0)
                return;

            for (int i = n - 1; i >= 0; i--) {
                // The as-cast turns null placeholders and non-definition objects into null, so
                // they are skipped.
                var objAsDef = objectDefinitionWarehouse.Get(i) as ISchDataObjectDefinition;
                if (objAsDef != null)
                    document.AddObjectDefinition(objAsDef);
            }
        }

        /// <summary>
        /// Hands each reuse block info to the document, keyed by its ReuseBlockId, walking from the
        /// last entry to the first.
        /// </summary>
        private void UpdateReuseBlockInfoAfterImport()
        {
            int n = reuseBlockInfoWarehouse.Count();
            if (n == 0)
                return;

            for (int i = n - 1; i >= 0; i--) {
                var objAsDef = reuseBlockInfoWarehouse.Get(i) as ISchDataReuseBlockImplementationInfo;
                if (objAsDef != null)
                    (document as ISchDataSheet)?.AddDissolvedReuseBlockInfo(objAsDef.ReuseBlockId, objAsDef);
            }
        }

        /// <summary>
        /// Moves harness parts that were saved as child containers into the matching part or cavity
        /// collections of their owners. Only the first matching branch applies to an item, and null
        /// placeholders match none.
        /// </summary>
        private void UpdateAssociatedPartsAndCavitiesAfterImport()
        {
            int n = BaseWarehouse.Count();
            if (n == 0)
                return;

            for (int i = 0; i < n; ++i) {
                var item = BaseWarehouse.Get(i);

                // First case: an associated-parts container owned by an associated-parts owner
                // becomes that owner's AssociatedParts list.
                if (item is ISchDataHarnessAssociatedParts component &&
                    item.GetOwnerContainer() is ISchDataHarnessAssociatedPartsOwner partsOwner) {
                    ISchDataHarnessAssociatedPartsOwner associatedPartsOwner = partsOwner;
                    UpdateHarnessAssociatedParts(associatedPartsOwner, component);
                } else if (item is ISchDataAssociatedObjects objWithAssociatedObjects &&
                           item.GetOwnerContainer() is ISchDataHarnessCavitiesOwner cavitiesOwner) {
                    // Second case: a container of associated objects under a cavities owner is
                    // filed under the cavity type derived from its AssociatedObjectType.
                    UpdateHarnessCavities(cavitiesOwner, objWithAssociatedObjects.AssociatedObjectType.ToHarnessCavityType(), objWithAssociatedObjects);
                } else if (item is ISchDataHarnessAssociatedParts cavityPartComponent 
                     && item.GetOwnerContainer() is ISchDataHarnessCavitiesOwner cavitiesOwner2) {
                    // Third case: an associated-parts container under a cavities owner is filed
                    // under the default cavity type.
                    UpdateHarnessCavities(cavitiesOwner2, default(THarnessCavityPartType), cavityPartComponent);
                }
            }
        }

        /// <summary>
        /// Replaces the owner's AssociatedParts with the harness connectors directly inside the
        /// container, then detaches the container from the tree.
        /// </summary>
        private void UpdateHarnessAssociatedParts(ISchDataHarnessAssociatedPartsOwner associatedPartsOwner, ISchDataContainer container)
        {
            // The list is cleared first, so it holds exactly the parts found now and not parts
            // left from earlier.
            associatedPartsOwner.AssociatedParts.Clear();
            var iterator = new SchDataIterator(container);
            // Depth 0 limits the walk to the container's direct children, and the filter keeps
            // only harness connectors.
            iterator.SetDepth(0);
            iterator.AddObjectIdFilter(new TObjectSet(new[] {TObjectId.eHarnessConnector}));
            foreach (var partDesignator in iterator.GetObjects<ISchDataHarnessComponent>()) {
                if (string.IsNullOrEmpty(partDesignator.GetUniqueId())) {
                    // A part without a unique id gets a new GUID, so every part moved into the
                    // list can be identified.
                    partDesignator.SetUniqueId(Guid.NewGuid().ToString());
                }

                associatedPartsOwner.AssociatedParts.Add(partDesignator);
                if (partDesignator is ISchDataHarnessAssociatedPart harnessAssociatedPart &&
                    associatedPartsOwner is ISchDataObject sch_Object
                ) {
                    // The back link to the owner is set only when the part supports it and the
                    // owner is itself a schematic object.
                    harnessAssociatedPart.SetAssociatedPartOwner(sch_Object);
                }

                // Each part leaves the container as it joins the owner's list, so it is not held
                // in two places.
                container.Remove(partDesignator);
            }
            (container.GetOwnerContainer() as ISchDataContainer)?.Remove(container);
            container.SetOwnerContainer(null);
        }

        /// <summary>
        /// Same move as UpdateHarnessAssociatedParts, but parts go into the owner's Cavities
        /// dictionary under one cavity type.
        /// </summary>
        private void UpdateHarnessCavities(ISchDataHarnessCavitiesOwner cavitiesOwner, THarnessCavityPartType itemType, ISchDataContainer container)
        {
            // Dropping the entry for this type first means it is rebuilt only from this container.
            // The list is created lazily inside the loop, so a container with no connectors leaves
            // no entry for the type.
            cavitiesOwner.Cavities.Remove(itemType);
            var iterator = new SchDataIterator(container);
            iterator.SetDepth(0);
            iterator.AddObjectIdFilter(new TObjectSet(new[] {TObjectId.eHarnessConnector}));
            foreach (var partDesignator in iterator.GetObjects<ISchDataHarnessComponent>()) {
                if (string.IsNullOrEmpty(partDesignator.GetUniqueId())) {
                    partDesignator.SetUniqueId(Guid.NewGuid().ToString());
                }

                // Example: the first connector found creates the list and adds it under itemType,
                // and later connectors reuse that list.
                if (!cavitiesOwner.Cavities.TryGetValue(itemType, out var items)) {
                    items = new List<ISchDataHarnessComponent>();
                    cavitiesOwner.Cavities.Add(itemType, items);
                }
                items.Add(partDesignator);
                
                container.Remove(partDesignator);
                if (partDesignator is ISchDataHarnessAssociatedPart sch_HarnessComponent &&
                    cavitiesOwner is ISchDataObject sch_Object
                )
                    sch_HarnessComponent.SetAssociatedPartOwner(sch_Object);
            }

            (container.GetOwnerContainer() as ISchDataContainer)?.Remove(container);
            container.SetOwnerContainer(null);
        }

        /// <summary>
        /// For each harness component and layout connection point, reads its image parameters and
        /// makes sure one of them is marked as the main model.
        /// </summary>
        private void UpdatePhysicalModelsAfterImport()
        {
            // Collects the object's direct image parameter children, in iterator order.
            List<ISchDataImageParameter> GetPhysicalModels(ISchDataObject dataObject)
            {
                var physicalModels = new List<ISchDataImageParameter>();
                
                var iterator = new SchDataIterator(dataObject);
                iterator.SetDepth(0);
                iterator.AddObjectIdFilter(new TObjectSet(new[] {(TObjectId) TObjectId.eImageParameter}));
                
                iterator.ForEach(physicalModel =>
                {
                    physicalModels.Add(physicalModel as ISchDataImageParameter);
                });

                return physicalModels;
            }

            // Only harness components and connection points have a main model; any other object
            // yields null.
            static ISchDataImageParameter GetMainPhysicalModel(ISchDataObject dataObject)
            {
                if (dataObject is ISchDataHarnessComponent harnessComponent)
                    return harnessComponent.GetMainPhysicalModel();

                if (dataObject is ISchDataHarnessLayoutConnectionPoint connectionPoint)
                    return connectionPoint.GetMainPhysicalModel();

                return null;
            }

            // After the main flag changes, the object's cached main model is reset so the next
            // query sees the new flag.
            static void ResetMainPhysicalModelCache(ISchDataObject dataObject)
            {
                if (dataObject is ISchDataHarnessComponent harnessComponent)
                    harnessComponent.ResetMainPhysicalModelCache();
                else if (dataObject is ISchDataHarnessLayoutConnectionPoint connectionPoint)
                    connectionPoint.ResetMainPhysicalModelCache();
            }
            
            int n = BaseWarehouse.Count();
            for (int i = 0; i < n; i++) {
                var item = BaseWarehouse.Get(i);

                if (item is ISchDataHarnessComponent || item is ISchDataHarnessLayoutConnectionPoint) {
                    var physicalModels = GetPhysicalModels(item);
                    // Each model's stored image parameters are deserialized and linked to its data
                    // object before the main model is checked.
                    physicalModels.ForEach(PhysicalModelUtils.DeserializeImageParametersAndSetDataObject);
                    
                    // If no model is main and at least one exists, the first becomes main.
                    // Example: three models with none main gives the first the flag; zero models
                    // changes nothing.
                    if (GetMainPhysicalModel(item) is null && physicalModels.Count > 0) {
                        physicalModels[0].SetIsMainModel(true);
                        ResetMainPhysicalModelCache(item);
                    }
                }
            }
        }

        protected override TFileFormatVersion GetVersion()
        {
            return TFileFormatVersion.FFV_V5;
        }

        /// <summary>
        /// The hook runs after the base warehouse is fully imported, so subclasses see every object
        /// read from the file.
        /// </summary>
        protected override void ImportBaseWarehouse()
        {
            base.ImportBaseWarehouse();
            PostProcessImportedBaseWarehouse();
        }

        protected virtual void PostProcessImportedBaseWarehouse()
        {

        }

        /// <summary>
        /// Reuse block infos and connector data are processed only after the base class has read
        /// the extended warehouse.
        /// </summary>
        protected override void ImportExtendedWarehouse()
        {
            base.ImportExtendedWarehouse();
            ReadAndProcessReuseBlockInfoList();
            ReadAndProcessHarnessLayoutConnectionPointConnectorsData();
        }

        /// <summary>
        /// Restores connectors and their pins on harness layout connection points from the
        /// "HarnessConnectionPointConnector" binary block.
        /// </summary>
        private void ReadAndProcessHarnessLayoutConnectionPointConnectorsData()
        {
            var embeddedObject = ReadBinaryBlocksData("HarnessConnectionPointConnector");
            if (embeddedObject is null)
                return;

            // A missing block or empty data ends the method with no change.
            var data = embeddedObject.GetData();
            if (data.Length == 0)
                return;

            using var stream = new MemoryStream(data);
            using var reader = new BinaryReader(stream);

            // The layout is: int32 version, int32 point count, then for each point a string id and
            // int32 connector count, and for each connector a string id, an int32 pin count and
            // the pin id strings. Versions above 1 are not read at all.
            var version = reader.ReadInt32();
            if (version > 1)
                return;

            var pointsCount = reader.ReadInt32();
            if (pointsCount == 0)
                return;

            var harnessPoints = new Dictionary<string, SchDataHarnessLayoutConnectionPoint>();
            // Points are looked up by unique id among objects already in BaseWarehouse.
            // Dictionary.Add throws if two points share an id.
            for (int i = 0, n = BaseWarehouse.Count(); i < n; i++) {
                if (BaseWarehouse.Get(i) is SchDataHarnessLayoutConnectionPoint harnessPoint)
                    harnessPoints.Add(harnessPoint.GetUniqueId(), harnessPoint);
            }

            for (int i = 0; i < pointsCount; i++) {
                // Strings are read with BinaryReader.ReadString, so each carries its own length
                // prefix.
                var pointUniqueId = reader.ReadString();
                if (harnessPoints.TryGetValue(pointUniqueId, out var point)) {
                    var connectorsCount = reader.ReadInt32();
                    for (int j = 0; j < connectorsCount; j++) {
                        var connectorUniqueId = reader.ReadString();
                        // Connectors are created on the matched point and the cast is to the
                        // interface type, so AddConnector must return an object that implements
                        // it.
                        ISch_HarnessLayoutConnectionPointConnector connector = (ISch_HarnessLayoutConnectionPointConnector)point.AddConnector(connectorUniqueId, false);

                        var pinsCount = reader.ReadInt32();
                        for (int k = 0; k < pinsCount; k++) {
                            var pinUniqueId = reader.ReadString();
                            connector.AddPin(pinUniqueId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the mandatory "FileHeader" stream. It sets the document's minor version and unique
        /// id, then reads every record into BaseWarehouse, with slot positions matching record
        /// order apart from ignored ids.
        /// </summary>
        protected override void ReadBaseWarehouse()
        {
            Serializer.StartStream(string.Empty, "FileHeader");

            byte recordType = 0;
            Serializer.Import_Instruction(ref recordType, "RECORD");
            string header = string.Empty;
            Serializer.Import_String(ref header, "HEADER");
            int count = 0;
            Serializer.Import_LongInt(ref count, "Weight");

            int minorVersion = 0;
            Serializer.Import_LongInt(ref minorVersion, "MinorVersion");
            // The minor version is read and stored before any object, so it is set before the
            // object records are read.
            document.SetMinorVersion(minorVersion);

            string uniqueId = string.Empty;
            Serializer.Import_String(ref uniqueId, "UniqueID");

            // An empty unique id leaves the document's current id unchanged, and it is applied
            // only when the document can own one.
            if (!string.IsNullOrEmpty(uniqueId) && document is IUniqueIdOwner uniqueIdOwner) {
                uniqueIdOwner.UpdateUniqueId(uniqueId);
            }

            bool isGlobalImport = SchDataImporterExporterUtils.IsGlobalDefaultsFile(FileName);

            InitializeStatus(GetStatusString(), count);
            try {
                for (int i = 0; i < count; ++i) {
                    int objId = 0;
                    Serializer.Import_Instruction(ref recordType, "RECORD");
                    if (recordType == 254) {
                        Serializer.Import_InstructionEx(ref objId, "RECORDEX");
                    } else {
                        objId = recordType;
                    }

                    if (ignoredObjects.Contains(objId))
                        continue;

                    // The record whose id equals the subclass's document code is read into the
                    // existing document instead of a new object.
                    ISchDataObject newobj = objId != GetImportedDocumentBinaryCode() 
                        ? FileFormatUtils.CreateObjectByBinaryCode(objId, SchDataUtils.GetUnitSystem(document)) 
                        : document;
                    if (newobj != null) {
                        newobj = UpdateObjectBeforeImport(newobj, isGlobalImport);
                        FileFormat.ImportFromFile(Serializer, newobj);
                        // An object flagged to be ignored on load still takes a null slot, so
                        // later indexes do not shift.
                        if (newobj.GetIgnoreOnLoad()) {
                            BaseWarehouse.Add(null);
                        } else {
                            // The owner index is adjusted before UpdateObjectAfterImport, because
                            // a power replaced by a cross-sheet connector copies that index.
                            UpdateBaseWarehouseOwnerIndex(newobj);
                            newobj = UpdateObjectAfterImport(newobj, isGlobalImport);
                            BaseWarehouse.Add(newobj);
                            // The owner is resolved only after the object has been added to
                            // BaseWarehouse.
                            newobj.UpdateOwner(BaseWarehouse);
                        } 
                        
                    } else {
                        BaseWarehouse.Add(null);
                    }

                    UpdateStatus(1);
                }
            } finally {
                FinalizeStatus();
            }

            Serializer.EndStream();
        }

        /// <summary>
        /// Reads the optional "Additional" stream into AdditionalWarehouse; if the stream cannot be
        /// started, the method returns with nothing read.
        /// </summary>
        protected override void ReadAdditionalWareHouse()
        {
            try {
                Serializer.StartStream(string.Empty, "Additional");
            } catch {
                Serializer.EndStream();
                return;
            }
            byte recordType = 0;
            Serializer.Import_Instruction(ref recordType, "RECORD");
            string header = string.Empty;
            Serializer.Import_String(ref header, "HEADER");
            int count = 0;
            Serializer.Import_LongInt(ref count, "Weight");

            bool isGlobalImport = SchDataImporterExporterUtils.IsGlobalDefaultsFile(FileName);

            InitializeStatus(GetStatusString(), count);
            try {
                for (int i = 0; i < count; ++i) {
                    int objId = 0;
                    Serializer.Import_Instruction(ref recordType, "RECORD");
                    if (recordType == 254) {
                        Serializer.Import_InstructionEx(ref objId, "RECORDEX");
                    } else {
                        objId = recordType;
                    }
                    
                    if (ignoredObjects.Contains(objId))
                        continue;
                    
                    // The document record is not re-read here; the document object itself is
                    // stored in its slot.
                    if(objId != GetImportedDocumentBinaryCode()) {
                        ISchDataObject newObj = FileFormatUtils.CreateObjectByBinaryCode(objId, SchDataUtils.GetUnitSystem(document));
                        if (newObj != null) {
                            newObj = UpdateObjectBeforeImport(newObj, isGlobalImport);
                            FileFormat.ImportFromFile(Serializer, newObj);
                            if (newObj.GetIgnoreOnLoad()) {
                                AdditionalWarehouse.Add(null);
                            } else {
                                UpdateAdditionalWarehouseOwnerIndex(newObj);
                                newObj = UpdateObjectAfterImport(newObj, isGlobalImport);
                                // The owner-index flag decides whether the owner index points into
                                // AdditionalWarehouse or into BaseWarehouse.
                                var owner = newObj.GetOwnerIndexForSaveAdditionalList() ? AdditionalWarehouse : BaseWarehouse;
                                newObj.UpdateOwner(owner);
                                // An object whose owner could not be resolved is replaced by a
                                // null slot, though it still holds the index position.
                                if (newObj.GetOwnerContainer() == null) {
                                    AdditionalWarehouse.Add(null);
                                } else {
                                    AdditionalWarehouse.Add(newObj);
                                }
                            }
                        } else {
                            AdditionalWarehouse.Add(null);
                        }
                    } else {
                        AdditionalWarehouse.Add(document);
                    }

                    UpdateStatus(1);
                }
            } finally {
                FinalizeStatus();
            }

            Serializer.EndStream();
        }

        /// <summary>
        /// Only ASCII-array serialization stores owner indexes one higher than the slot position.
        /// Example: a stored 5 becomes 4; other serializer types keep the stored value.
        /// </summary>
        private void UpdateBaseWarehouseOwnerIndex(ISchDataObject obj)
        {
            if (Serializer.GetSerializerType() == TSerializerType.eSerializeAsciiArray) {
                obj.SetOwnerIndexForSave(obj.GetOwnerIndexForSave() - 1);
            }
        }

        /// <summary>
        /// For ASCII-array serialization, an index that points into the additional list is also
        /// rebased past the base and extended warehouses.
        /// </summary>
        private void UpdateAdditionalWarehouseOwnerIndex(ISchDataObject obj)
        {
            if (Serializer.GetSerializerType() == TSerializerType.eSerializeAsciiArray) {
                UpdateBaseWarehouseOwnerIndex(obj);
                if (obj.GetOwnerIndexForSaveAdditionalList()) {
                    // Example: stored 20, base count 10, extended count 3 gives 20 - 1 = 19, then
                    // 19 - 10 - 3 - 2 = 4.
                    obj.SetOwnerIndexForSave(obj.GetOwnerIndexForSave() - BaseWarehouse.Count() - ExtendedWarehouse.Count - 2);
                }
            }
        }
        
        /// <summary>
        /// When reading a global defaults file, ports, sheet entries and power objects are wrapped
        /// in global types before their data is read. The file's values therefore land in the
        /// global version.
        /// </summary>
        private ISchDataObject UpdateObjectBeforeImport(ISchDataObject obj, bool isGlobalDefaultsImport)
        {
            if (isGlobalDefaultsImport) {
                if (obj is SchDataPort port)
                    return new GlobalSchDataPort(port);

                if (obj is SchDataSheetEntry sheetEntry)
                    return new GlobalSchDataSheetEntry(sheetEntry);

                if (obj is SchDataPower power)
                    return new GlobalSchDataPower(power);

            }

            return obj;
        }

        /// <summary>
        /// Converts freshly read objects whose stored form stands for another type. The first
        /// matching rule wins, and unmatched objects are returned as they are.
        /// </summary>
        private ISchDataObject UpdateObjectAfterImport(ISchDataObject obj, bool isGlobalDefaultsImport)
        {
            // Only a plain power object flagged as a cross-sheet connector is converted; objects
            // with other power ids stay as read.
            if (obj is ISchDataPower &&
                obj.GetObjectID() == TObjectId.ePowerObject &&
                ((ISchDataPower)obj).GetIsCrossSheetConnector()) {
                return CreateCrossSheetConnectorFromPower((ISchDataPower)obj, isGlobalDefaultsImport);
            }

            // Example: a component with a part count of 3 becomes a multi-component, while one
            // with 2 parts stays a plain component.
            if (obj is SchDataComponent component && component.GetObjectID() == TObjectId.eSchComponent &&
                component.GetPartCount() > 2) {
                return new SchDataMultiComponent(component);
            }

            if (obj is SchDataParameter parameter && parameter.GetIsImageParameter()) {
                return ImportExportUtils.CreateImageParameterFromParameter(parameter);
            }

            return obj;
        }

        /// <summary>
        /// Runs only when an event handler exists: it clears the base warehouse, then passes the
        /// document and both warehouses to the after-import event.
        /// </summary>
        private void UpdateDocumentAfterImport()
        {
            if (EventHandler != null) {
                ClearBaseWarehouse();
                var tEvent = new SchDataAfterImportDocumentEvent(Document, BaseWarehouse, AdditionalWarehouse);
                EventHandler.HandleEvent(RT_SchDataModel.Consts.cSchDataEventCodeAfterImportDocument, tEvent);
            }
        }

        /// <summary>
        /// Applies per-type fixes to each non-null object in BaseWarehouse, then calls the subclass
        /// hook for that object.
        /// </summary>
        protected override void ProcessImportedBaseWarehouse()
        {
            int n = BaseWarehouse.Count();
            for (int i = 0; i < n; ++i) {
                ISchDataObject obj = BaseWarehouse.Get(i);
                if (obj != null) {
                    var objId = obj.GetObjectID();
                    switch (objId) {
                        case TObjectId.eSchComponent:
                        case TObjectId.eHarnessConnector:
                            var objAsComponent = obj as ISchDataComponent;
                            if (objAsComponent != null) {
                                objAsComponent.ValidateImplementationsCurrentState();
                                // Primitive accessibility is updated only when the serializer's
                                // GetIsBOC reports false; implementation state is validated either
                                // way.
                                if (!Serializer.GetIsBOC()) {
                                    objAsComponent.UpdatePrimitivesAccessibility();
                                }
                            }
                            break;

                        case TObjectId.eTemplate:
                            var objAsTemplate = obj as ISchDataTemplate;
                            if (objAsTemplate != null) {
                                // Templates are always made inaccessible after loading.
                                objAsTemplate.SetIsAccessible(false);
                            }
                            break;

                        // For nets, a ClassName parameter gets its read-only state reset, and a
                        // DifferentialPair parameter is hidden with its name not shown and its
                        // read-only state reset; a missing parameter is skipped.
                        case TObjectId.eSCH_Net:
                            var objAsNet = obj as ISchDataContainer;
                            if (objAsNet != null) {
                                var className = objAsNet.GetParameterByName("ClassName");
                                if (className != null) {
                                    className.SetReadOnlyState(TParameter_ReadOnlyState.ePRSTATE_NOT_SET);
                                }
                                var diffPair = objAsNet.GetParameterByName("DifferentialPair");
                                if (diffPair != null) {
                                    diffPair.SetShowName(false);
                                    diffPair.SetIsHidden(true);
                                    diffPair.SetReadOnlyState(TParameter_ReadOnlyState.ePRSTATE_NOT_SET);
                                }
                            }
                            break;
                    }
                    ProcessBaseWarehouseItem(obj);
                }
            }
        }

        protected virtual void ProcessBaseWarehouseItem(ISchDataObject item)
        {

        }

        protected virtual void ReadAndProcessReuseBlockInfoList()
        {

        }

        /// <summary>
        /// Builds a cross-sheet connector that copies the power object's placement, identity, owner
        /// indexes, appearance and text. The copied owner indexes keep the new object tied to the
        /// same owner.
        /// </summary>
        private ISchDataCrossSheetConnector CreateCrossSheetConnectorFromPower(ISchDataPower power, bool isGlobalDefaultsImport)
        {
            var crossSheetConnector = isGlobalDefaultsImport
                ? new GlobalSchDataCrossSheetConnector(null, TObjectId.eCrossSheetConnector) : new SchDataCrossSheetConnector(null, TObjectId.eCrossSheetConnector);

            crossSheetConnector.SetIsAccessible(power.GetIsAccessible());
            crossSheetConnector.SetOwnerIndexForSaveAdditionalList(power.GetOwnerIndexForSaveAdditionalList());
            crossSheetConnector.SetOwnerIndexForSave(power.GetOwnerIndexForSave());
            crossSheetConnector.SetIndexInSheetForSave(power.GetIndexInSheetForSave());
            crossSheetConnector.SetUniqueId(power.GetUniqueId());
            crossSheetConnector.SetLocation(power.GetLocation());
            crossSheetConnector.SetOwnerPartId(power.GetOwnerPartId());
            crossSheetConnector.SetGraphicallyLocked(power.GetGraphicallyLocked());
            crossSheetConnector.SetOwnerPartDisplayMode(power.GetOwnerPartDisplayMode());
            crossSheetConnector.SetSelectionMemoryFlags(power.GetSelectionMemoryFlags());
            crossSheetConnector.SetUnionIndex(power.GetUnionIndex());
            crossSheetConnector.SetColor(power.GetColor());
            crossSheetConnector.SetAreaColor(power.GetAreaColor());
            crossSheetConnector.SetFontID(power.GetFontID());
            crossSheetConnector.SetFormulaText(power.GetFormulaText());
            crossSheetConnector.SetJustification(power.GetJustification());
            crossSheetConnector.SetIsMirrored(power.GetIsMirrored());
            crossSheetConnector.SetOrientation(power.GetOrientation());
            crossSheetConnector.SetText(power.GetText());
            crossSheetConnector.SetUrl(power.GetUrl());
            crossSheetConnector.SetShowNetName(power.GetShowNetName());
            crossSheetConnector.SetStyle(power.GetStyle());

            // The object definition id is copied too, so the connector keeps the power object's
            // definition.
            crossSheetConnector.ObjectDefinitionId = power.ObjectDefinitionId;

            // The default cross-reference hidden flag is copied only when both the source and the
            // new object are global types.
            if (isGlobalDefaultsImport && power is GlobalSchDataPower globalSchDataPower &&
                crossSheetConnector is GlobalSchDataCrossSheetConnector globalCrossSheetConnector) {
                globalCrossSheetConnector.SetDefaultCrossRefHidden(globalSchDataPower.GetDefaultCrossRefHidden());
            }

            return crossSheetConnector;
        }

        private void ClearBaseWarehouse()
        {
            SchDataImporterExporterUtils.ClearBaseWarehouseAfterImport(BaseWarehouse, null);
        }

        protected override string GetStatusString() 
        {
            // Example: a FileName ending in board.sch gives "Loading board.sch (Version 5.0)".
            return "Loading " + Path.GetFileName(FileName) + " (Version 5.0)";
        }

        /// <summary>
        /// Reads a string in one of two layouts. Version 1 has an int32 byte length followed by
        /// that many bytes, decoded with the given encoding. Any other version uses
        /// BinaryReader.ReadString and the reader's own encoding.
        /// </summary>
        protected string ReadString(BinaryReader reader, Encoding dataEncoding, int version)
        {
            if (version == 1) {
                byte[] lengthBytes = new byte[sizeof(int)];
                reader.Read(lengthBytes, 0, lengthBytes.Length);
                // BitConverter reads the length in the machine's byte order. Example: bytes 03 00
                // 00 00 followed by three bytes gives length 3 on a little-endian machine.
                int length = BitConverter.ToInt32(lengthBytes, 0);
                Stream baseStream = reader.BaseStream;
                // A negative length, or one longer than the bytes left in a seekable stream,
                // throws InvalidDataException before any buffer is allocated.
                if (length < 0 || (baseStream.CanSeek && length > baseStream.Length - baseStream.Position))
                    throw new InvalidDataException("String length in binary data is out of range.");
                byte[] stringBytes = new byte[length];
                reader.Read(stringBytes, 0, stringBytes.Length);
                return dataEncoding.GetString(stringBytes);
            } else
                return reader.ReadString();
        }

        /// <summary>
        /// Returns the embedded binary object stored in the named stream, or null when the stream
        /// is missing or holds no binary record.
        /// </summary>
        protected SchDataEmbeddedObject ReadBinaryBlocksData(string streamName)
        {
            if (!Serializer.StreamExists(string.Empty, streamName))
                return null;

            Serializer.StartStream(string.Empty, streamName);

            byte recordType = 0;
            Serializer.Import_Instruction(ref recordType, "RECORD");
            string header = string.Empty;
            Serializer.Import_String(ref header, "HEADER");

            SchDataEmbeddedObject result = null;
            Serializer.Import_Instruction(ref recordType, "BINARY");
            // Only a BINARY instruction value of 208 produces an object; any other value yields
            // null, but the stream is still ended.
            if (recordType == 208) {
                result = new SchDataEmbeddedObject();
                result.ImportFromFile(Serializer);
            }

            Serializer.EndStream();
            return result;
        }
    }
}
