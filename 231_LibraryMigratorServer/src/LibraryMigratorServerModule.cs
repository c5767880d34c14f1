/*
 * Host module for the library migrator. It registers five commands, creates and destroys migrator
 * documents, and chooses which library to migrate from the focused document, from command
 * parameters or from the owning document. Each command has a state callback that sets visible and
 * enabled to the same value, and an execute callback that checks the license first. A single
 * library opens the simple dialog inside a dialog-scoped container. Several libraries, or Advanced
 * mode, go to the one advanced migrator document that the UI factory finds or opens. Each new
 * document gets its own container, registered on creation and disposed with the document.
 */
using LibraryMigrator.Server.Services.Interfaces;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using LibraryMigrator.Server.Services;
using LibraryMigrator.Server.Utils;

namespace LibraryMigrator.Server
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    internal class LibraryMigratorServerModule : DXP.ServerModule
    {
        #region Constants

        internal const string SaveLibraryDialogTitle = "Save library";
        /// <summary>
        /// Extensions accepted by IsSupportedLibrary, compared without the dot and ignoring case.
        /// </summary>
        internal const string IntLibraryExtention = "INTLIB";
        internal const string DatabaseLibExtention = "DBLIB";
        internal const string SVNDatabaseLibExtention = "SVNDBLIB";

        #endregion

        #region Private fields

        private readonly IUIFactory uiFactory;
        private readonly IInteractionService interactionService;
        private readonly ITaskDialog taskDialog;
        /// <summary>
        /// Creates per-document and per-dialog containers; CreateServerDocument and
        /// ShowSimpleMigrationDialog pair each creation with its disposal or end.
        /// </summary>
        private readonly ContainerManager containerManager;

        #endregion

        #region Constructors

        public LibraryMigratorServerModule(
            IUIFactory uiFactory,
            IInteractionService interactionService,
            ITaskDialog taskDialog,
            ContainerManager containerManager)
            : base("LibraryMigrator")
        {
            // Every dependency is required; a null one throws ArgumentNullException at
            // construction.
            this.uiFactory = uiFactory ?? throw new ArgumentNullException(nameof(uiFactory));
            this.interactionService = interactionService ?? throw new ArgumentNullException(nameof(interactionService));
            this.taskDialog = taskDialog ?? throw new ArgumentNullException(nameof(taskDialog));
            this.containerManager = containerManager ?? throw new ArgumentNullException(nameof(containerManager));
        }

        #endregion

        //---------------------------------------------------------------------------

        #region Overriden Members

        public override void DestroyDocumentImpl(RT_ClientServerInterface.IServerDocument argDocument)
        {
            // The document and its container are disposed before the base class destroys the
            // document.
            DestroyServerDocument(argDocument);
            base.DestroyDocumentImpl(argDocument);
        }

        protected override void InitializeCommands()
        {
            // These names are the commands the host invokes; each pairs an execute callback with a
            // state callback.
            var launcher = (DXP.CommandLauncher)CommandLauncher;
            launcher.RegisterCommand("ShowAdvancedMigrator", CommandShowAdvancedMigrator, GetStateShowAdvancedMigrator);
            launcher.RegisterCommand("MigrateCurrentLibrary", CommandMigrateCurrentLibrary, GetStateMigrateCurrentLibrary);
            launcher.RegisterCommand("MigrateLibraryList", CommandMigrateLibraryList, GetStateMigrateLibraryList);
            launcher.RegisterCommand("ExportConfiguration", CommandExportConfiguration, GetStateExportConfiguration);
            launcher.RegisterCommand("ImportConfiguration", CommandImportConfiguration, GetStateImportConfiguration);
        }

        protected override RT_ClientServerInterface.IServerDocument NewDocumentInstance(string argKind, string argFileName)
        {
            // Every new instance goes through CreateServerDocument, which also initialises and
            // focuses it.
            return CreateServerDocument(argKind, argFileName);
        }

        #endregion

        //---------------------------------------------------------------------------

        #region Commands

        private bool IsSupportedContext()
        {
            // Supported only when the workspace has a focused project that is not view-only; a
            // missing workspace or project gives false.
            RT_Workspace.IProject project = EDP.GlobalVars.EDPWorkspace?.DM_FocusedProject();
            return project != null && project.DM_IsViewOnly() == false;
        }

        private void GetStateShowAdvancedMigrator(
            RT_ClientServerInterface.IServerDocumentView argContext,
            System.Text.StringBuilder argParameters,
            ref bool argEnabled,
            ref bool argChecked,
            ref bool argVisible,
            System.Text.StringBuilder argCaption,
            System.Text.StringBuilder argImageFile)
        {
            // Visible and enabled only with a supported project and a connected interaction
            // service.
            argVisible = IsSupportedContext() && interactionService.IsConnected();
            argEnabled = argVisible;
        }

        internal void CommandShowAdvancedMigrator(
            RT_ClientServerInterface.IServerDocumentView argContext,
            System.Text.StringBuilder argParameters)
        {
            // Stops before any work when IsAbsentLicense reports a missing license.
            if (IsAbsentLicense())
            {
                return;
            }

            // The focused library is added only if it is a supported kind with a path, and only if
            // it is saved, or the user agrees to save it when it is open and modified or has no
            // rooted path. Declining the save still opens the migrator, but without the library.
            var isFocusedDocumentSupported = IsSupportedFocusedDocument(out string libraryPath) &&
                                             CheckLibrarySaved(ref libraryPath);
            try
            {
                // Reuses an open migrator document or opens a new one; the factory throws
                // InvalidOperationException when a new document cannot be obtained, and that
                // message is shown as an error.
                var libraryMigratorDocument = uiFactory.ActivateOrOpenNewMigratorDocument();
                if (isFocusedDocumentSupported)
                {
                    libraryMigratorDocument.AddLibraries(new[] { libraryPath });
                }
            }
            catch (InvalidOperationException ex)
            {
                DXP.Utils.ShowError(ex.Message);
            }
        }


        /// <summary>
        /// Names read from the command's parameter string; LibraryPathFormat yields LibraryPath1,
        /// LibraryPath2 and so on for lists.
        /// </summary>
        private static class ParameterNames
        {
            public const string LibraryPath = "LibraryPath";
            public const string LibraryPathFormat = "LibraryPath{0}";
            public const string FolderGuid = "FolderGUID";
            public const string Context = "Context";
            public const string Mode = "Mode";
        }

        // Library context menu command
        private void GetStateMigrateCurrentLibrary(
            RT_ClientServerInterface.IServerDocumentView argContext,
            System.Text.StringBuilder argParameters,
            ref bool argEnabled,
            ref bool argChecked,
            ref bool argVisible,
            System.Text.StringBuilder argCaption,
            System.Text.StringBuilder argImageFile)
        {
            // Hidden unless connected. With Context=Focused the focused workspace document
            // decides. Otherwise the view's owner document must be a supported kind with a
            // non-empty file name that is not a vault edit cache file.
            argVisible = false;

            if (interactionService.IsConnected())
            {
                var parameterList = argParameters.ToParameterList();

                if (parameterList.FindParameter(ParameterNames.Context)?.Value == "Focused")
                {
                    argVisible = IsSupportedFocusedDocument(out _);
                }
                else
                {
                    argVisible = IsSupportedServerDocument(argContext?.GetOwnerDocument());
                }
            }

            argEnabled = argVisible;
        }

        internal void CommandMigrateCurrentLibrary(
            RT_ClientServerInterface.IServerDocumentView argView,
            System.Text.StringBuilder argParameters)
        {
            if (IsAbsentLicense())
            {
                return;
            }

            // Sources in order of precedence: Context=Focused uses the focused document, then an
            // explicit LibraryPath parameter, then the document owning the invoking view.
            // FolderGUID is passed to the dialog in every case, and is null if absent.
            DXP.ParameterList parameterList = argParameters.ToParameterList();
            var context = parameterList.FindParameter(ParameterNames.Context)?.Value;
            var folderGuid = parameterList.FindParameter(ParameterNames.FolderGuid)?.Value;
            var libraryPath = parameterList.FindParameter(ParameterNames.LibraryPath)?.Value;

            if (context == "Focused")
            {
                if (IsSupportedFocusedDocument(out string documentSchDoc) &&
                    CheckLibrarySaved(ref documentSchDoc))
                {
                    ShowSimpleMigrationDialog(documentSchDoc, folderGuid);
                }
            }
            else if (libraryPath != null)
            {
                // An explicit path must exist on disk and have a supported extension; this branch
                // does not look for an open copy to save.
                if (!IsSupportedLibrary(libraryPath))
                {
                    DXP.Utils.ShowError($"Non-existent or unsupported library '{libraryPath}'",
                        argCaption: "Simple Library Migrator");
                    return;
                }

                ShowSimpleMigrationDialog(libraryPath, folderGuid);
            }
            else
            {
                var document = argView?.GetOwnerDocument();
                // The owner document must be supported and, if modified or not rooted, saved by
                // the user before the dialog opens with its file name.
                if (IsSupportedServerDocument(document) && CheckLibrarySaved(document))
                {
                    ShowSimpleMigrationDialog(document.GetFileName(), folderGuid);
                }
            }
        }

        private bool IsAbsentLicense()
        {
            // Without a client interface the license counts as present; with one, both the editor
            // license and the interaction service license must pass.
            return IsClientExist() &&
                   (!DXP.Utils.CheckUsingEditorLicense(this) || !interactionService.CheckLicense());
        }

        private static bool IsClientExist()
        {
            try
            {
                // Called only to learn whether the client interface export exists; the returned
                // value is discarded.
                _ = Melnotro.Dxp.Interfaces.DxpImports.ClientApiGetClientInterface();
            }
            catch (Exception ex)
            {
                // Only the missing-export message maps to false; any other failure is rethrown to
                // the caller.
                if (ex.Message.StartsWith("Method ClientAPI_GetClientInterface does not exists"))
                {
                    return false;
                }

                throw;
            }

            return true;
        }

        // Project, Project Files, Library list commands
        private void GetStateMigrateLibraryList(RT_ClientServerInterface.IServerDocumentView argContext,
            System.Text.StringBuilder argParameters,
            ref bool argEnabled,
            ref bool argChecked,
            ref bool argVisible,
            System.Text.StringBuilder argCaption,
            System.Text.StringBuilder argImageFile)
        {
            // True when a non-empty LibraryPath names a supported file. Without that parameter, it
            // is true when any of LibraryPath1, LibraryPath2 and so on does. The scan stops at the
            // first missing or empty index, so with LibraryPath1 set, LibraryPath2 empty and
            // LibraryPath3 set, LibraryPath3 is never read.
            bool HasSupportedLibraries()
            {
                var parameterList = argParameters.ToParameterList();
                var libraryPath = parameterList.FindParameter(ParameterNames.LibraryPath)?.Value;
                if (!string.IsNullOrEmpty(libraryPath))
                {
                    // A non-empty LibraryPath decides alone, so an unsupported file gives false
                    // even if numbered paths follow.
                    return Engine.Helpers.CommonHelper.IsSupportedLibraryFile(libraryPath);
                }

                var index = 1;
                while (true)
                {
                    var parameterName = string.Format(ParameterNames.LibraryPathFormat, index);
                    var argumentValue = parameterList.FindParameter(parameterName)?.Value;
                    if (string.IsNullOrEmpty(argumentValue))
                    {
                        return false;
                    }

                    if (Engine.Helpers.CommonHelper.IsSupportedLibraryFile(argumentValue))
                    {
                        return true;
                    }

                    index++;
                }
            }

            argVisible = interactionService.IsConnected() && HasSupportedLibraries();

            argEnabled = argVisible;
        }

        internal void CommandMigrateLibraryList(RT_ClientServerInterface.IServerDocumentView argView,
            System.Text.StringBuilder argParameters)
        {
            if (IsAbsentLicense())
            {
                return;
            }

            // unpack
            var parameterList = argParameters.ToParameterList();
            // No supported path does nothing. Exactly one path outside Advanced mode opens the
            // simple dialog. Anything else adds all paths to the advanced migrator document; for
            // example, two supported paths, or one path with Mode=advanced in any letter case.
            var libraryList = GetSupportedLibraries();
            var isAdvancedMode = IsAdvancedMode();

            // run command
            if (libraryList.Count == 0)
            {
            }
            else if (libraryList.Count == 1 && !isAdvancedMode)
            {
                var libraryPath = libraryList[index: 0];
                var folderGuid = parameterList.FindParameter(ParameterNames.FolderGuid)?.Value;
                ShowSimpleMigrationDialog(libraryPath, folderGuid);
            }
            else
            {
                uiFactory.ActivateOrOpenNewMigratorDocument().AddLibraries(libraryList.ToArray());
            }

            return;

            //-----------------------------------------------------------------------

            // local functions and properties
            System.Collections.Generic.List<string> GetSupportedLibraries()
            {
                // A supported LibraryPath returns at once as a one-item list, while an unsupported
                // one falls through to the numbered parameters. Numbered paths are collected in
                // index order until the first missing or empty one, and unsupported entries are
                // skipped.
                var result = new System.Collections.Generic.List<string>();

                var argPath1 = parameterList.FindParameter(ParameterNames.LibraryPath)?.Value;
                if (!string.IsNullOrEmpty(argPath1))
                {
                    if (Engine.Helpers.CommonHelper.IsSupportedLibraryFile(argPath1))
                    {
                        result.Add(argPath1);
                        return result;
                    }
                }

                var index = 1;
                while (true)
                {
                    var parameterName = string.Format(ParameterNames.LibraryPathFormat, index);
                    var libraryPath = parameterList.FindParameter(parameterName)?.Value;
                    if (string.IsNullOrEmpty(libraryPath))
                    {
                        return result;
                    }

                    if (Engine.Helpers.CommonHelper.IsSupportedLibraryFile(libraryPath))
                    {
                        result.Add(libraryPath);
                    }

                    index++;
                }
            }

            bool IsAdvancedMode()
            {
                // Mode is compared with Advanced ignoring case; a missing Mode parameter means
                // simple routing for a single library.
                return string.Equals(parameterList.FindParameter(ParameterNames.Mode)?.Value, "Advanced",
                    StringComparison.OrdinalIgnoreCase);
            }
        }

        private void GetStateExportConfiguration(RT_ClientServerInterface.IServerDocumentView argContext,
            System.Text.StringBuilder argParameters,
            ref bool argEnabled,
            ref bool argChecked,
            ref bool argVisible,
            System.Text.StringBuilder argCaption,
            System.Text.StringBuilder argImageFile)
        {
            // Visible and enabled only when the context view implements the migrator view
            // interface and reports that export is possible.
            var editorView = argContext as Contracts.Interfaces.ILibraryMigratorServerDocumentView;
            argVisible = editorView != null && editorView.CanExportConfiguration;

            argEnabled = argVisible;
        }

        /// <summary>
        /// A view of any other type is ignored without a message.
        /// </summary>
        private void CommandExportConfiguration(
            RT_ClientServerInterface.IServerDocumentView argView,
            System.Text.StringBuilder argParameters)
        {
            (argView as Contracts.Interfaces.ILibraryMigratorServerDocumentView)?.ExportConfiguration();
        }

        private void GetStateImportConfiguration(RT_ClientServerInterface.IServerDocumentView argContext,
            System.Text.StringBuilder argParameters,
            ref bool argEnabled,
            ref bool argChecked,
            ref bool argVisible,
            System.Text.StringBuilder argCaption,
            System.Text.StringBuilder argImageFile)
        {
            // Same rule as export, using CanImportConfiguration.
            var editorView = argContext as Contracts.Interfaces.ILibraryMigratorServerDocumentView;
            argVisible = editorView != null && editorView.CanImportConfiguration;

            argEnabled = argVisible;
        }

        private void CommandImportConfiguration(
            RT_ClientServerInterface.IServerDocumentView argView,
            System.Text.StringBuilder argParameters)
        {
            (argView as Contracts.Interfaces.ILibraryMigratorServerDocumentView)?.ImportConfiguration();
        }

        #endregion

        //---------------------------------------------------------------------------

        #region Private methods

        private readonly static System.Collections.Generic.HashSet<string> supportedDocumentKinds =
            new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase)
            {
                "SCHLIB",
                "PCBLIB",
                "DATABASELIB",
                "SVNDATABASELIB",
                "INTLIBRARY"
            };

        /// <summary>
        /// Kinds in the set above are matched against server and workspace document kinds; the
        /// extensions here are matched against explicit paths.
        /// </summary>
        private readonly static System.Collections.Generic.HashSet<string> supportedLibraryExtentions =
            new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase)
            {
                "SCHLIB",
                "PCBLIB",
                IntLibraryExtention,
                DatabaseLibExtention,
                SVNDatabaseLibExtention,
            };

        private bool IsSupportedServerDocument(RT_ClientServerInterface.IServerDocument document)
        {
            // Rejects null documents, unsupported kinds, empty file names and files the
            // interaction service reports as vault edit cache files.
            return document != null &&
                   supportedDocumentKinds.Contains(document.GetKind()) &&
                   !string.IsNullOrEmpty(document.GetFileName()) &&
                   !interactionService.IsVaultEditCacheFile(document.GetFileName());
        }

        private bool IsSupportedLibrary(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // The extension loses its dot, so C:\Libs\a.SchLib gives SchLib, which matches SCHLIB
            // ignoring case.
            var ext = System.IO.Path.GetExtension(path).Replace(".", "");
            return System.IO.File.Exists(path) && supportedLibraryExtentions.Contains(ext);
        }

        private bool IsSupportedFocusedDocument(out string libraryPath)
        {
            // On a false return libraryPath is null, except when the document's full path is
            // empty, where it holds that empty value.
            libraryPath = null;

            var document = interactionService.GetFocusedWorkspaceDocument();
            if (document == null || !supportedDocumentKinds.Contains(document.DM_DocumentKind()))
            {
                return false;
            }

            return !string.IsNullOrEmpty(libraryPath = document.DM_FullPath());
        }

        private RT_ClientServerInterface.IServerDocument CreateServerDocument(string kind, string fileName)
        {
            // A fresh container per document resolves it with module, kind and file name as named
            // constructor arguments. The container is registered against the document so
            // DestroyServerDocument can dispose it.
            var container = containerManager.CreateForDocument();
            var document = container.Resolve<LibraryMigratorServerDocument>(
                new Infrastructure.InversionOfControl.NameValueParameter("argServerModule", this),
                new Infrastructure.InversionOfControl.NameValueParameter($"kind", kind),
                new Infrastructure.InversionOfControl.NameValueParameter($"fileName", fileName));

            containerManager.RegisterDocumentContainer(document, container);

            // Init wires the view and adds the editor view before the document and its view
            // receive focus.
            document.Init();
            document.Focus();
            document.View.SetFocus();

            return document;
        }

        /// <summary>
        /// The document is disposed first, then its container.
        /// </summary>
        private void DestroyServerDocument(RT_ClientServerInterface.IServerDocument document)
        {
            (document as IDisposable)?.Dispose();
            containerManager.DisposeDocumentContainer(document);
        }

        private void ShowSimpleMigrationDialog(string libraryPath, string folderGuid)
        {
            // Relative or non-existent paths stop here with an error asking the user to save,
            // which covers a new library whose name is not yet a rooted path.
            if (!System.IO.Path.IsPathRooted(libraryPath) || !System.IO.File.Exists(libraryPath))
            {
                Melnotro.Controls.Wpf.MessageBox.ShowError($"Library '{libraryPath}' not found. Please save library and try again.", caption: "Error");
                return;
            }

            // Starts as Cancel so EndUsingForDialog still gets a reason if the dialog throws; the
            // finally block always ends the scope that BeginUsingForDialog opened.
            var closeReason = CloseReason.Cancel;
            var dialogContainer = containerManager.BeginUsingForDialog();
            try
            {
                closeReason = uiFactory.ShowSimpleMigrationDialog(libraryPath, folderGuid, dialogContainer);
            }
            finally
            {
                containerManager.EndUsingForDialog(closeReason);
            }
        }

        private bool CheckLibrarySaved(ref string libraryPath)
        {
            // A library not open in the host needs no save and keeps its path. An open one is
            // checked, and when it counts as saved the path is replaced with the open document's
            // file name.
            var documentSchDoc = interactionService.GetOpenedDocumentByPath(libraryPath);
            if (documentSchDoc == null)
            {
                return true;
            }

            if (CheckLibrarySaved(documentSchDoc))
            {
                libraryPath = documentSchDoc.GetFileName();
                return true;
            }

            return false;
        }

        private bool CheckLibrarySaved(RT_ClientServerInterface.IServerDocument document)
        {
            // An unmodified document with a rooted file name counts as saved without asking.
            if (!document.GetModified() && System.IO.Path.IsPathRooted(document.GetFileName()))
            {
                return true;
            }

            var buttons = new[] { "Save and open Library Importer", "Cancel" };
            var content = $"Library {document.GetFileName()} should be saved first";
            var result = taskDialog.Show(
                                title: SaveLibraryDialogTitle,
                                instruction: content,
                                optionList: buttons,
                                icon: DXP.TaskDialogIcon.Warning);
            // Button1 is taken as the save choice; any other result cancels.
            if (result != DXP.TaskDialogResult.Button1)
            {
                return false;
            }

            // The outcome of the focused-document save becomes the result, so a failed save
            // returns false.
            return interactionService.SaveFocusedDocument();
        }

        #endregion
    }
}
