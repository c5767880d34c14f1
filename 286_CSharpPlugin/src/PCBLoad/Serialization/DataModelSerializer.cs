/*
 * Saves and loads an MBA document as a zip archive with separate entries for document settings,
 * one .partjson entry per part, mates, the document tree, view configuration and document data.
 * Serialize writes settings first, then each PCB or STEP part, then mates in the OpenCascade or
 * C3D form chosen by CppBridge.UseOpenCascade, then tree, view configuration and document data.
 * Deserialize and DeserializeC3D look entries up by name, read every .partjson entry, then the
 * rest, and hand everything back through out parameters. A version check then decides what happens
 * to older data: the regular path renumbers region stack IDs, the C3D path discards all mates.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using CSharpPlugin.FormsHelper.UI;
using RT_MBA.DataModel;
using RT_MBA.Types;
using RT_PCB;
using MultiBoardAssembly;

namespace CSharpPlugin.PCBLoad.Serialization
{
    internal class DataModelSerializer
    {
        /// <summary>
        /// Writes the whole document to fileName; FileMode.Create replaces an existing file of that
        /// name instead of appending to it.
        /// </summary>
        public static void Serialize(Document doc, IMBA_DocumentDataModel dataModel, string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Create))
                {
                    // The version is normalized before writing, so the saved settings carry the
                    // version as NormalizeVersion leaves it.
                    var documentSettings = (dataModel as MBA2DocumentDataModel).GetDocumentSettings();
                    documentSettings.NormalizeVersion();

                    DocumentSettingsSerializer.Serialize(documentSettings, archive);
                    MBA2ArrayList superAssemblies = dataModel.GetSuperAssemblies() as MBA2ArrayList;

                    // The progress range is 100 units per superassembly; for example, three
                    // superassemblies give a range of 300.
                    DXP.Utils.PercentInit("Saving MBA document...", superAssemblies.GetCount() * 100);

                    foreach (IMBA_CoreObjectDataModel superAss in superAssemblies.Items)
                    {
                        FakeProgressBar b = new FakeProgressBar();
                        b.Start(
                                    () =>
                                    {
                                        // Only PCB and STEP parts get a .partjson entry; a
                                        // superassembly of any other part type is skipped and is
                                        // absent from the saved file.
                                        TMBAPartType partType = (superAss as IMBA_PartDataModel).GetPartType();
                                        if (partType == TMBAPartType.ptPCB ||
                                            partType == TMBAPartType.ptSTEP)
                                        {
                                            PartSerializer.Serialize(superAss as PartDesignData, archive);
                                        }
                                    },
                                    1000
                                );
                    }
                    // The OpenCascade mates serializer also receives the document, while the C3D
                    // variant works from the mates and archive alone.
                    if (CppBridge.UseOpenCascade)
                    {
                        MatesSerializer.Serialize((dataModel as MBA2DocumentDataModel).GetMates(), archive, doc);
                    }
                    else
                    {
                        MatesSerializer.SerializeC3D((dataModel as MBA2DocumentDataModel).GetMates(), archive);
                    }
                    // Tree, view configuration and document data are written last; the loaders
                    // find them with GetEntry by name, so write order does not affect loading.
                    TreeSerializer.Serialize((dataModel as MBA2DocumentDataModel).GetTree(), archive);
                    ViewConfigSerializer.Serialize(doc.DocumentViewInstance.ViewConfig, archive);
                    DocumentDataSerializer.Serialize(doc.DocumentData, archive);

                    DXP.Utils.PercentFinish();
                }
            }
        }

        /// <summary>
        /// True when no parts were loaded; Deserialize uses it so that an empty document is never
        /// reported as outdated.
        /// </summary>
        public static bool IsEmptyMbaDoc(List<PartDesignData> parts)
        {
            return parts.Count == 0;
        }

        /// <summary>
        /// Drops every mating pair whose ItemA or ItemB names a superassembly UID not found among
        /// parts, using a linear search per side. Example: with parts 1 and 2 loaded, a pair
        /// linking 1 and 5 is removed, while a pair linking 1 and 2 stays.
        /// </summary>
        public static void RemoveIncorrectMating(List<PartDesignData> parts, CSharpPlugin.Parts.Matings.MatesCollection mates)
        {
            // Remove all Mating instances that are not in the current document
            mates.MatingPairs.RemoveAll(item =>
            {
                int superAssemblyUIDA = item.ItemA.SuperassemblyUID;
                int superAssemblyUIDB = item.ItemB.SuperassemblyUID;
                return parts.Find(part => part.InternalUID == item.ItemA.SuperassemblyUID) == null
                    ||
                parts.Find(part => part.InternalUID == item.ItemB.SuperassemblyUID) == null;
            }
            );
        }

        /// <summary>
        /// Loads a document written by Serialize. fileNamesTable is created once and passed to
        /// every PartSerializer.Deserialize call, so all parts of this file share it. outdatedMba
        /// is true only when the version check asks for an update and at least one part was loaded.
        /// </summary>
        public static void Deserialize(DocumentViewInstance viewInstance, IMBA_DocumentDataModel dataModel, string fileName, out List<PartDesignData> parts, out CSharpPlugin.Parts.Matings.MatesCollection mates, out DocumentTreeNode tree, out DocumentSettings settings, out ViewConfiguration viewConfiguration, out DocumentData documentData, out bool outdatedMba)
        {
            parts = new List<PartDesignData>();
            // These default settings are kept when the archive has no settings entry.
            settings = new DocumentSettings();
            var fileNamesTable = new Dictionary<uint, byte[]>();

            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Read))
                {
                    // Deserialize document settings
                    var settingsEntry = archive.GetEntry(DocumentSettingsSerializer.FileName);
                    if (settingsEntry != null)
                    {
                        settings = DocumentSettingsSerializer.Deserialize(archive, settingsEntry);
                    }

                    // Deserialize parts
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Parts are recognized only by the .partjson extension and are added in
                        // archive entry order.
                        if (Path.GetExtension(entry.Name) == ".partjson")
                        {
                            var part = PartSerializer.Deserialize(archive, entry, fileNamesTable);
                            parts.Add(part);
                        }
                    }
                    // Deserialize mating
                    var matingsEntry = archive.GetEntry(MatesSerializer.FileName);
                    // Mates are read after all parts so that RemoveIncorrectMating can check each
                    // pair against the complete part list before the view instance is attached.
                    mates = MatesSerializer.Deserialize(archive, matingsEntry);
                    RemoveIncorrectMating(parts, mates);
                    mates.SetDocumentViewInstance(viewInstance);

                    // Deserialize document treeview
                    var treeEntry = archive.GetEntry(TreeSerializer.FileName);
                    tree = TreeSerializer.Deserialize(archive, treeEntry);

                    // Deserialize extra data
                    viewConfiguration = null;
                    // View configuration and document data stay null when their entries are
                    // absent, so callers get null for either.
                    var viewConfigurationEntry = archive.GetEntry(ViewConfigSerializer.FileName);
                    if (viewConfigurationEntry != null)
                    {
                        viewConfiguration = ViewConfigSerializer.Deserialize(archive, viewConfigurationEntry);
                    }
                    documentData = null;
                    var documentDataEntry = archive.GetEntry(DocumentDataSerializer.FileName);
                    if (documentDataEntry != null)
                    {
                        documentData = DocumentDataSerializer.Deserialize(documentDataEntry);
                    }
                }
            }

            // Example: a version mismatch with two parts gives outdatedMba true; the same mismatch
            // with no parts gives false.
            outdatedMba = CheckVersion(ref parts, ref mates, ref tree, ref settings) ? !IsEmptyMbaDoc(parts) : false;
            if (outdatedMba)
            {
                foreach (var part in parts)
                {
                    // For an outdated document, each region's StackID is reset to its index in
                    // BoardRegions, so regions at positions 0, 1 and 2 get StackIDs 0, 1 and 2.
                    for (int i = 0; i < part.BoardRegions.Count; i++)
                    {
                        part.BoardRegions[i].StackID = i;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when the settings' version check reports Matched and that value is
        /// not below NotPresent; in every other case it normalizes the settings version in place
        /// and returns true. Missing settings count as NotPresent.
        /// </summary>
        public static bool CheckVersion(ref List<PartDesignData> parts, ref CSharpPlugin.Parts.Matings.MatesCollection mates, ref DocumentTreeNode tree, ref DocumentSettings settings)
        {
            // Check document version
            var current = settings != null ? settings.CheckVersion() : DocumentVersion.Quality.NotPresent;
            // No need to update a document whose version matches
            if (current >= DocumentVersion.Quality.NotPresent && current == DocumentVersion.Quality.Matched)
            {
                return false;
            }
            settings.NormalizeVersion();
            return true;
        }

        /// <summary>
        /// Differs from Deserialize in three ways: parts come from PartSerializer.DeserializeC3D
        /// without a shared file-name table, mates are not filtered against the loaded parts, and
        /// no outdated flag is returned.
        /// </summary>
        public static void DeserializeC3D(DocumentViewInstance viewInstance, IMBA_DocumentDataModel dataModel, string fileName, out List<PartDesignData> parts, out CSharpPlugin.Parts.Matings.MatesCollection mates, out DocumentTreeNode tree, out DocumentSettings settings, out ViewConfiguration viewConfiguration, out DocumentData documentData)
        {
            parts = new List<PartDesignData>();
            settings = new DocumentSettings();

            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Read))
                {
                    // Deserialize document settings
                    var settingsEntry = archive.GetEntry(DocumentSettingsSerializer.FileName);
                    if (settingsEntry != null)
                    {
                        settings = DocumentSettingsSerializer.Deserialize(archive, settingsEntry);
                    }

                    // Deserialize parts
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        if (Path.GetExtension(entry.Name) == ".partjson")
                        {
                            var part = PartSerializer.DeserializeC3D(archive, entry);
                            parts.Add(part);
                        }
                    }
                    // Deserialize mating
                    var matingsEntry = archive.GetEntry(MatesSerializer.FileName);
                    mates = MatesSerializer.Deserialize(archive, matingsEntry);
                    mates.SetDocumentViewInstance(viewInstance);
                    // Deserialize document treeview
                    var treeEntry = archive.GetEntry(TreeSerializer.FileName);
                    tree = TreeSerializer.Deserialize(archive, treeEntry);

                    // Deserialize extra data
                    viewConfiguration = null;
                    var viewConfigurationEntry = archive.GetEntry(ViewConfigSerializer.FileName);
                    if (viewConfigurationEntry != null)
                    {
                        viewConfiguration = ViewConfigSerializer.Deserialize(archive, viewConfigurationEntry);
                    }
                    documentData = null;
                    var documentDataEntry = archive.GetEntry(DocumentDataSerializer.FileName);
                    if (documentDataEntry != null)
                    {
                        documentData = DocumentDataSerializer.Deserialize(documentDataEntry);
                    }
                }
            }

            CheckVersionC3D(ref parts, ref mates, ref tree, ref settings);
        }

        /// <summary>
        /// Same version test as CheckVersion, but on a mismatch it clears every mating pair before
        /// normalizing the settings version, so an outdated C3D document loads with no mates at
        /// all.
        /// </summary>
        public static void CheckVersionC3D(ref List<PartDesignData> parts, ref CSharpPlugin.Parts.Matings.MatesCollection mates, ref DocumentTreeNode tree, ref DocumentSettings settings)
        {
            // Check document version
            var current = settings != null ? settings.CheckVersion() : DocumentVersion.Quality.NotPresent;
            // No need to update a document whose version matches
            if (current >= DocumentVersion.Quality.NotPresent && current == DocumentVersion.Quality.Matched)
            {
                return;
            }
            // Remove invalid matings
            mates.MatingPairs.Clear();
            settings.NormalizeVersion();
        }
    }
}
