/*
 * Loads a version 5 document in a fixed order of passes, each filling temporary lists called
 * warehouses from serializer streams. Run first calls the base run, then reads and processes the
 * base, extended and additional warehouses, and then calls the definition, reuse-block, files and
 * post-import hooks. The warehouses are shared state between these passes and are cleared in a
 * finally block, so an importer instance starts each Run with empty lists. Embedded image data
 * read from the "Storage" stream is matched to image objects from the base warehouse and passed to
 * the image cache. Subclasses supply the base and additional reads and the base processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel.ImageCache;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Serialization;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport
{
    // SchDataImporterBase_V5 ------------------------
    public abstract class SchDataImporterBaseV5 : SchDataImporterExporterBase
    {
        #region Fields
        /// <summary>
        /// Holds objects read by the subclass's base read, in stream order; later passes such as
        /// the extended pass look up image objects here, so it must be filled before they run.
        /// </summary>
        protected readonly ISchDataObjectList BaseWarehouse;
        /// <summary>
        /// Embedded objects read from the optional "Storage" stream; each is matched by name
        /// against image file names from BaseWarehouse.
        /// </summary>
        protected readonly List<SchDataEmbeddedObject> ExtendedWarehouse;
        /// <summary>
        /// Objects from the additional pass; an object's owner may be this list or BaseWarehouse,
        /// chosen per object by GetOwnerIndexForSaveAdditionalList.
        /// </summary>
        protected readonly ISchDataObjectList AdditionalWarehouse; // special list. It is necessary for set currectly owner.
        /// <summary>
        /// Cleared after every Run; ImportFilesWarehouse is the hook where a subclass can use it.
        /// </summary>
        protected readonly List<SchDataFileObject> FilesWarehouse;
        #endregion

        #region Imports
        protected SchDataImporterBaseV5(ISchDataDocument document, string fileName, ISchDataSerializer serializer, EventHandlers.IDataModelEventHandler eventHandler)
            : base(document, fileName, serializer, eventHandler)
        {
            BaseWarehouse = new SchDataObjectList();
            ExtendedWarehouse = new List<SchDataEmbeddedObject>();
            AdditionalWarehouse = new SchDataObjectList();
            FilesWarehouse = new List<SchDataFileObject>();
        }

        public override void Run()
        {
            // The base run goes first; the warehouse passes below all read through the serializer
            // and state it sets up.
            base.Run();

            try
            {
                // The order matters: the extended pass needs image objects already in
                // BaseWarehouse, and the additional pass places objects into containers that the
                // base pass created.
                ImportBaseWarehouse();
                ImportExtendedWarehouse();
                ImportAdditionalWarehouse();
                ImportDefinitionWarehouse();
                ImportReuseBlockInfo();
                ImportFilesWarehouse();
                UpdateAfterImport();
            }
            finally
            {
                // Runs even when a pass throws, so warehouse contents never carry over into a
                // later Run.
                BaseWarehouse.Clear();
                ExtendedWarehouse.Clear();
                AdditionalWarehouse.Clear();
                FilesWarehouse.Clear();
                ClearOtherWarehouses();
            }
            
            // Runs only after every pass has succeeded, because an exception from the try block
            // skips this call.
            FinalizeForLoading();
        }

        private void ImportAdditionalWarehouse()
        {
            ReadAdditionalWareHouse();
            ProcessImportedAdditionalWareHouse();
        }

        protected virtual void ImportBaseWarehouse()
        {
            ReadBaseWarehouse();
            ProcessImportedBaseWarehouse();
        }

        protected virtual void ImportExtendedWarehouse()
        {
            ReadExtendedWarehouse();
            ProcessImportedExtendedWarehouse();
        }


        private void ReadExtendedWarehouse()
        {
            try
            {
                // A document without a "Storage" stream makes StartStream throw; that is treated
                // as having no embedded objects, and the pass ends with ExtendedWarehouse empty.
                Serializer.StartStream(string.Empty, "Storage");
            }
            catch
            {
                // if no storage then return
                return;
            }

            byte instructionValue = 0;
            // Reads the stream's leading record and header; the header string is read only to move
            // past it and is then discarded.
            Serializer.Import_Instruction(ref instructionValue, "RECORD");
            {
                string header = string.Empty;
                Serializer.Import_String(ref header, "HEADER");
            }
            int weightValue = 0;
            // Weight is the number of records that follow, and it also sets the length of the
            // progress status.
            Serializer.Import_LongInt(ref weightValue, "Weight");

            InitializeStatus(GetStatusString(), weightValue);

            try
            {
                for (int i = 0; i < weightValue; i++)
                {
                    Serializer.Import_Instruction(ref instructionValue, "BINARY");
                    // Only records with instruction 208 become embedded objects; other instruction
                    // values add nothing to the list.
                    if (instructionValue == 208)
                    {
                        SchDataEmbeddedObject embeddedObject = new SchDataEmbeddedObject();
                        embeddedObject.ImportFromFile(Serializer);
                        ExtendedWarehouse.Add(embeddedObject);
                    }
                }
            }
            finally
            {

                // Closes the progress status even if reading an embedded object throws.
                FinalizeStatus();
            }

            Serializer.EndStream();
        }

        private void ProcessImportedExtendedWarehouse()
        {
            // Maps an image file name to its rotation and then to a pair of raw bytes and the
            // image objects that use them; this shape is what ImageCache.ProcessFromImport
            // accepts.
            Dictionary<string, Dictionary<TRotationBy90, (byte[] data, List<SchDataImage> images)>> cache = new Dictionary<string, Dictionary<TRotationBy90, (byte[] data, List<SchDataImage> images)>>();
            // Groups embedded images by key, compared without case; each entry keeps the plain
            // file name and every image object sharing that key.
            Dictionary<string, (string embeddedObject, List<SchDataImage> images)> tempDict = new Dictionary<string, (string embeddedObject, List<SchDataImage> images)>(StringComparer.OrdinalIgnoreCase);
            {
                int baseList_Count = BaseWarehouse.Count();
                for (int i = 0; i < baseList_Count; i++)
                {
                    if (BaseWarehouse.Get(i) is SchDataImage baseImage && baseImage.GetEmbedImage())
                    {
                        string fileName = baseImage.GetFileName();
                        TRotationBy90 rotation = baseImage.GetOrientation();
                        // An unrotated image uses its file name as key, e.g. "a.bmp"; a rotated
                        // one uses "FileName=a.bmp|Orientation=" followed by the rotation's string
                        // form, so rotated copies of one file are grouped apart from the plain
                        // one.
                        string key = (rotation == TRotationBy90.eRotate0) ? fileName : $"FileName={fileName}|Orientation={SchematicUtils.RotationBy90ToString(rotation)}";
                        if (tempDict.TryGetValue(key, out (string embeddedObject, List<SchDataImage> images) value))
                        {
                            value.images.Add(baseImage);
                        }
                        else
                        {
                            tempDict.Add(key, (fileName, new List<SchDataImage> { baseImage }));
                        }
                    }
                }
            }

            {
                int extendedList_Count = ExtendedWarehouse.Count;
                for (int i = 0; i < extendedList_Count; i++)
                {
                    SchDataEmbeddedObject embeddedObject = ExtendedWarehouse[i];
                    string embeddedObjectName = embeddedObject.GetName();
                    // An embedded object named exactly like a key, ignoring case, matches
                    // directly; this covers unrotated images.
                    if (!tempDict.TryGetValue(embeddedObjectName, out (string embeddedObject, List<SchDataImage> images) list))
                    {
                        // Otherwise the first group whose plain file name equals the embedded name
                        // is used; when none matches, the default tuple has a null name, so the
                        // object is skipped.
                        list = tempDict.Values.FirstOrDefault(x => x.embeddedObject.Equals(embeddedObjectName, StringComparison.OrdinalIgnoreCase));
                        if (string.IsNullOrEmpty(list.embeddedObject))
                        {
                            continue;
                        }
                    }

                    if (!cache.TryGetValue(list.embeddedObject, out Dictionary<TRotationBy90, (byte[] data, List<SchDataImage> images)> dictionary))
                    {
                        dictionary = new Dictionary<TRotationBy90, (byte[] data, List<SchDataImage> images)>();
                        cache.Add(list.embeddedObject, dictionary);
                    }

                    // Only the first embedded object seen for a file name and orientation is
                    // stored; later ones with the same pair are not added.
                    if (!dictionary.ContainsKey(list.images.First().GetOrientation()))
                    {
                        dictionary.Add(list.images.First().GetOrientation(), (embeddedObject.GetData(), list.images));
                    }

                    tempDict.Remove(embeddedObjectName);
                }
            }

            // The image cache is called only when at least one embedded object matched an image.
            if (cache.Count > 0)
            {
                ImageCache.ImageCache.Instance.ProcessFromImport(cache);
            }
        }

        protected virtual void FinalizeForLoading()
        {
        }

        protected virtual void ClearOtherWarehouses()
        {
        }

        #endregion

        #region Updates
        protected virtual void UpdateAfterImport()
        {
        }
        protected virtual void ImportDefinitionWarehouse()
        {
        }
        protected virtual void ImportReuseBlockInfo()
        {
        }
        
        protected virtual void ImportFilesWarehouse()
        {
        }
        #endregion

        #region Reads
        protected abstract void ReadAdditionalWareHouse();
        protected abstract void ProcessImportedBaseWarehouse();
        protected abstract void ReadBaseWarehouse();
        #endregion

        #region Processings
        private void ProcessImportedAdditionalWareHouse()
        {
            int list_Count = AdditionalWarehouse.Count();
            for (int i = 0; i < list_Count; i++)
            {
                ISchDataObject obj = AdditionalWarehouse.Get(i);
                // Null placeholders and objects with no saved index (-1) are left where they are.
                if (obj != null && obj.GetIndexInSheetForSave() != -1)
                {
                    // Objects whose owner is BaseWarehouse are moved to their saved index inside
                    // their owner container, restoring their saved order; objects owned by the
                    // additional list are not moved.
                    if (!obj.GetOwnerIndexForSaveAdditionalList())
                    {
                        if (obj.GetOwnerContainer() is ISchDataContainer container)
                        {
                            container.MoveObjectToIndex(obj, obj.GetIndexInSheetForSave());
                        }
                    }
                }
            }
        }

        protected virtual string GetStatusString()
        {
            return string.Empty;
        }
        #endregion
    }
}
