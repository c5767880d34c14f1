/*
 * Serves template lists and template records to interop callers, passing list building, lookup,
 * caching and invalidation to one DataProviderManager and default-template work to one
 * DataProviderDefaultTemplate. It also carries out the options-page actions: add, upload, migrate,
 * edit, delete and open history. Each of these that touches the server first needs a logged-in
 * vault, then builds a parameter string and hands it to a host module command or to the
 * design-data service. Server events and notifications are forwarded so the provider can
 * invalidate cached items, and the manager unregisters itself on view notification code 7. Actions
 * that open an editor or history first ask the user to close Preferences, then broadcast
 * notification code 39 before opening the target.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Themes;
using Melnotro.Dxp.Classes;
using Melnotro.TemplateManager.Common.Interfaces;
using Melnotro.TemplateManager.DataInfo;
using Melnotro.TemplateManager.DataProviders;
using Melnotro.TemplateManager.Views;
using DXP;
using EDP;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using RT_Workspace;
using Rt_EDesignData;
using Rt_EDMS;
using IInterfaces = RT_CommonInterfaces.IInterfaces;
using IListAdapter = RT_InterfaceListAdapter.IInterfaceListAdapter;
using RT_ComponentSearch;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using GlobalVars = DXP.GlobalVars;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.TemplateManager
{
    public partial class TemplateManager :
            ITemplateManager, ITemplateManagerOptions
            , IServerEventHandler, INotificationHandler
    {

        #region Fields

        /// <summary>
        /// Static, so all instances share one logger, and each constructor call replaces it. It
        /// stays null when the client API or its log manager is missing, which is why every use
        /// goes through the null-conditional operator.
        /// </summary>
        private static ILogger logger;
        /// <summary>
        /// The list, lookup, creation, event and invalidation members of this class all call this
        /// one instance, so its cached state is shared by all of them for the manager's lifetime.
        /// </summary>
        private DataProviderManager dataProviderManager = new DataProviderManager();
        private DataProviderDefaultTemplate dataProviderDefaultTemplate = new DataProviderDefaultTemplate();

        /// <summary>
        /// Static, so the theme resource dictionary is merged into the application only once per
        /// process, however many managers are constructed.
        /// </summary>
        private static bool isResourcesAdded = false;
        /// <summary>
        /// Lazy, so the options form is built and initialized on first use only. Either
        /// GetOptionsPage or IsOptionsModified can trigger that first use, and every later call
        /// gets the same form instance.
        /// </summary>
        private readonly Lazy<TemplatesOptionsForm> optionsForm;
        #endregion Fields

        public TemplateManager()
        {
            // The logger's name is taken from the executing assembly's title attribute.
            logger = GlobalVars.ClientApi?.GetLogManager()?.CreateLogger(Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyTitleAttribute>().Title);
            optionsForm = new Lazy<TemplatesOptionsForm>(CreateOptionsForm);
            if (!isResourcesAdded)
            {
                // Merges the view resources into the shared theme dictionaries, so the options
                // form and dialogs can resolve their styles.
                ThemeManager.MergedDictionary(ThemeManager.GetAssemblyDictionary("/Melnotro.TemplateManager;component/Views/Resources.xaml"));
                isResourcesAdded = true;
            }

            // Registering lets HandleNotification receive host notifications until view
            // notification code 7 unregisters this instance. With no client, nothing is
            // registered.
            GlobalVars.Client?.RegisterNotificationHandler(this);
        }

        #region ITemplateManager Interface

        /// <summary>
        /// Wraps the single kind in a one-element kind set, so single-kind and multi-kind requests
        /// take the same path through GetTemplateListExt. For example, a request for the BOM kind
        /// becomes a set that contains only that kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public IInterfaces GetTemplateList(TTemplateSource argSource, TTemplateKind argKind, [MarshalAs(UnmanagedType.I1)] bool argForceRefresh)
        {
            return GetTemplateListExt(argSource, new TTemplateKindSet(new[] { argKind }), argForceRefresh);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public IInterfaces GetTemplateListExt(TTemplateSource argSource, TTemplateKindSet argKinds, [MarshalAs(UnmanagedType.I1)] bool argForceRefresh)
        {
            // The force-refresh flag is passed through unchanged, and the provider manager decides
            // whether its cache is used.
            return dataProviderManager.GetTemplateList(argSource, argKinds, argForceRefresh);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ITemplateInfo GetServerTemplate([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID)
        {
            return dataProviderManager.GetServerTemplate(argVaultGUID, argItemRevisionGUID);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ITemplateInfo CreateLocalTemplate(TTemplateKind argKind, [In, MarshalAs(UnmanagedType.BStr)] string argFullFileName)
        {
            return dataProviderManager.CreateLocalTemplate(argKind, argFullFileName);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ITemplateInfo CreateServerTemplate(TTemplateKind argKind, [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID,
                    [In, MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemRevisionHRID)
        {
            return dataProviderManager.CreateServerTemplate(argKind, argVaultGUID, argItemGUID, argItemRevisionGUID, argItemRevisionHRID);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public IULB_Folder GetOrCreateTemplateFolder([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID)
        {
            // This is the same helper that the add and migrate paths below use to find or create
            // the vault folder for a content type.
            return Common.Utils.GetOrCreateTemplateFolder(argVault, argContentTypeGUID);
        }

        /// <summary>
        /// Returns a new, independent parameter object on each call.
        /// </summary>
        public ITemplateParameter NewTemplateParameter(string argName, string argValue)
        {
            return new TemplateParameter(argName, argValue);
        }

        public ITemplateParameterList NewTemplateParameterList()
        {
            return new TemplateParameterList();
        }

        public ITemplatesAsyncResult AsyncGetServerTemplateListForEditing(TTemplateKindSet kinds, bool forceRefresh, Action<ITemplatesAsyncResult> callback)
        {
            // Returns the provider's async handle right away; the callback receives the result
            // later.
            return dataProviderManager.AsyncGetServerTemplateListForEditing(kinds, forceRefresh, callback);
        }

        public ITemplatesAsyncResult AsyncGetLocalTemplateListForEditing(TTemplateKindSet kinds, string path, Action<ITemplatesAsyncResult> callback)
        {
            return dataProviderManager.AsyncGetLocalTemplateListForEditing(kinds, path, callback);
        }
        #endregion ITemplateManager Interface

        #region TemplateManagerOptions Interface

        public IOptionsPage GetOptionsPage()
        {
            // Each call wraps the same lazily built form in a new OptionsPage, so the form's
            // state, including its modified flag, carries over between pages.
            return new DXP.OptionsPage(optionsForm.Value);
        }

        private TemplatesOptionsForm CreateOptionsForm()
        {
            // Initialize runs before the form is returned, so the Lazy value is never seen
            // uninitialized.
            var form = new TemplatesOptionsForm(this);
            form.Initialize();
            return form;
        }

        #endregion TemplateManagerOptions Interface

        #region IServerEventHandler Interface

        public void HandleConnectToServer()
        {
            dataProviderManager.HandleConnectToServer();
        }

        public void HandleDisconnectFromServer()
        {
            dataProviderManager.HandleDisconnectFromServer();
        }

        public void HandleReleaseCommited([In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID)
        {
            dataProviderManager.HandleReleaseCommited(argContentTypeGUID);
        }

        #endregion IServerEventHandler Interface

        #region INotificationHandler Interface
        /// <summary>
        /// Dispatches on the runtime type of the notification. Any type other than a view or EDM
        /// notification falls through and is ignored.
        /// </summary>
        public void HandleNotification(INotification argNotification)
        {
            try
            {
                switch (argNotification)
                {
                    case IViewNotification viewNotification:
                        HandeViewNotification(viewNotification);
                        break;
                    case IEDM_Notification eDM_Notification:
                        HandeEDMNotification(eDM_Notification);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is logged as fatal and then rethrown with a bare throw, which keeps
                // the original stack trace for the caller.
                logger?.Fatal($"HandleNotification error : {ex}");
                throw;
            }
        }

        private void HandeViewNotification(IViewNotification notification)
        {
            switch (notification.GetCode())
            {
                // On view code 7 this manager unregisters itself, and no further notifications
                // reach it after that.
                case 7: 
                    GlobalVars.Client?.UnregisterNotificationHandler(this);
                    break;
            }
        }

        private void HandeEDMNotification(IEDM_Notification notification)
        {
            switch (notification.GetCode())
            {
                // EDM code 10 carries item GUIDs joined by '|'. For example, "A||B|" splits into
                // ["A","B"], because empty entries are dropped, and only those two items are
                // invalidated. A null or empty GUID string skips invalidation entirely.
                case 10:
                    var itemGUID = notification.GetDItemGUID();
                    if (!string.IsNullOrEmpty(itemGUID))
                    {
                        dataProviderManager.InvalidateByItemGUIDs(itemGUID.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries));
                    }
                    break;
            }
        }

        #endregion INotificationHandler Interface

        public void InvalidateCache(TTemplateSource source, RT_Workspace.TTemplateKind kind)
        {
            dataProviderManager.InvalidateCache(source, kind);
        }

        /// <summary>
        /// refreshRequired becomes true only on the BOM path, and only when its upload call reports
        /// success. Every other path returns it false, including an early exit for no vault or no
        /// design data, a declined prompt, and opening the editor.
        /// </summary>
        public void AddNewTemplate(RT_Workspace.TTemplateKind kind, out bool refreshRequired)
        {
            refreshRequired = false;
            var vault = Common.Utils.GetLoggedinVault();
            if (vault == null)
            {
                return;
            }

            var designData = GlobalVars.EDesignData;
            if (designData == null)
            {
                return;
            }

            // BOM templates are uploaded from a chosen file rather than created in the editor, so
            // this branch never asks to close Preferences.
            if (kind == RT_Workspace.TTemplateKind.tkBOM)
            {
                refreshRequired = AddNewBOMTemplate(designData, vault);
                return;
            }

            // If the user cancels, nothing has been created on the server yet, because item
            // creation happens only inside the next call.
            if (!AskToClosePreferencesFormToOpenEditor())
            {
                return;
            }

            ClosePreferencesFormAndOpenNewTemplateEditor(designData, vault, kind);
        }

        /// <summary>
        /// The order of steps matters here. The file and vault are checked first. The archive name
        /// is computed before the confirmation so the dialog can show it. The template is sent to
        /// the server, and archiving runs last because it deletes the original file. Any false
        /// return leaves the file untouched.
        /// </summary>
        public bool MigrateTemplate(string fullFileName, RT_Workspace.TTemplateKind kind)
        {
            if (string.IsNullOrEmpty(fullFileName) || !File.Exists(fullFileName))
            {
                return false;
            }

            var vault = Common.Utils.GetLoggedinVault();
            if (vault == null)
            {
                return false;
            }

            string templatePath = Path.GetDirectoryName(fullFileName);
            // The archive goes in the template's own folder. If original_template.zip already
            // exists there, the name becomes original_template_1.zip, and so on.
            string archiveFullFileName = GetArchiveFileName(templatePath);
            if (!ConfirmToMigrateTemplate(archiveFullFileName))
            {
                return false;
            }

            if (!MigrateTemplateToServer(fullFileName, kind, vault))
            {
                return false;
            }

            // Runs only after the send command was issued. It zips a copy of the template and then
            // deletes the original file.
            ArchiveMigratedTemplate(fullFileName, archiveFullFileName);
            return true;
        }

        public bool UploadTemplateFromDisk()
        {
            var vault = Common.Utils.GetLoggedinVault();
            if (vault == null)
            {
                return false;
            }

            string fullFileName = ChooseTemplateFromDisk(null);
            if (string.IsNullOrEmpty(fullFileName) || !File.Exists(fullFileName))
            {
                return false;
            }

            // The kind is inferred from the file name. Null means the file is not an uploadable
            // template type, and the user is warned.
            var kind = Common.Utils.GetTemplateKindByFileNameForUpload(fullFileName);
            if (kind == null)
            {
                ShowInvalidTemplateFileToUploadWarning();
                return false;
            }

            return MigrateTemplateToServer(fullFileName, kind.Value, vault);
        }

        /// <summary>
        /// Adds a new revision to an existing server item. All three GUIDs must be non-empty before
        /// any vault lookup or file dialog happens.
        /// </summary>
        public bool UploadNewTemplateRevision(string itemGuid, string itemRevisionGuid, string folderGuid, TTemplateKind kind)
        {
            if (string.IsNullOrEmpty(itemGuid) || string.IsNullOrEmpty(itemRevisionGuid) || string.IsNullOrEmpty(folderGuid))
            {
                return false;
            }

            var vault = Common.Utils.GetLoggedinVault();
            if (vault == null)
            {
                return false;
            }

            // The dialog filter is limited to the given kind's extensions. An empty result means
            // the user cancelled.
            string fullFileName = ChooseTemplateFromDisk(kind);
            if (string.IsNullOrEmpty(fullFileName) || !File.Exists(fullFileName))
            {
                return false;
            }

            // The boolean argument passed to the shared validity check is the same here as on the
            // BOM path.
            bool isValidTemplateFiled = Common.Utils.IsSupportedTemplateFile(fullFileName, kind, false);
            if (!isValidTemplateFiled)
            {
                ShowInvalidTemplateFileToUploadWarning();
                return false;
            }

            // The parameter string starts empty and collects one named value per SetParamterValue
            // call. The receiver reads these names, so their spelling must match what it expects.
            string paramters = string.Empty;
            DXP.Utils.SetParamterValue(ref paramters, "VaultGUID", vault.GetVaultGUID());
            DXP.Utils.SetParamterValue(ref paramters, "ItemGUID", itemGuid);
            DXP.Utils.SetParamterValue(ref paramters, "RevisionGUID", itemRevisionGuid);
            DXP.Utils.SetParamterValue(ref paramters, "FolderGUID", folderGuid);
            DXP.Utils.SetParamterValue(ref paramters, "ContentTypeGUID", Common.Utils.GetContentTypeGuidByTemplateKind(kind));

            // Project templates go through the workspace release command, using the file name
            // without extension as the revision name. All other kinds go through the design-data
            // binary upload.
            if (kind == TTemplateKind.tkProject)
            {
                string revisionName = System.IO.Path.GetFileNameWithoutExtension(fullFileName);
                DXP.Utils.SetParamterValue(ref paramters, "RevisionName", revisionName);
                DXP.Utils.SetParamterValue(ref paramters, "ProjFileName", fullFileName);
                DXP.Utils.SetParamterValue(ref paramters, "KeepFoldersAndContent", "False");
                DXP.Utils.SetParamterValue(ref paramters, "ResetProjectLink", "True");
                DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:ReleaseProjectToVault", ref paramters, GlobalVars.Client.GetCurrentView());
            }
            else
            {
                // Design data is required only on the non-project branch, so a project upload can
                // still proceed without it.
                var designData = GlobalVars.EDesignData;
                if (designData == null)
                {
                    return false;
                }

                string documentKind = Common.Utils.GetDocumentKindByTemplateKindToUpload(kind);
                DXP.Utils.SetParamterValue(ref paramters, "DocType", documentKind);
                // An explicit document extension is added only for this one document kind.
                if (Common.Utils.IsSameText(documentKind, "MelnotroBinaryFileDocument"))
                {
                    DXP.Utils.SetParamterValue(ref paramters, "DocExt", ".MelnotroBinaryFileDoc");
                }

                DXP.Utils.SetParamterValue(ref paramters, "SimpleUploadMode", "False");
                DXP.Utils.SetParamterValue(ref paramters, "HideMode", "True");
                DXP.Utils.SetParamterValue(ref paramters, "cPath_0", fullFileName);
                DXP.Utils.SetParamterValue(ref paramters, "FileExt", string.Empty);
                designData.FreeBynaryUpload(ref paramters);
            }

            // True here means the request was handed off to the host; the upload call's own return
            // value is not passed on.
            return true;
        }

        public void EditLocalTemplate(string fullFileName)
        {
            // The prompt is shown only for a non-empty file name. If the user declines,
            // Preferences stays open and nothing is opened.
            if (string.IsNullOrEmpty(fullFileName) || !AskToClosePreferencesFormToOpenEditor())
            {
                return;
            }

            ClosePreferencesForm();
            OpenLocalTemplateEditor(fullFileName);
        }

        public void OpenHistoryServerTemplate(string itemGuid)
        {
            // The user is asked before the capability and vault checks. If either of those then
            // fails, the method returns without closing Preferences, even though the user clicked
            // OK.
            if (string.IsNullOrEmpty(itemGuid) || !AskToClosePreferencesFormToOpenHistory())
            {
                return;
            }

            // History can be opened only when the design-data object also implements the vault
            // items popup interface. Otherwise the method does nothing.
            if (GlobalVars.EDesignData is not IEDesignData_VaultAspectItemsPopup managed)
            {
                return;
            }

            var vault = Common.Utils.GetLoggedinVault();
            if (vault == null)
            {
                return;
            }

            ClosePreferencesForm();
            managed.OpenItemHistory(vault, itemGuid);
        }

        /// <summary>
        /// Returns null when there is no vault, when the search is cancelled, or when no revision
        /// GUID comes back. Any kind other than footprint throws from
        /// GetModelTypeToChooseFromServer, but only after the vault check has passed.
        /// </summary>
        public ITemplateInfo ChooseTemplateFromServer(TTemplateKind kind)
        {
            var vault = Common.Utils.GetLoggedinVault();
            if (vault == null)
            {
                return null;
            }

            string modelType = GetModelTypeToChooseFromServer(kind);
            ModelIdentifier modelIdentifier;
            bool isSuccess = EDP.Utils.GetComponentSearch().TrySelectModel(modelType, out modelIdentifier);
            if (!isSuccess || string.IsNullOrEmpty(modelIdentifier.RevisionGUID))
            {
                return null;
            }

            // A flag set holding one default flag value; GetLifeCycleStates builds the same set.
            var flags = new TEDMS_VaultFlags(new TEDMS_VaultFlag[] { default });
            var itemRevisionsResult = vault.GetItemRevisionsByGUID(modelIdentifier.RevisionGUID, flags, null, null);
            Common.Utils.HandleFirstEditResult(itemRevisionsResult, "Failed to get template revision");
            var revision = itemRevisionsResult.GetFirstItemRevision();

            // The revision display name is requested twice, once with the boolean argument true
            // and once with false, and both results are stored in the template record.
            return TemplateInfo.CreateServer(kind, string.Empty, DXP.Utils.GetRevisionDisplayName(revision, true), DXP.Utils.GetRevisionDisplayName(revision, false), vault.GetVaultGUID(),
                            revision.GetItemGUID(), revision.GetItemHRID(), revision.GetGUID(), revision.GetHRID(), revision.GetLifeCycleStateGUID(), revision.GetFolderGUID(),
                revision.GetDescription(),
                DXP.Utils.GetRevisionNote(revision),
                "", true, "");
        }

        public ITemplatesAsyncResult AsyncGetDefaultTemplateList(TTemplateSource source, Action<ITemplatesAsyncResult> callback)
        {
            // Default-template list, selection and storage are all handled by the separate
            // default-template provider, not by the main provider manager.
            return dataProviderDefaultTemplate.AsyncGetDefaultTemplateList(source, callback);
        }

        public void SetDefaultTemplateList(List<ITemplateInfo> list)
        {
            dataProviderDefaultTemplate.SetDefaultTemplateList(list);
        }

        public ITemplateInfo ChooseDefaultTemplateFromDisk(TTemplateKind kind)
        {
            return dataProviderDefaultTemplate.ChooseDefaultTemplateFromDisk(kind);
        }

        public ITemplateInfo ChooseDefaultTemplateFromServer(TTemplateKind kind, string currentVauldGuid, string currentItemGuid)
        {
            return dataProviderDefaultTemplate.ChooseDefaultTemplateFromServer(kind, currentVauldGuid, currentItemGuid);
        }

        /// <summary>
        /// Picks a BOM file, validates it, finds or creates the folder, creates an item and
        /// revision there named after the file, and uploads the file into that revision. Any
        /// failure before the upload returns false without uploading.
        /// </summary>
        private bool AddNewBOMTemplate(IEDesignDataInterface designData, IEDMS_Vault vault)
        {
            string fullFileName = ChooseTemplateFromDisk(TTemplateKind.tkBOM);
            if (string.IsNullOrEmpty(fullFileName) || !File.Exists(fullFileName))
            {
                return false;
            }

            bool isValidTemplateFiled = Common.Utils.IsSupportedTemplateFile(fullFileName, TTemplateKind.tkBOM, false);
            if (!isValidTemplateFiled)
            {
                ShowInvalidTemplateFileToUploadWarning();
                return false;
            }

            string name = System.IO.Path.GetFileNameWithoutExtension(fullFileName);
            // The same fixed content-type GUID is used for the folder lookup, item creation and
            // upload parameters, so all three refer to one content type.
            var folder = Common.Utils.GetOrCreateTemplateFolder(vault, "0502BBD3-F70C-4433-9350-5399DA61301F");
            // The || short-circuits, so a null folder skips item creation entirely.
            if (folder == null || !CreateItemAndRevision(designData, vault, name, folder.GetGUID(), "0502BBD3-F70C-4433-9350-5399DA61301F", out var item, out var itemRevision))
            {
                return false;
            }

            string paramters = string.Empty;
            DXP.Utils.SetParamterValue(ref paramters, "VaultGUID", vault.GetVaultGUID());
            DXP.Utils.SetParamterValue(ref paramters, "ItemGUID", item.GetGUID());
            DXP.Utils.SetParamterValue(ref paramters, "RevisionGUID", itemRevision.GetGUID());
            DXP.Utils.SetParamterValue(ref paramters, "FolderGUID", folder.GetGUID());
            DXP.Utils.SetParamterValue(ref paramters, "ContentTypeGUID", "0502BBD3-F70C-4433-9350-5399DA61301F");
            DXP.Utils.SetParamterValue(ref paramters, "DocType", "MelnotroBinaryFileDocument");
            DXP.Utils.SetParamterValue(ref paramters, "DocExt", ".MelnotroBinaryFileDoc");
            DXP.Utils.SetParamterValue(ref paramters, "SimpleUploadMode", "False");
            DXP.Utils.SetParamterValue(ref paramters, "HideMode", "True");
            DXP.Utils.SetParamterValue(ref paramters, "cPath_0", fullFileName);
            DXP.Utils.SetParamterValue(ref paramters, "FileExt", string.Empty);
            // The upload call's result is returned, and AddNewTemplate turns it into
            // refreshRequired.
            return designData.FreeBynaryUpload(ref paramters);
        }

        private bool MigrateTemplateToServer(string fullFileName, RT_Workspace.TTemplateKind kind, IEDMS_Vault vault)
        {
            // The content type comes from the kind, and the folder is found or created for it. A
            // null folder stops the migration before any command is sent.
            string contentTypeGUID = Common.Utils.GetContentTypeGuidByTemplateKind(kind);
            var folder = Common.Utils.GetOrCreateTemplateFolder(vault, contentTypeGUID);
            if (folder == null)
            {
                return false;
            }

            string command = string.Empty;
            string paramters = string.Empty;
            DXP.Utils.SetParamterValue(ref paramters, "ContentTypeGUID", contentTypeGUID);
            DXP.Utils.SetParamterValue(ref paramters, "FolderGUID", folder.GetGUID());

            string revisionName = System.IO.Path.GetFileNameWithoutExtension(fullFileName);
            DXP.Utils.SetParamterValue(ref paramters, "RevisionName", revisionName);

            // Projects are released with their project file as the source. Other kinds are sent as
            // a new item of any object kind, built from the single file.
            if (kind == RT_Workspace.TTemplateKind.tkProject)
            {
                DXP.Utils.SetParamterValue(ref paramters, "ProjFileName", fullFileName);
                DXP.Utils.SetParamterValue(ref paramters, "KeepFoldersAndContent", "False");
                DXP.Utils.SetParamterValue(ref paramters, "ResetProjectLink", "True");
                DXP.Utils.SetParamterValue(ref paramters, "VaultGUID", vault.GetVaultGUID());
                command = "WorkspaceManager:ReleaseProjectToVault";
            }
            else
            {
                DXP.Utils.SetParamterValue(ref paramters, "FileName", fullFileName);
                DXP.Utils.SetParamterValue(ref paramters, "ObjectKind", "NewAnything");
                DXP.Utils.SetParamterValue(ref paramters, "CreateNewItem", "True");
                command = "WorkspaceManager:SendToVault";
            }

            // Both commands are routed to the current view. True is returned once the command has
            // been sent.
            DXP.Utils.MessageRouterSendCommandToModule(command, ref paramters, GlobalVars.Client.GetCurrentView());
            return true;
        }

        /// <summary>
        /// A null kind builds a filter for all supported template types. An empty string is
        /// returned when the dialog is cancelled.
        /// </summary>
        private string ChooseTemplateFromDisk(TTemplateKind? kind)
        {
            using OpenFileDialog openDialog = new OpenFileDialog
            {
                Multiselect = false,
                Filter = Common.Utils.BuildSupportedTemplateFileExtensionsPattern(kind),
                FilterIndex = 1
            };

            // The schematic template path from preferences is used as the starting folder only
            // when it is set and exists. Otherwise the dialog restores the last used directory.
            var path = EDP.GlobalVars.EDPWorkspace?.DM_Preferences()?.GetTemplatePath_Sch();
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                openDialog.InitialDirectory = path;
            }
            else
            {
                openDialog.RestoreDirectory = true;
            }

            if (openDialog.ShowDialog() != DialogResult.OK)
            {
                return string.Empty;
            }

            // Multiselect is off, so at most one name is present. The length check still guards
            // against an empty array.
            var fullFilaNames = openDialog.FileNames;
            return fullFilaNames.Length > 0 ? fullFilaNames[0] : string.Empty;
        }

        /// <summary>
        /// Returns an empty HRID when there is no server manager, no session ID or no enterprise
        /// vault. The migration message then shows a blank section name.
        /// </summary>
        private string GetVaultHrid()
        {
            var serverManager = EDP.Utils.GetDXPServerManager();
            if (serverManager == null || string.IsNullOrEmpty(serverManager.GetSessionID()) || serverManager.GetEnterpriseVault() == null)
            {
                return string.Empty;
            }

            return serverManager.GetEnterpriseVault().GetHRID();
        }

        private bool ConfirmToMigrateTemplate(string archiveFullFileName)
        {
            string message = $"Template will be migrated to server and shown in {GetVaultHrid()} section of this form. Original file will be archived in the same folder with the name '{Path.GetFileName(archiveFullFileName)}'";
            string title = "Template migration";
            return MessageBox.Show(message, title, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK;
        }

        /// <summary>
        /// Copies the template into a fresh temp folder and zips that whole folder, so the archive
        /// holds just that one file. The original is deleted only after the zip exists, so a failed
        /// zip leaves it in place. The temp folder is removed recursively at the end.
        /// </summary>
        private void ArchiveMigratedTemplate(string templateFullFileName, string archiveFullFileName)
        {
            string tempFolderToArchive = CreateTempFolder();
            string fileNameToArchive = GetTemplateFileNameToArchive(tempFolderToArchive, templateFullFileName);
            System.IO.File.Copy(templateFullFileName, fileNameToArchive);

            // ZipFile.CreateFromDirectory throws if the target file exists, which is why
            // GetArchiveFileName always returns a name not yet on disk.
            ZipFile.CreateFromDirectory(tempFolderToArchive, archiveFullFileName);
            System.IO.File.Delete(templateFullFileName);
            System.IO.Directory.Delete(tempFolderToArchive, true);
        }

        /// <summary>
        /// Tries original_template.zip first, then original_template_1.zip, original_template_2.zip
        /// and so on. The first name that does not exist is returned. For example, if the base name
        /// and _1 both exist, the result is original_template_2.zip.
        /// </summary>
        private string GetArchiveFileName(string basePath)
        {
            string result = Path.Combine(basePath, "original_template.zip");
            if (!File.Exists(result))
            {
                return result;
            }

            int index = 1;
            while (true)
            {
                result = Path.Combine(basePath, $"original_template_{index}.zip");
                if (!File.Exists(result))
                {
                    return result;
                }

                index++;
            }
        }

        /// <summary>
        /// Same numbering scheme as the archive name, keeping the extension: for example, a.txt,
        /// then a_1.txt, then a_2.txt. Because the target folder was just created empty, the first
        /// candidate is normally free.
        /// </summary>
        private string GetTemplateFileNameToArchive(string basePath, string fullFileName)
        {
            string fileName = Path.GetFileName(fullFileName);
            string result = Path.Combine(basePath, fileName);
            if (!File.Exists(result))
            {
                return result;
            }

            int index = 1;
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fullFileName);
            string extension = Path.GetExtension(fullFileName);
            while (true)
            {
                result = Path.Combine(basePath, $"{fileNameWithoutExtension}_{index}{extension}");
                if (!File.Exists(result))
                {
                    return result;
                }

                index++;
            }
        }

        private string CreateTempFolder()
        {
            // A new GUID gives each archive run its own folder under the user temp path.
            string result = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(result);
            return result;
        }

        private bool AskToClosePreferencesForm(string message, bool unsavedChanges)
        {
            // The title signals unsaved changes, and only an OK click counts as consent.
            return MessageBox.Show(message, unsavedChanges ? "Close Preferences - unsaved changes" : "Close Preferences", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK;
        }

        private bool AskToClosePreferencesFormToOpenEditor()
        {
            // Reading the modified state creates the options form if it does not exist yet. Both
            // prompts use the same message pattern and differ only in the target they name.
            bool isModified = IsOptionsModified();
            string message = isModified ? "Click OK to close Preferences without saving changes and open the Template editor." : "Click OK to close Preferences and open the Template editor.";
            return AskToClosePreferencesForm(message, isModified);
        }

        private bool AskToClosePreferencesFormToOpenHistory()
        {
            bool isModified = IsOptionsModified();
            string message = isModified ? "Click OK to close Preferences without saving changes and open the Template history." : "Click OK to close Preferences and open the Template history.";
            return AskToClosePreferencesForm(message, isModified);
        }

        private void ClosePreferencesForm()
        {
            // Broadcasts system notification code 39 to every registered handler. Each caller
            // sends it only after the user has agreed to close Preferences.
            SystemNotification notification = new SystemNotification(39);
            GlobalVars.Client.BroadcastNotification(notification);
        }

        /// <summary>
        /// Creates an unnamed item and revision in the kind's folder, so no comment parameter is
        /// sent. Preferences is closed only if creation succeeded, and then the revision opens for
        /// editing.
        /// </summary>
        private void ClosePreferencesFormAndOpenNewTemplateEditor(IEDesignDataInterface designData, IEDMS_Vault vault, RT_Workspace.TTemplateKind kind)
        {
            string contentTypeGUID = Common.Utils.GetContentTypeGuidByTemplateKind(kind);
            var folder = Common.Utils.GetOrCreateTemplateFolder(vault, contentTypeGUID);
            if (folder == null || !CreateItemAndRevision(designData, vault, string.Empty, folder.GetGUID(), contentTypeGUID, out var item, out var itemRevision))
            {
                return;
            }

            ClosePreferencesForm();
            OpenRevisionForEditing(designData, vault, folder, item, itemRevision, false);
        }

        private void OpenLocalTemplateEditor(string fullFileName)
        {
            // A missing file is ignored silently; EditLocalTemplate has already closed Preferences
            // by the time this check runs.
            if (!File.Exists(fullFileName))
            {
                return;
            }

            string command = "WorkspaceManager:OpenObject";
            string paramters = string.Empty;
            DXP.Utils.SetParamterValue(ref paramters, "Filename", fullFileName);
            DXP.Utils.MessageRouterSendCommandToModule(command, ref paramters, GlobalVars.Client.GetCurrentView());
        }

        /// <summary>
        /// The comment is added only when a name is given, and the creation runs in silent mode.
        /// Success needs the call to return true and both the item and the revision to be non-null.
        /// </summary>
        private bool CreateItemAndRevision(IEDesignDataInterface designData, IEDMS_Vault vault, string name, string folderGuid, string contentTypeGuid, out IULB_Item item, out IULB_ItemRevision itemRevision)
        {
            string paramters = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                DXP.Utils.SetParamterValue(ref paramters, "Comment", name);
            }

            DXP.Utils.SetParamterValue(ref paramters, "SilentMode", "True");
            DXP.Utils.SetParamterValue(ref paramters, "VaultGUID", vault.GetVaultGUID());
            DXP.Utils.SetParamterValue(ref paramters, "FolderGUID", folderGuid);
            DXP.Utils.SetParamterValue(ref paramters, "ContentTypeGUID", contentTypeGuid);
            return designData.CreateNewItemExt(vault, ref paramters, out item, out itemRevision) && item != null && itemRevision != null;
        }

        /// <summary>
        /// Does nothing when the design data lacks the vault items popup interface. With cloneData
        /// set, the revision is cloned; otherwise it is opened through the batch edit call.
        /// </summary>
        private void OpenRevisionForEditing(IEDesignDataInterface designData, IEDMS_Vault vault, IULB_Folder folder, IULB_Item item, IULB_ItemRevision itemRevision, bool cloneData)
        {
            if (designData is not IEDesignData_VaultAspectItemsPopup managed)
            {
                return;
            }

            if (cloneData)
            {
                managed.CloneItemRevision(vault, folder, item, itemRevision);
                return;
            }

            // The batch edit takes interface lists, so the single item and the single revision are
            // each wrapped in a one-element list.
            IListAdapter itemAdapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            itemAdapter.Add(item);

            IListAdapter itemRevisionAdapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            itemRevisionAdapter.Add(itemRevision);

            managed.BatchEditItemRevision(vault, folder, itemAdapter.AsInterfaceList(), itemRevisionAdapter.AsInterfaceList());
        }

        private void ShowInvalidTemplateFileToUploadWarning()
        {
            string message = "The chosen file could not be uploaded to the server. Please check the validity of the file.";
            MessageBox.ShowWarning(message, "Template upload");
        }

        /// <summary>
        /// Footprint is the only kind that maps to a search model type. Any other kind throws, and
        /// ChooseTemplateFromServer does not catch that exception.
        /// </summary>
        private string GetModelTypeToChooseFromServer(TTemplateKind kind)
        {
            if (kind == TTemplateKind.tkFootprint)
            {
                return "PCBLIB";
            }

            throw new Exception("Unsupported template kind to choose from server");
        }

        private bool IsOptionsModified()
        {
            // Reading the Lazy value builds the form if needed. A null status checker, or a null
            // modified value, counts as unmodified.
            return optionsForm.Value?.GetStatusChecker()?.GetModified() ?? false;
        }

        /// <summary>
        /// Returns false for a null or empty list or when the user declines. After confirmation it
        /// returns true, even if none of the files existed. The title and message switch to plural
        /// forms for more than one file.
        /// </summary>
        internal bool DeleteLocalTemplates(List<string> fullFileNames)
        {
            if (fullFileNames == null || fullFileNames.Count == 0)
            {
                return false;
            }

            string title = fullFileNames.Count == 1 ? "Delete Template?" : "Delete Templates?";
            string message = fullFileNames.Count == 1 ? "Do you want to delete template from disk?" : "Do you want to delete templates from disk?";

            if (!DXP.Utils.ConfirmNoYesWithCaption(title, message))
            {
                return false;
            }

            foreach (string fileName in fullFileNames) 
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }

            return true;
        }

        /// <summary>
        /// The GUID and HRID lists are paired by index, so they must be non-empty and the same
        /// length. Any mismatch returns false before the vault lookup.
        /// </summary>
        internal bool DeleteServerTemplates(List<string> itemsGuids, List<string> itemsHrids)
        {
            if (itemsGuids == null || itemsGuids.Count == 0 || itemsHrids == null || itemsHrids.Count == 0 || itemsGuids.Count != itemsHrids.Count)
            {
                return false;
            }

            var vault = Common.Utils.GetLoggedinVault();
            if (vault == null)
            {
                return false;
            }

            GlobalVars.EDesignData.DeleteItems(true, vault.GetVaultGUID(), Common.Utils.ToWideStrings(itemsGuids), Common.Utils.ToWideStrings(itemsHrids));
            return true;
        }

        /// <summary>
        /// Returns an empty list rather than null when no vault is logged in, so callers can
        /// enumerate the result without checking it.
        /// </summary>
        internal List<IULB_LifeCycleState> GetLifeCycleStates()
        {
            var vault = Common.Utils.GetLoggedinVault();
            if (vault == null)
            {
                return new List<IULB_LifeCycleState>();
            }

            var flags = new TEDMS_VaultFlags(new TEDMS_VaultFlag[] { default });
            var lifeCycleStates = vault.GetAllLifeCycleStates(flags, null, null).GetLifeCycleStates().GetEnumerable<IULB_LifeCycleState>();
            return lifeCycleStates.ToList();
        }
    }
}
