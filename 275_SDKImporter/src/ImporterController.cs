using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SDKImporter
{
    /// <summary>
    /// A document kind an importer reads: the host's kind name, its description in the file
    /// dialogs and its file extension (without the dot).
    /// </summary>
    public class DocKindData
    {
        public DocKindData(string name, string description, string extension)
        {
            Name = name;
            Description = description;
            Extension = extension;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Extension { get; private set; }
    }

    /// <summary>
    /// What the host's import wizard drives (RT_Importer.IImporterController): an importer's name,
    /// the document kinds it reads, whether it can import a file, its dialog, and the import of a
    /// file: the file is loaded into the importer's project, then imported into the folder it
    /// stands in. An importer fills in its kinds and the loading and importing of its documents.
    /// </summary>
    public abstract class ImporterController : IImporterController
    {
        protected List<DocKindData> DocKinds { get; } = new List<DocKindData>();

        protected abstract DevExpress.XtraEditors.XtraForm CreateDialog(bool showIntro);

        public abstract void LoadDocuments(List<string> fileNames, IHandler_Status fullLoadStatus, IHandler_Status loadStatus, IHandler_Status buildStatus);

        public abstract void ImportLoaded(string outputDir, IHandler_Status fullImportStatus, IHandler_Status importStatus);

        public abstract void ClearLoaded();

        protected abstract string Get_Name_Impl();

        protected abstract string Get_Description_Impl();

        protected abstract string GetDocKindForDocument_Impl(string argFilePath);

        protected abstract bool CanImportFile_Impl(string argFilePath);

        /// <summary>
        /// The open-file dialog's filter of the kinds, e.g. "LTspice asc Files (*.asc)|*.asc".
        /// </summary>
        public string Get_FileFilter()
        {
            return string.Join("|", DocKinds.Select(kind => kind.Description + "|*." + kind.Extension));
        }

        public string Get_Name() => Get_Name_Impl();

        public string Get_Description() => Get_Description_Impl();

        public int Get_SupportedDocKindCount() => DocKinds.Count;

        public string Get_SupportedDocKindName(int argIndex) => DocKinds[argIndex].Name;

        public string Get_SupportedDocKindDesc(int argIndex) => DocKinds[argIndex].Description;

        public string GetDocKindForDocument(string argFilePath) => GetDocKindForDocument_Impl(argFilePath);

        public bool CanImportFile(string argFilePath) => CanImportFile_Impl(argFilePath);

        /// <summary>
        /// Imports one file without the wizard: what was loaded before is dropped, the file is
        /// loaded and imported beside itself.
        /// </summary>
        public void ImportFile(string argFilePath)
        {
            ClearLoaded();
            LoadDocuments(new List<string> { argFilePath }, null, null, null);
            ImportLoaded(Path.GetDirectoryName(Path.GetFullPath(argFilePath)), null, null);
        }

        public void GetMinimumSizeForDialog(out int argWidth, out int argHeight)
        {
            var dialog = CreateDialog(false);
            argWidth = dialog == null ? 0 : dialog.MinimumSize.Width;
            argHeight = dialog == null ? 0 : dialog.MinimumSize.Height;
        }

        /// <summary>
        /// Shows the importer's wizard at the place the host gives it; an importer without a
        /// wizard shows nothing.
        /// </summary>
        public void DisplayDialog(bool argShowIntro, int argX, int argY, int argWidth, int argHeight)
        {
            var dialog = CreateDialog(argShowIntro);
            if (dialog == null)
                return;
            dialog.SetBounds(argX, argY, argWidth, argHeight);
            dialog.ShowDialog();
        }

        /// <summary>
        /// These importers make the host's documents themselves; they hand out no importer file.
        /// </summary>
        public IImporterFile CreateImporterFile(string argFilePath) => null;

        public void DestroyObject(ref IImporterObject argObject)
        {
            argObject = null;
        }

        public bool IsEnabled() => true;

        /// <summary>
        /// The folder the wizard imports from; an importer that keeps it overrides SetBaseFolder_Impl.
        /// </summary>
        public void SetBaseFolder(string argFolderPath) => SetBaseFolder_Impl(argFolderPath);

        protected virtual void SetBaseFolder_Impl(string argFolderPath)
        {
        }
    }
}
