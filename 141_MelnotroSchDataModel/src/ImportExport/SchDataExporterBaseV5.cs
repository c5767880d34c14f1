/*
 * Writes a schematic object tree in a version 5 format as a sequence of named serializer streams.
 * Run first switches label font IDs to their non-rotated form. Derived classes then collect
 * objects into warehouses: base and additional lists, definitions, reuse-block infos and files,
 * while the embedded-image warehouse is built here from the base list. Each warehouse is then
 * written as its own stream in a fixed order. Nested finally blocks make sure the after-export
 * hook, the clearing of the warehouses and the font-ID restore still run when a fill or write
 * throws. Most steps are virtual no-ops for derived exporters to override.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;

using SchDataEmbeddedObject = Melnotro.Sch.DataModel.Objects.SchDataEmbeddedObject;
using SchDataFileObject = Melnotro.Sch.DataModel.Objects.SchDataFileObject;
using SchDataObjectList = Melnotro.Sch.DataModel.Objects.SchDataObjectList;
using SchDataImage = Melnotro.Sch.DataModel.Objects.SchDataImage;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel.ImageCache;
using Melnotro.Sch.DataModel.Iterator;

namespace Melnotro.Sch.DataModel.ImportExport
{
    public abstract class SchDataExporterBaseV5: SchDataImporterExporterBase
    {
        /// <summary>
        /// Objects written to the "FileHeader" stream; FillExtendedWarehouse reads this list again
        /// to find embedded images.
        /// </summary>
        protected readonly ISchDataObjectList BaseWarehouse;
        /// <summary>
        /// Embedded image data, one entry per file name and orientation, built by
        /// FillExtendedWarehouse and written to the "Storage" stream.
        /// </summary>
        protected readonly List<SchDataEmbeddedObject> ExtendedWarehouse;
        /// <summary>
        /// Objects written to the "Additional" stream, which follows the base and storage streams.
        /// </summary>
        protected readonly ISchDataObjectList AdditionalWarehouse;
        /// <summary>
        /// Filled and written only by derived overrides; this class only clears it.
        /// </summary>
        protected readonly List<SchDataFileObject> FilesWarehouse;

        /// <summary>
        /// Written as "MinorVersion" in the base stream's header record.
        /// </summary>
        protected abstract int CurrentMinorVersion { get; }
        /// <summary>
        /// Text written as "HEADER" in the first record of the base and additional streams.
        /// </summary>
        protected abstract string GetHeader();
        /// <summary>
        /// Root object: its unique ID goes into the base header, it is passed to the before/after
        /// hooks, and its sheet-level labels get their font IDs updated.
        /// </summary>
        protected abstract ISchDataObject MainDataObject { get; }

        /// <summary>
        /// The warehouses are created once per exporter; Run clears them after each export, so a
        /// later Run starts with empty lists.
        /// </summary>
        protected SchDataExporterBaseV5(ISchDataDocument document, string fileName, ISchDataSerializer serializer, IDataModelEventHandler? eventHandler)
            : base(document, fileName, serializer, eventHandler)
        {
            BaseWarehouse = new SchDataObjectList();
            ExtendedWarehouse = new List<SchDataEmbeddedObject>();
            AdditionalWarehouse = new SchDataObjectList();
            FilesWarehouse = new List<SchDataFileObject>();
        }

        public override void Run()
        {
            base.Run();

            // Font IDs are reset to non-rotated before anything is collected or written, so labels
            // are saved in that form; FinalizeForSaving restores them afterwards.
            InitializeForSaving();
            try
            {
                try
                {
                    // UpdateObjectAfterExport sits in the inner finally, so it runs only if this
                    // hook returned without throwing.
                    UpdateObjectBeforeExport(MainDataObject);
                    try
                    {
                        // Fill order matters: FillExtendedWarehouse scans BaseWarehouse for
                        // images, so the base warehouse must be filled first.
                        FillBaseAndAdditionalWarehouses();
                        FillExtendedWarehouse();
                        FillDefinitionWarehouse();
                        FillReuseBlockInfoWarehouse();
                        FillFilesWarehouse();

                        // Runs after every fill and before the first write, so an override sees
                        // the complete lists.
                        FixBaseWarehouse();

                        // Streams are written in this fixed order; derived owner-index adjustments
                        // for the additional stream add the base and storage counts, which matches
                        // this layout.
                        WriteBaseWarehouse();
                        WriteExtendedWarehouse();
                        WriteAdditionalWarehouse();
                        WriteDefinitionWarehouse();
                        WriteReuseBlockInfoWarehouse();
                        WriteFilesWarehouseData();
                    }
                    finally
                    {
                        UpdateObjectAfterExport(MainDataObject);
                    }
                }
                finally
                {
                    // Warehouses are cleared even when writing fails, so the collected objects are
                    // not kept by this exporter.
                    ClearBaseWarehouse();
                    ClearExtendedWarehouse();
                    ClearAdditionalWarehouse();
                    ClearOtherWarehouses();
                    ClearFilesWarehouse();
                }
            }
            finally
            {
                FinalizeForSaving();
            }
        }

        /// <summary>
        /// Hook for warehouses declared in derived classes; Run's cleanup calls it after clearing
        /// the base, extended and additional lists.
        /// </summary>
        protected virtual void ClearOtherWarehouses()
        {
        }

        protected virtual void ClearAdditionalWarehouse()
        {
            AdditionalWarehouse.Clear();
        }

        protected virtual void ClearExtendedWarehouse()
        {
            ExtendedWarehouse.Clear();
        }

        protected virtual void ClearFilesWarehouse()
        {
            FilesWarehouse.Clear();
        }

        private void InitializeForSaving()
        {
            // false selects the non-rotated font ID for every label found by UpdateAllFontIDs.
            UpdateAllFontIDs(false);
        }

        private void FinalizeForSaving()
        {
            // Rotated IDs are restored only when the display-strings-rotated preference is on;
            // otherwise labels keep the non-rotated IDs set before saving.
            if (Preferences.Preferences.Instance.Get_DisplayStringsAsRotated())
            {
                UpdateAllFontIDs(true);
            }
        }

        /// <summary>
        /// Groups embedded images by file name and orientation, keeping the first image seen for
        /// each pair. Example: images "logo.png" at 0° and at 90° give two storage entries. One is
        /// named "logo.png"; the other is "FileName=logo.png|Orientation=" followed by
        /// RotationBy90ToString of the 90° value.
        /// </summary>
        protected virtual void FillExtendedWarehouse()
        {
            var rotations = new[] { TRotationBy90.eRotate90, TRotationBy90.eRotate180, TRotationBy90.eRotate270 };
            var imagesPerFile = new Dictionary<string, Dictionary<TRotationBy90, ISchDataImage>>();
            for (int i = 0, count = BaseWarehouse.Count(); i < count; i++)
            {
                // Only images flagged to embed are stored; linked images and non-image objects are
                // skipped.
                if (BaseWarehouse.Get(i) is not ISchDataImage image || !image.GetEmbedImage()) continue;

                // A null file name groups under the empty string.
                string name = image.GetFileName() ?? string.Empty;
                var angle = image.GetOrientation();

                if (!imagesPerFile.TryGetValue(name, out var imageByAngle))
                {
                    imageByAngle = new Dictionary<TRotationBy90, ISchDataImage>();
                    imagesPerFile.Add(name, imageByAngle);
                }

                // A second image with the same name and angle is ignored. If the first image for a
                // pair has no data, the whole entry for that name is dropped, including angles
                // already collected; a later image with the same name starts a new entry.
                if (!imageByAngle.ContainsKey(angle))
                {
                    //Make sure that image data really exists. Otherwise will peresist hungling dead reference to ISchDataImage, which will prevent memory clear from the corresponding SchDataEmbeddedObject object.
                    if (image.DataExists() == true) imageByAngle.Add(angle, image);
                    else imagesPerFile.Remove(name);
                }
            }
            // Each name gets a plain entry. It uses the 0° image when one exists, otherwise the
            // first image the dictionary returns.
            foreach (string name in imagesPerFile.Keys)
            {
                var imageByAngle = imagesPerFile[name];
                if (imageByAngle.TryGetValue(TRotationBy90.eRotate0, out var imageAngle0))
                {
                    AddImageEmbeddedObjectToList(name, imageAngle0, ExtendedWarehouse);
                }
                else
                {
                    AddImageEmbeddedObjectToList(name, imageByAngle.Values.First(), ExtendedWarehouse);
                }
                // eRotate0 is not in the list, so a 0° image is stored only under the plain name.
                // Example: a file with only a 180° image gets the plain entry and the 180° entry,
                // both carrying that image's data.
                foreach (var angle in rotations)
                {
                    if (!imageByAngle.TryGetValue(angle, out var imageAngle)) continue;

                    var fileName = $"FileName={name}|Orientation={SchematicUtils.RotationBy90ToString(angle)}";
                    AddImageEmbeddedObjectToList(fileName, imageAngle, ExtendedWarehouse);
                }
            }
        }

        /// <summary>
        /// Writes the "FileHeader" stream. A header record holds the header text, the object count
        /// as Weight, the minor version and the main object's unique ID; one record per base object
        /// follows, with progress reported per object.
        /// </summary>
        protected virtual void WriteBaseWarehouse()
        {
            int count = BaseWarehouse.Count();

            InitializeStatus(GetStatusString(), count);
            try
            {
                Serializer.StartStream(string.Empty, "FileHeader");

                Serializer.Export_Instruction(0x0, "RECORD");
                Serializer.Export_String(GetHeader(), "HEADER");
                Serializer.Export_LongInt(count, "Weight");
                Serializer.Export_LongInt(CurrentMinorVersion, "MinorVersion");
                Serializer.Export_String(MainDataObject.GetUniqueId(), "UniqueID");

                for (int i = 0; i < count; i++)
                {
                    ISchDataObject data = BaseWarehouse.Get(i);
                    int binaryCode = SchDataUtils.GetBinaryCodeForObject(data);
                    // Record codes above 255 don't fit the one-byte instruction, so the escape
                    // instruction 0xFE is written and the full code follows as RECORDEX. Example:
                    // code 300 becomes 0xFE then 300, while code 45 is a single RECORD 45.
                    if (binaryCode > 255)
                    {
                        Serializer.Export_Instruction(0xFE, "RECORD");
                        Serializer.Export_InstructionEx(binaryCode, "RECORDEX");
                    }
                    else
                    {
                        Serializer.Export_Instruction((byte)binaryCode, "RECORD");
                    }

                    // The owner index is adjusted just before the object is exported, so the
                    // written value includes the change.
                    UpdateBaseWarehouseOwnerIndex(data);
                    FileFormat.ExportToFile(Serializer, data);
                    UpdateStatus(1);
                }

                Serializer.EndStream();
            }
            finally
            {
                // Progress is finalized even if an export throws.
                FinalizeStatus();
            }
        }

        protected virtual void WriteExtendedWarehouse()
        {
            WriteExtendedWarehouseData();
        }

        /// <summary>
        /// Writes the "Storage" stream: a header record with the count, then each embedded object
        /// preceded by a 0xD0 BINARY instruction, and a closing RECORD 0.
        /// </summary>
        protected virtual void WriteExtendedWarehouseData()
        {
            int count = ExtendedWarehouse.Count;

            InitializeStatus(GetStatusString(), count);
            try
            {
                // Long-line breaking is forced on while the binary data is written; the caller's
                // setting is restored afterwards, even on failure.
                bool breakLongLines = Serializer.GetBreakLongLines();
                try
                {
                    Serializer.SetBreakLongLines(true);

                    Serializer.StartStream(string.Empty, "Storage");

                    Serializer.Export_Instruction(0x0, "RECORD");
                    Serializer.Export_String("Icon storage", "HEADER");
                    Serializer.Export_LongInt(count, "Weight");

                    for (int i = 0; i < count; i++)
                    {
                        try
                        {
                            var currObject = ExtendedWarehouse[i];
                            Serializer.Export_Instruction(0xD0, "BINARY");
                            currObject.ExportToFile(Serializer);
                        }
                        finally
                        {
                            // Progress advances for each object even when its export throws.
                            UpdateStatus(1);
                        }
                    }

                    Serializer.Export_Instruction(0x0, "RECORD");

                    Serializer.EndStream();
                }
                finally
                {
                    Serializer.SetBreakLongLines(breakLongLines);
                }
            }
            finally
            {
                FinalizeStatus();
            }
        }

        /// <summary>
        /// Same record layout as the base stream, but the stream is named "Additional" and its
        /// header record has no minor version or unique ID.
        /// </summary>
        protected virtual void WriteAdditionalWarehouse()
        {
            int count = AdditionalWarehouse.Count();

            InitializeStatus(GetStatusString(), count);
            try
            {
                Serializer.StartStream(string.Empty, "Additional");

                Serializer.Export_Instruction(0x0, "RECORD");
                Serializer.Export_String(GetHeader(), "HEADER");
                Serializer.Export_LongInt(count, "Weight");

                for (int i = 0; i < count; i++)
                {
                    ISchDataObject data = AdditionalWarehouse.Get(i);
                    int binaryCode = SchDataUtils.GetBinaryCodeForObject(data);
                    if (binaryCode > 255)
                    {
                        Serializer.Export_Instruction(0xFE, "RECORD");
                        Serializer.Export_InstructionEx(binaryCode, "RECORDEX");
                    }
                    else
                    {
                        Serializer.Export_Instruction((byte)binaryCode, "RECORD");
                    }

                    // Uses the additional-list owner hook, which derived classes can use to offset
                    // indexes past the earlier streams.
                    UpdateAdditionalWarehouseOwnerIndex(data);
                    FileFormat.ExportToFile(Serializer, data);
                }

                Serializer.EndStream();
            }
            finally
            {
                FinalizeStatus();
            }
        }

        /// <summary>
        /// Walks the sheet-level spatial objects under the main object and updates each label's
        /// font ID for the given orientation mode; other objects are left alone.
        /// </summary>
        private void UpdateAllFontIDs(bool displayAsRotated)
        {
            var iterator = new SchDataIterator(MainDataObject);
            iterator.SetDepth(TLookupDepth.eLookupSheet);
            iterator.AddObjectIdFilter(SchDataConsts.SpatialObjectSet);
            foreach (ISchDataObject item in iterator)
            {
                if (item is ISchDataLabel label)
                {
                    label.UpdateFontIDFromOrientation(displayAsRotated);
                }
            }
        }

        protected virtual void ClearBaseWarehouse()
        {
            // Clearing goes through a shared utility rather than a plain Clear, unlike the other
            // warehouses.
            SchDataImporterExporterUtils.ClearBaseWarehouseAfterExport(BaseWarehouse);
        }

        /// <summary>
        /// Image bytes come from the shared image cache by image ID. The cast needs the concrete
        /// SchDataImage type and throws InvalidCastException for any other ISchDataImage
        /// implementation.
        /// </summary>
        private void AddImageEmbeddedObjectToList(string name, ISchDataImage image, List<SchDataEmbeddedObject> list)
        {
            var embObject = new SchDataEmbeddedObject();

            embObject.SetName(name);
            embObject.SetData(ImageCache.ImageCache.Instance.GetImageDataForExport(((SchDataImage)image).GetImageId()));
            list.Add(embObject);
        }

        /// <summary>
        /// Empty by default; every write uses it as the progress text.
        /// </summary>
        protected virtual string GetStatusString()
        {
            return string.Empty;
        }

        protected virtual void FixBaseWarehouse()
        {
        }

        protected virtual void UpdateObjectBeforeExport(ISchDataObject obj)
        {
        }

        protected virtual void UpdateObjectAfterExport(ISchDataObject obj)
        {
        }

        /// <summary>
        /// Default no-op: without an override the base and additional streams hold only their
        /// header records.
        /// </summary>
        protected virtual void FillBaseAndAdditionalWarehouses()
        {
        }

        protected virtual void FillDefinitionWarehouse()
        {
        }

        protected virtual void FillReuseBlockInfoWarehouse()
        {
        }

        protected virtual void FillFilesWarehouse()
        {
        }

        /// <summary>
        /// Called for each object just before it is exported; by default owner indexes stay
        /// unchanged.
        /// </summary>
        protected virtual void UpdateBaseWarehouseOwnerIndex(ISchDataObject obj)
        {
        }

        protected virtual void UpdateAdditionalWarehouseOwnerIndex(ISchDataObject obj)
        {
        }

        /// <summary>
        /// No-op by default, so nothing is written for this warehouse or the two below unless a
        /// derived class overrides them.
        /// </summary>
        protected virtual void WriteDefinitionWarehouse()
        {
        }

        protected virtual void WriteReuseBlockInfoWarehouse()
        {
        }

        protected virtual void WriteFilesWarehouseData()
        {
        }
    }
}
