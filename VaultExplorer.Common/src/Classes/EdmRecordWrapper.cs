using System.Collections.Generic;
using System.IO;
using DXP;
using Rt_EDMS;
using VaultExplorer.Common.Utils;

namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// A design file of a revision as the explorer lists it: its name, kind, icon, the files under
    /// it and the templates it was made from.
    /// </summary>
    public class EdmRecordWrapper
    {
        public string HRID { get; set; }

        public string Caption { get; set; }

        public string DocKind { get; set; }

        public string ImagePath { get; set; }

        public List<EdmRecordWrapper> Children { get; } = new List<EdmRecordWrapper>();

        public List<TemplateItemRevision> ChildTemplates { get; } = new List<TemplateItemRevision>();

        /// <summary>Opens the file in the host: the revision's files of the type, from the vault's file cache.</summary>
        public void Open(IEDMS_Vault vault, IULB_ItemRevision revision, TULB_ReleasedFileType fileType)
        {
            IEDM_FileResult result = EDP.Utils.GetEDMS_VaultFileCache().GetItemRevisionCachedFilesPath(vault, revision, fileType);
            if (!result.GetSuccess())
                throw new IOException(result.GetMessage());
            string path = Path.Combine(result.GetFilePath(), Utils.Helpers.ULB_ReleasedFileTypeToString(fileType), HRID);
            var document = IClientHelper.OpenDocument(GlobalVars.Client, GlobalVars.Client.GetDocumentKindFromDocumentPath(path), path);
            if (document != null)
                GlobalVars.Client.ShowDocument(document);
        }

        /// <summary>The image of each record's document kind (kind to image path), through the tree.</summary>
        public void UpdateImages(IDictionary<string, string> images)
        {
            if (DocKind != null && images.TryGetValue(DocKind, out var path))
                ImagePath = path;
            foreach (var child in Children)
                child.UpdateImages(images);
        }
    }

    /// <summary>
    /// A released file of a revision (a data folder's file): its name is its path in the folder, its
    /// kind its extension (SimModel, PcbDoc ...).
    /// </summary>
    public class FileWrapper : EdmRecordWrapper
    {
        public FileWrapper(IULB_DataFile file)
        {
            HRID = file.GetHRID();
            DocKind = Path.GetExtension(HRID).TrimStart('.');
        }
    }

    /// <summary>The records of a revision's released files, read from the vault's data folders.</summary>
    public static class EdmRecordWrapperExtensions
    {
        /// <summary>Adds a record for each file of the data folder.</summary>
        public static void LoadFromFolder(this ICollection<EdmRecordWrapper> records, IULB_DataFolder folder)
        {
            for (int i = 0; i < folder.GetFileCount(); i++)
                records.Add(new FileWrapper(folder.GetFile(i)));
        }

        /// <summary>Adds the files of the result's data folder of the released file type.</summary>
        public static void LoadFromFolderResult(this ICollection<EdmRecordWrapper> records, IULB_DataFoldersResult result, TULB_ReleasedFileType fileType)
        {
            string name = Utils.Helpers.ULB_ReleasedFileTypeToString(fileType);
            foreach (var folder in result.AsEnumerable())
            {
                if (folder.GetHRID() == name)
                    records.LoadFromFolder(folder);
            }
        }
    }
}
