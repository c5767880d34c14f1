/*
 * Binds a stackup document to a file on disk: it works out the starting path and format, reads and
 * writes through the injected serializer, and shows open and save dialogs through the interactive
 * process factory. The base class reads through GetDocumentDataImpl and writes through
 * SaveDocumentDataImpl, and both use the current DocumentFileName and Format. Load and SaveAs
 * change both of these together. SaveCopy writes to another file and leaves that state alone. The
 * defaultDirectory field is shared by all dialogs and moves to the folder of each file the user
 * picks.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Interactivity.FileDialogs;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Implementation.Validators;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation
{
    /// <summary>
    /// Stackup document data provider for file-based documents.
    /// </summary>
    public class FileStackupDocumentDataProvider : StackupDocumentDataProviderBase, IFileStackupDocumentDataProvider
    {
        /// <summary>
        /// Directory initially shown by the file dialogs.
        /// </summary>
        private string defaultDirectory;                                

        /// <summary>
        /// <see cref="FileStackupDocumentDataProvider"/>.
        /// </summary>
        public FileStackupDocumentDataProvider(
                IStackupDocumentDataSerializer serializer, 
                IInteractiveProcessFactory interactiveProcessFactory, 
                bool isReadOnly, 
                bool createNewDocument, 
                string filePath, 
                string defaultDirectory) 
            : base(serializer, interactiveProcessFactory, isReadOnly, createNewDocument)
        {
            // Stored before the path is resolved because GetDefaultFilePath reads it, and it may
            // replace an empty value with the Documents folder.
            this.defaultDirectory = defaultDirectory;
            string fullPath;
            if (!string.IsNullOrEmpty(filePath))
            {
                // A path with no root, such as 'board.ext', is placed in the default directory; a
                // rooted path is normalised with GetFullPath.
                if (string.IsNullOrEmpty(Path.GetPathRoot(filePath)))
                {
                    fullPath = GetDefaultFilePath(filePath);
                }
                else
                {
                    fullPath = Path.GetFullPath(filePath);
                }
            }
            else
            {
                // With no path at all, the default document name in the default directory is used.
                fullPath = GetDefaultFilePath(StackupDocumentFormats.DefaultDocumentFileName);
            }
         
            // Format follows the file extension and overrides the default that GetDefaultFilePath
            // set; an unknown extension gives the default format.
            Format = GetFormatFromFileNameOrDefault(fullPath);
            // When the caller passed null, dialogs start in the folder of the resolved path;
            // otherwise the caller's value is kept.
            this.defaultDirectory = defaultDirectory ?? Path.GetDirectoryName(fullPath);

            // Replaces the default name the base constructor set for new documents and raises the
            // name-changed events.
            SetDocumentFileName(fullPath);
        }

        /// <summary>
        /// <see cref="IFileStackupDocumentDataProvider.Format"/>.
        /// </summary>
        public StackupDocumentFormat Format { get; private set; }

        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.Save"/>.
        /// </summary>
        public override void Save(IStackupDocumentData documentData)
        {
            // A new document has no target file yet, so saving goes through the Save As dialog. A
            // cancelled dialog writes nothing, and the returned path is not used here.
            if (CreateNewDocument)
            {
                SaveAs(documentData);
            }
            else
            {
                base.Save(documentData);
            }
        }

        /// <summary>
        /// <see cref="IFileStackupDocumentDataProvider.SaveAs"/>.
        /// </summary>
        public string SaveAs(IStackupDocumentData documentData)
        {
            // Checked before the dialog so a read-only provider never prompts.
            ThrowOnSaveReadOnly();

            // Copied because the dialog updates it by ref to the filter the user picked; Format
            // itself changes only after a successful write.
            var format = Format;
            var filePath = SelectFileForSave(copy: false, saveAs: true, ref format);
            // Null or empty means the dialog was cancelled: nothing is written and null is
            // returned.
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            SaveAs(documentData, filePath, format);
            return filePath;
        }

        /// <summary>
        /// <see cref="IFileStackupDocumentDataProvider.SaveAs"/>.
        /// </summary>
        public void SaveAs(IStackupDocumentData documentData, string filePath, StackupDocumentFormat formatHint = null)
        {
            ThrowOnSaveReadOnly();

            // An explicit hint wins; otherwise the extension decides, and an unknown extension
            // falls back to the default format.
            var format = formatHint ?? GetFormatFromFileNameOrDefault(filePath);
            // Written before any state changes, so a serializer exception leaves the provider on
            // its previous file and format.
            Serializer.Serialize(filePath, documentData, format);

            // From here the provider is bound to the new file. Later Save calls write there
            // directly, and clearing the external-change flag stops the DocumentData getter from
            // reloading over the data just saved.
            DocumentData = documentData;
            Format = format;
            CreateNewDocument = false;
            DocumentFileName = filePath;
            DocumentName = Path.GetFileName(DocumentFileName);
            DocumentDataChangedExternally = false;
        }

        /// <summary>
        /// <see cref="IFileStackupDocumentDataProvider.SaveCopy"/>.
        /// </summary>
        public string SaveCopy(IStackupDocumentData documentData)
        {
            ThrowOnSaveReadOnly();

            var format = Format;
            // copy: true adds a ' - Copy' suffix to the suggested name and uses the copy title.
            var filePath = SelectFileForSave(copy: true, saveAs: false, ref format);
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            // Only the file is written; DocumentFileName, Format and the cached data stay as they
            // were, so a later Save still targets the original file.
            Serializer.Serialize(filePath, documentData, format);
            return filePath;
        }

        /// <summary>
        /// <see cref="IFileStackupDocumentDataProvider.SaveCopy"/>.
        /// </summary>
        public void SaveCopy(IStackupDocumentData documentData, string filePath, StackupDocumentFormat formatHint = null)
        {
            ThrowOnSaveReadOnly();

            // Chooses the format the same way as SaveAs, but does not bind the provider to the new
            // path.
            var format = formatHint ?? GetFormatFromFileNameOrDefault(filePath);
            Serializer.Serialize(filePath, documentData, format);
        }

        /// <summary>
        /// <see cref="IFileStackupDocumentDataProvider.Load"/>.
        /// </summary>
        public IStackupDocumentData Load(string filePath)
        {
            StackupDocumentFormat formatHint = null;
            // An empty path opens the file dialog, which may also supply a format hint from the
            // chosen filter.
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = SelectFileForOpen(out formatHint);
            }

            // Still empty means no path was given and the dialog was cancelled; state is left
            // unchanged.
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            StackupDocumentFormat other;
            // The serializer reports the format it actually read through the out parameter;
            // storing it means later saves write the same format.
            var result = Serializer.Deserialize(filePath, out other, formatHint);
            DocumentData = result;
            Format = other;

            SetDocumentFileName(filePath);
            return result;
        }

        /// <summary>
        /// Sets the full path first and then its file-name part; each raises its change event only
        /// if the value differs.
        /// </summary>
        public virtual void SetDocumentFileName(string filePath)
        {
            DocumentFileName = filePath;
            DocumentName = Path.GetFileName(DocumentFileName);
        }

        protected override IStackupDocumentData GetDocumentDataImpl()
        {
            // Called by the base DocumentData getter; it passes the current Format as a hint and
            // records the format detected in the file.
            var result = Serializer.Deserialize(DocumentFileName, out StackupDocumentFormat other, Format);
            Format = other;
            return result;
        }

        protected override void SaveDocumentDataImpl(IStackupDocumentData documentData)
        {
            // Writes to the bound file in the current Format; base.Save calls this after its
            // read-only check.
            Serializer.Serialize(DocumentFileName, documentData, Format);
        }

        private string GetDefaultFilePath(string fileName)
        {
            // Falls back to the user's Documents folder when no directory is known and keeps it,
            // so later dialogs start there too. It also resets Format to the default.
            defaultDirectory = !string.IsNullOrEmpty(defaultDirectory) ? defaultDirectory : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            Format = StackupDocumentFormats.Default;
            return Path.Combine(defaultDirectory, fileName);
        }

        private StackupDocumentFormat GetFormatFromFileNameOrDefault(string fileName)
        {
            // The extension includes its leading dot and is matched case-insensitively. Ordering
            // by descending Version makes the newest format win when several share an extension:
            // formats at versions 1 and 2 on the same extension give version 2.
            string ext = Path.GetExtension(fileName);
            var values = StackupDocumentFormats.AllFormats.OrderByDescending(f => f.Version);
            var format = values.Where(f => string.Equals(f.DefaultFileExtension, ext, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            return format ?? StackupDocumentFormats.Default;
        }

        protected string SelectFileForSave(bool copy, bool saveAs, ref StackupDocumentFormat format)
        {
            // Suggests the current name without its extension, or the default name when none is
            // set.
            string baseFileName = string.IsNullOrEmpty(DocumentFileName) ? StackupDocumentFormats.DefaultDocumentFileName : GetFileName(DocumentFileName);
            string fileName = baseFileName;
            if (copy)
            {
                fileName += " - Copy";
            }

            string title = ((!copy) ? (saveAs ? "Save Stackup Document As" : "Save Stackup Document") : "Save Stackup Document Copy");
            var currentFormat = format;
            // Preselects the filter whose format equals the current one; a null format or no match
            // gives -1, which falls back to the first filter.
            int filterIndex = ((currentFormat != null) ? StackupDocumentFormats.FileSaveFilters.FirstIndexWhere((x) => x.Format == currentFormat) : (-1));
            if (filterIndex < 0)
            {
                filterIndex = 0;
            }

            // FilterIndex is one-based, hence the +1: entry 0 of FileSaveFilters is shown as index
            // 1.
            FileSaveContext fileSaveContext = new FileSaveContext(title)
            {
                InitialDirectory = defaultDirectory,
                FileName = fileName,
                Filter = string.Join("|", StackupDocumentFormats.FileSaveFilters.Select((x) => x.FilterString)),
                FilterIndex = filterIndex + 1,
                AddExtension = true,
                OverwritePrompt = true,
                ValidateNames = true,
                DereferenceLinks = true
            };

            var fileSaveProcess = InteractiveProcessFactory.CreateFor(fileSaveContext);
            fileSaveProcess.Run();

            // On cancel, both the format and defaultDirectory are left unchanged.
            if (!fileSaveProcess.Context.Success)
            {
                return null;
            }

            // Only an in-range one-based index maps back to a format; otherwise the caller's
            // format is kept.
            if (fileSaveProcess.Context.FilterIndex >= 1 && fileSaveProcess.Context.FilterIndex <= StackupDocumentFormats.FileSaveFilters.Length)
            {
                format = StackupDocumentFormats.FileSaveFilters[fileSaveProcess.Context.FilterIndex - 1].Format;
            }

            // Remembers the chosen folder so the next save or open dialog starts there.
            defaultDirectory = Path.GetDirectoryName(fileSaveProcess.Context.FileName);
            return fileSaveProcess.Context.FileName;
        }

        private string GetFileName(string sourceFileName)
        {
            // Strips up to two extensions from DocumentFileName, so 'board.a.b' and 'board.a' both
            // become 'board'.
            return Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(base.DocumentFileName));
        }

        protected string SelectFileForOpen(out StackupDocumentFormat formatHint)
        {
            // Stays null unless the returned filter index maps to a known open filter.
            formatHint = null;

            var openFileProcess = InteractiveProcessFactory.CreateFor(new FileOpenContext("Open Stackup Document")
            {
                InitialDirectory = defaultDirectory,
                Filter = string.Join("|", StackupDocumentFormats.FileOpenFilters.Select((x) => x.FilterString)),
                FilterIndex = 1,
                CheckFileExists = true,
                DereferenceLinks = true
            });

            openFileProcess.Run();

            if (!openFileProcess.Context.Success)
            {
                return null;
            }

            if (openFileProcess.Context.FilterIndex >= 1 && openFileProcess.Context.FilterIndex <= StackupDocumentFormats.FileOpenFilters.Length)
            {
                formatHint = StackupDocumentFormats.FileOpenFilters[openFileProcess.Context.FilterIndex - 1].Format;
            }

            // As with saving, the chosen folder becomes the start folder for later dialogs.
            defaultDirectory = Path.GetDirectoryName(openFileProcess.Context.FileName);
            return openFileProcess.Context.FileName;
        }

        /// <summary>
        /// Builds an auto-precision for every pair of Dimension and UnitSystem. Its base digit
        /// count comes from GetMetricPrecision for metric and GetImperialPrecision for every other
        /// system (5 and 3 unless overridden), and per-unit overrides are added after that.
        /// </summary>
        public override void SetPrecisions(IStackupDocument document)
        {
            foreach (Dimension dimension in Enum.GetValues(typeof(Dimension)))
            {
                if (!document.DimPreferences.UnitPreferences.TryGetByKey(dimension, out var dimUnitPreferences))
                {
                    dimUnitPreferences = new DimUnitPreferences(dimension);
                }

                foreach (UnitSystem value in Enum.GetValues(typeof(UnitSystem)))
                {
                    int precision = ((value == UnitSystem.Metric) ? GetMetricPrecision() : GetImperialPrecision());
                    DimUnitAutoPrecision autoPrecision = new DimUnitAutoPrecision(DimUnitAutoPrecisionType.ComplementUntilPrettyValueFound, precision);
                    switch (dimension)
                    {
                        case Dimension.Length:
                            {
                                // Lengths get a fixed 2 digits for micrometres in metric and 6
                                // digits for inches in the other systems.
                                if (value == UnitSystem.Metric)
                                {
                                    autoPrecision.UnitsAutoPrecisionMap.Add(LengthMicrometreValue.Zero.DimUnitId, 2);
                                    break;
                                }

                                autoPrecision.UnitsAutoPrecisionMap.Add(LengthInchValue.Zero.DimUnitId, 6);
                                break;
                            }
                        // Resistance and percentage values get 2 digits whatever the unit system.
                        case Dimension.ElectricResistance:
                            autoPrecision.UnitsAutoPrecisionMap.Add(ElectricResistanceValue.Zero.DimUnitId, 2);
                            break;
                        case Dimension.Percentage:
                            autoPrecision.UnitsAutoPrecisionMap.Add(RelativePercentValue.Zero.DimUnitId, 2);
                            break;
                    }

                    // Assigning by key replaces any auto-precision already stored for that unit
                    // system.
                    dimUnitPreferences.AutoPrecisions[value] = autoPrecision;
                }
            }
        }
    }
}
