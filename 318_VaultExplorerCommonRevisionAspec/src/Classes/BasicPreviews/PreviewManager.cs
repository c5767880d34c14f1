/*
 * Hosts the file previews for an item revision in one placeholder control. SetState asks the vault
 * file cache for the revision's files asynchronously. The callback builds the local path, corrects
 * it if needed and passes it to SetStatePreview, which picks a preview type from the file
 * extension, reuses or creates the matching preview, docks its control in the placeholder and
 * loads the file. Previews other than 3D are cached per type and reused, while the 3D preview is
 * replaced for each file. Reset and each failure show a label with a message instead of a preview,
 * and each new request cancels the pending one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melnotro.Sdk.DxpAppServer.Common;
using DXP;
using EDP;
using PCB;
using SCH;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Properties;
using VaultExplorer.Common.RevisionAspects.Utils;
using VaultExplorer.Common.Utils;
using Helpers = VaultExplorer.Common.Utils.Helpers;

namespace VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews
{
    public class PreviewManager : IDisposable
    {
        /// <summary>
        /// Holds one reusable preview per type; Model3D is never stored here (see
        /// current3DPreview).
        /// </summary>
        private readonly Dictionary<PreviewType, IPreview> cachePreviews = new Dictionary<PreviewType, IPreview>();
        /// <summary>
        /// Returned by GetControl; it holds either the no-preview label or a single preview
        /// control.
        /// </summary>
        private readonly UserControl placeHolderControl = new UserControl();
        private IEDMS_Vault vault;
        private string filePath;
        private string revisionGUID;
        private TULB_ReleasedFileType fileType;
        private IULB_ItemRevision revision;
        /// <summary>
        /// The pending cache request, which is cancelled whenever a new state, preview or reset
        /// starts.
        /// </summary>
        private IEDM_AsyncFileResult activeRequest;
        private Label labelNoPreview;
        private bool isDisposed;
        /// <summary>
        /// A new callback object is made for each request, and the handler is detached from the old
        /// one first.
        /// </summary>
        private AsyncCallbackDXP callbackGetCachedFiles;
        /// <summary>
        /// Passed to library previews only when they are created, so a later change does not reach
        /// previews that are already cached.
        /// </summary>
        private IModelEditorSelectionManager selectionManager;
        /// <summary>
        /// The live 3D preview, kept outside the cache so it can be disposed when the next 3D file
        /// replaces it.
        /// </summary>
        private IPreview current3DPreview;

        public PreviewManager()
        {
            InitializeControls();
        }

        public UserControl GetControl()
        {
            return placeHolderControl;
        }

        private void InitializeControls()
        {
            // Reset shows this label in place of a preview, with the message passed to Reset as
            // its text.
            labelNoPreview = new Label
            {
                ForeColor = System.Drawing.Color.Black,
                Font = new System.Drawing.Font(new System.Drawing.FontFamily("Arial"), 10),
                Text = "No preview",
                AutoSize = false,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill,
            };
            placeHolderControl.Paint += PlaceHolderControlPaint;
        }

        private void PlaceHolderControlPaint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, Melnotro.Controls.Style.DefaultBorderColor, ButtonBorderStyle.Solid);
        }

        public void SetState(IEDMS_Vault vault, string filePath, string revisionID, TULB_ReleasedFileType fileType, string revisionName = null)
        {
            // The previous request's callback is cancelled before any of the new state is set.
            ClearActiveRequest();
            this.vault = vault;
            this.filePath = filePath;
            revisionGUID = revisionID;
            this.fileType = fileType;
            revision = null;
            // Without a vault, a revision id or a file path, nothing is requested and the
            // placeholder shows an empty label.
            if (vault == null || revisionGUID == null || string.IsNullOrWhiteSpace(filePath))
            {
                Reset();
                return;
            }
            // The context carries FilePath, FileType and the optional Name to the callback, which
            // reads them back from the result.
            var args = IEDMS_VaultHelper.CreateAsyncContext(vault);
            args.SetParameter("FilePath", filePath);
            args.SetParameter("FileType", Helpers.ULB_ReleasedFileTypeToString(fileType));
            if (!string.IsNullOrEmpty(revisionName))
            {
                args.SetParameter("Name", revisionName);
            }
            // The label shows the download message until the callback replaces it.
            Reset($"Downloading preview...");
            revision = IEDMS_VaultHelper.ItemRevisionByGUID(vault, revisionGUID);
            if (revision != null)
            {
                // ParentFolderGUID is added only when the revision can be looked up in the vault.
                args.SetParameter("ParentFolderGUID", revision.GetFolderGUID());
            }
            if (callbackGetCachedFiles != null)
            {
                // Detaching the handler before the callback object is replaced stops the old
                // callback from calling this handler.
                callbackGetCachedFiles.OnRecieveResult -= CallbackGetCachedFilesOnRecieveResult;
            }
            callbackGetCachedFiles = new AsyncCallbackDXP();
            callbackGetCachedFiles.OnRecieveResult += CallbackGetCachedFilesOnRecieveResult;
            activeRequest = IEDMS_VaultFileCacheHelper.GetCachedFilesForItemRevision(EDP.Utils.GetEDMS_VaultFileCache(),
                vault, revisionGUID, new TEDMS_VaultFlags(), callbackGetCachedFiles, args);
        }

        protected void ClearActiveRequest()
        {
            if (activeRequest != null)
            {
                activeRequest.CancelCallback();
            }
        }

        /// <summary>
        /// method checks the path and the pattern and if they are not correct - tries to find the necessary
        /// files in the given folder using the given pattern.
        /// </summary>
        /// <param name="path">a path to the folder where to find the file</param>
        /// <param name="modelName">an intended name of the file</param>
        /// <param name="fileExtension">an extension of the sought file</param>
        private void CheckPathAndPattern(ref string path, ref string modelName, string fileExtension)
        {
            // Example: path C:\c\T\x.SchLib and modelName Res (no characters to encode) give
            // C:\c\T\Res.SchLib; if that file is missing, the first *.SchLib found anywhere under
            // C:\c\T is used, and modelName becomes its base name.
            var dirName = Path.GetDirectoryName(path);
            if (dirName != null)
            {
                var modelFileName = FileNameEncoder.EncodeIllegalFileNameCharacters(modelName);
                path = Path.Combine(dirName, modelFileName + fileExtension);
            }

            if (!File.Exists(path) && TryFindFile(dirName, fileExtension, true, out string filePath))
            {
                path = filePath;
                modelName = Path.GetFileNameWithoutExtension(filePath);
            }
        }

        private bool TryFindFile(string folderPath, string fileExtension, bool recursive, out string filePath)
        {
            // The only caller searches recursively, and FirstOrDefault takes whichever match the
            // file system lists first, not a sorted one.
            var searchString = "*" + fileExtension;
            var searchType = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            filePath = Directory.EnumerateFiles(folderPath, searchString, searchType).FirstOrDefault();
            return !string.IsNullOrEmpty(filePath);
        }

        /// <summary>
        /// Runs when the cache request completes. On success it joins the cache folder, the
        /// FileType text and the file path, e.g. root C:\c, type T and file Res.SchLib give
        /// C:\c\T\Res.SchLib.
        /// </summary>
        private void CallbackGetCachedFilesOnRecieveResult(object sender, AsyncCallbackEventArgs e)
        {
            string errorMessage = string.Empty;
            var success = false;
            var filePath = string.Empty;
            var modelName = string.Empty;
            var result = e.Result as IEDM_AsyncFileResult;
            if (IEDM_AsyncFileResultHelper.GetResult(result).GetSuccess())
            {
                var fileType = IEDM_AsyncResultHelper.GetContext(result).GetParameter("FileType", "");
                var name = IEDM_AsyncResultHelper.GetContext(result).GetParameter("FilePath", "");
                // A Name set by SetState wins; otherwise the model name is derived from the file
                // path.
                modelName = IEDM_AsyncResultHelper.GetContext(result).GetParameter("Name", GetModelNameFromFileName(name));
                filePath = Path.Combine(IEDM_AsyncFileResultHelper.GetResult(result).GetFilePath(), fileType, name);
                var fileExtension = Path.GetExtension(name);
                // The path is rebuilt from the model name and searched for if missing, so a file
                // stored under another name can still be found.
                CheckPathAndPattern(ref filePath, ref modelName, fileExtension);
                Logger.Debug(" -- CachedFilePath ", filePath);
                // Success needs the final file to exist, not only a successful request.
                success = File.Exists(filePath);
            }
            else
            {
                errorMessage = IEDM_AsyncFileResultHelper.GetResult(result).GetMessage();
            }
            if (success)
            {
                SetStatePreview(filePath, modelName);
            }
            else
            {
                // A failed request without a message, or a missing file, shows the fixed fallback
                // text.
                if (string.IsNullOrWhiteSpace(errorMessage))
                {
                    errorMessage = "No Preview Available";
                }
                Reset(errorMessage);
            }
        }

        /// <summary>
        /// Can also be called directly with a local file; non-empty parameters are applied to the
        /// preview before it is shown.
        /// </summary>
        public void SetStatePreview(string file, string modelName, string parameters = "")
        {
            // Cancelling the pending cache request first keeps its callback from switching the
            // view away from this file.
            ClearActiveRequest();
            if (File.Exists(file))
            {
                var extension = Path.GetExtension(file);
                // The GetPreviewType extension maps the file extension to a preview type; a type
                // without a preview gets null from CreatePreview and leads to an error message.
                var currentPreviewType = extension.GetPreviewType();
                IPreview preview;
                if (!cachePreviews.TryGetValue(currentPreviewType, out preview))
                {
                    preview = CreatePreview(currentPreviewType);
                    // A 3D preview is created again for every file and is never added to the
                    // cache; the previous one is disposed when it is replaced.
                    if (preview != null && currentPreviewType != PreviewType.Model3D)
                    {
                        cachePreviews.Add(currentPreviewType, preview);
                    }
                    else if (preview != null)
                    {
                        DisposePreview(current3DPreview);
                        current3DPreview = preview;
                    }
                }
                if (preview != null)
                {
                    if (!string.IsNullOrEmpty(parameters))
                    {
                        preview.SetParameters(parameters);
                    }
                    // The control is docked into the placeholder before UpdateView loads the file
                    // into it.
                    ShowView(preview);
                    // set the state of the preview component
                    preview.UpdateView(file, modelName);
                }
                else
                {
                    EDMS.ShowError(
                        $"There is no preview for extension {extension}; model name: {modelName}; fileName: {file}.", "");
                }
            }
            else
            {
                EDMS.ShowError("File doesn't exist " + file, "");
            }
        }

        public void SetSelectionManager(IModelEditorSelectionManager value)
        {
            selectionManager = value;
        }

        public void ResetSelectionManager()
        {
            selectionManager = null;
        }

        protected virtual void ShowView(IPreview preview)
        {
            // Controls.Clear removes the previous control without disposing it, so cached previews
            // can be shown again later.
            placeHolderControl.Controls.Clear();
            var previewControl = preview.GetControl();
            placeHolderControl.SuspendLayout();
            placeHolderControl.Controls.Add(previewControl);
            previewControl.Dock = DockStyle.Fill;
            placeHolderControl.ResumeLayout();
        }

        protected virtual IPreview CreatePreview(PreviewType currentPreviewType)
        {
            // Here it is intentionally not initialized for .SimModel eventually to reduce the number of resources used
            IPreview retVal = null;
            // SimModel and any type not listed return null, which SetStatePreview reports as
            // having no preview.
            switch (currentPreviewType)
            {
                case PreviewType.SchDoc:
                    retVal = new PreviewSchDoc("Sch");
                    break;
                case PreviewType.PcbLib:
                    retVal = new PreviewPcbLib("Pcb", selectionManager);
                    break;
                case PreviewType.SchLib:
                    retVal = new PreviewSchLib("Sch", selectionManager);
                    break;
                case PreviewType.SimModel:
                    retVal = null;
                    break;
                case PreviewType.Image:
                    retVal = new PreviewImage();
                    break;
                case PreviewType.Html:
                    retVal = new PreviewHtml();
                    break;
                case PreviewType.Rtf:
                    retVal = new PreviewRichText();
                    break;
                case PreviewType.Model3D:
                    retVal = new Preview3DModel("Pcb");
                    break;
                case PreviewType.LayerStack:
                    retVal = new PreviewLayerStack("Pcb");
                    break;
            }
            return retVal;
        }

        private string GetModelNameFromFileName(string input)
        {
            var modelName = "";
            if (input.IsURL())
            {
                Uri.TryCreate(input, UriKind.Absolute, out var uri);
                // File URLs use LocalPath; other URLs use the path part of the address.
                modelName = Path.GetFileName(uri.IsFile ? uri.LocalPath : uri.AbsolutePath);
            }
            else
            {
                modelName = Path.GetFileName(input);
            }
            modelName = Path.GetFileNameWithoutExtension(modelName);
            if (!string.IsNullOrEmpty(modelName))
            {
                modelName = Uri.UnescapeDataString(modelName);
            }
            return modelName;
        }

        /// <summary>
        /// Clears the view first, then disposes the preview itself or, when it is not IDisposable,
        /// only its host control, skipping a control that is already disposed or disposing.
        /// </summary>
        private static void DisposePreview(IPreview preview)
        {
            if (preview == null)
            {
                return;
            }
            preview.ClearView();
            var disposable = preview as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            else
            {
                var control = preview.GetControl();
                if (control != null && !control.IsDisposed && !control.Disposing)
                {
                    control.Dispose();
                }
            }
        }

        /// <summary>
        /// Clears the view of each cached preview but keeps the instances for reuse; the 3D preview
        /// is not in the cache and is not cleared here.
        /// </summary>
        protected void ClearCachedPreviews()
        {
            foreach (var cachePreview in cachePreviews.Values)
            {
                cachePreview.ClearView();
            }
        }

        /// <summary>
        /// An empty message leaves the label blank; cached previews are cleared, so image copies
        /// are deleted and opened documents closed.
        /// </summary>
        public virtual void Reset(string errorMessage = "")
        {
            ClearActiveRequest();
            placeHolderControl.Controls.Clear();
            ClearCachedPreviews();
            labelNoPreview.Text = errorMessage;
            placeHolderControl.Controls.Add(labelNoPreview);
            labelNoPreview.Visible = true;
        }

        /// <summary>
        /// Runs only once. The cache callback handler is detached even when disposing is false;
        /// previews and the placeholder are disposed only when disposing is true and the
        /// placeholder is not already disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (callbackGetCachedFiles != null)
            {
                callbackGetCachedFiles.OnRecieveResult -= CallbackGetCachedFilesOnRecieveResult;
            }
            if (disposing)
            {
                if (!placeHolderControl.IsDisposed && !placeHolderControl.Disposing)
                {
                    placeHolderControl.Controls.Clear();
                    foreach (var previewPair in cachePreviews.Values)
                    {
                        DisposePreview(previewPair);
                    }
                    cachePreviews.Clear();
                    DisposePreview(current3DPreview);
                    current3DPreview = null;
                    placeHolderControl.Dispose();
                    ResetSelectionManager();
                }
            }
            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
