/*
 * Hosts a vault explorer panel inside the client as a server module and answers the client's named
 * commands and COM calls. The constructor sets up logging, a WPF application, the panel view with
 * its MultiVaultPresenter, and the soft-deletion service. Commands arrive as parameter strings,
 * are split into values by ParseParametersHelper and then either drive the presenter (navigation,
 * project deletion), the soft-deletion service (items and projects), or a WebClient download.
 * Downloads run asynchronously and are tracked in activeDownloads until their completion handler
 * moves the temporary file into the chosen folder. Most command paths read vaultExplorerPresenter,
 * so they depend on the panel having been created during construction.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using CSharpPlugin;
using DXP;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Input;
using VaultExplorer.Common;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.Entities.SDK.FolderEntities;
using VaultExplorer.Common.Entities.SDK.Notifications;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.Classes;
using VaultExplorer.Common.Wpf.Components.Dialogs;
using VaultExplorer.Common.Wpf.EventArguments;
using VaultExplorer.Common.Wpf.Extensions;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Common.Wpf.Services.Deletion;
using VaultExplorer.Common.Wpf.Utils;
using VaultExplorer.Common.Wpf.ViewModels.Deletion;
using VaultExplorer.Properties;
using VaultExplorer.Source_Code.Presenters;
using VaultExplorer.Source_Code.Utils;
using VaultExplorer.Source_Code.Views;
using VaultExplorer.Source_Code.Views.Wpf;
using VaultExplorer.Wpf.Views;


namespace CSharpPlugin
{

    /// This class represents all functions of this module.
    /// The API functions will be displayed in the Server Ribbon Panel
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public partial class PluginServerModule : ServerModule, IVaultExplorerServer, IEDesignData_VaultAspectItemsPopup, IServerInternalOptions
    {
        /// <summary>
        /// Technology set checked together with the platform set when deciding whether an editor
        /// license is in use.
        /// </summary>
        private const string TechnologySetSchematicEditor = "Schematic_Editor";
        /// <summary>
        /// Marker searched for, ignoring case, inside a Content-Disposition response header to find
        /// the name a download should be saved under.
        /// </summary>
        private const string FileNamePrefix = "filename=";
        /// <summary>
        /// Name used when the response has no Content-Disposition header or the header has no
        /// filename parameter.
        /// </summary>
        private const string DefaultFileNameToDownload = "DownloadedData.dat";

        /// <summary>
        /// Called by MultiVaultPresenter to build its main panel form; each call returns a new
        /// MainServerPanelForm.
        /// </summary>
        private static readonly Func<IMainVaultExplorerServerWinForm> FormFactory = () => new MainServerPanelForm();

        /// <summary>
        /// Called by MultiVaultPresenter to build a MainViewDialog for a given single-vault
        /// presenter.
        /// </summary>
        private static readonly Func<ISingleVaultPresenter, IMainVaultExplorerServerDialog> DialogFactory =
            presenter => new MainViewDialog(presenter);

        /// <summary>
        /// Assigned only in CreateServerViewImpl when the "Vault Explorer" view is created; the
        /// navigate, project deletion, vault lookup and COM members all dereference it.
        /// </summary>
        private VaultExplorer.Source_Code.Presenters.MultiVaultPresenter vaultExplorerPresenter;
        /// <summary>
        /// Created in the constructor after the views, and shared by item and project soft
        /// deletion.
        /// </summary>
        private ISoftDeletionService softDeletionService;
        /// <summary>
        /// One entry per running download: the WebClient, the target folder, the temporary file it
        /// writes to, and whether this download owns the progress indicator. Only a download
        /// started while the list is empty gets true, so one indicator is shown at a time.
        /// </summary>
        private List<Tuple<WebClient, string, string, bool>> activeDownloads = new List<Tuple<WebClient, string, string, bool>>();

        /// <summary>
        /// This is the DXP server module name as shown in the Ribbon
        /// </summary>
        public const string ServerModuleName = "Explorer";

        public const string ServerModuleNameCaption = "Explorer";

        /// <summary>
        /// This constructor is always implemented
        /// </summary>
        /// <param name="argClient"></param>
        /// <param name="argModuleName"></param>
        public PluginServerModule(IClient argClient, System.String argModuleName) : base(argClient, argModuleName)
        {
            // Any setup failure is logged as fatal and rethrown, so the module is never left half
            // built without a record.
            try
            {
                // Initialized first so that failures in the later steps can be logged.
                Logger.Initialize();
                //create views which will be available in the ribbon (panels and server documents)
                CreateServerViews();
                softDeletionService = new SoftDeletionService();
                // The lambda captures this module and is run on every call, so the license answer
                // is recomputed each time instead of being cached here.
                Helpers.SetIsEditorsLicenseValueFunction(() => IsUsingEditorLicense(this));
            }
            catch (Exception e)
            {
                Logger.Fatal(e);

                throw;
            }
        }

        /// <summary>
        /// True only when a module is passed and both the platform technology set and the schematic
        /// editor set are reported as supported.
        /// </summary>
        private static bool IsUsingEditorLicense(ServerModule serverModule)
        {
            return serverModule != null
                   && IsTechnologySetSupported("DXP_Platform")
                   && IsTechnologySetSupported(TechnologySetSchematicEditor);
        }

        /// <summary>
        /// Links commands in this service module to command procedures
        /// </summary>
        protected override void InitializeCommands()
        {
            // Each name maps to a handler taking the view and a by-ref parameter string;
            // "Navigate" and "Navigate_URL" share one handler, so both names behave identically.
            CommandLauncher commandLauncher = CommandLauncher;
            commandLauncher.RegisterCommand("Navigate", RefProc(Command_Navigate), null);
            commandLauncher.RegisterCommand("Navigate_URL", RefProc(Command_Navigate), null);
            commandLauncher.RegisterCommand("OpenInSystemWebBrowser_URL", RefProc(Command_OpenInSystemWebBrowser), null);
            commandLauncher.RegisterCommand("SoftDeleteWithConfirmation", RefProc(Command_SoftDeleteWithConfirmation), null);
            commandLauncher.RegisterCommand("SoftDeleteProjectWithConfirmation_URL", RefProc(Command_SoftDeleteProjectWithConfirmation), null);
            commandLauncher.RegisterCommand("RestoreProjectCommand", RefProc(Command_RestoreProject), null);
            commandLauncher.RegisterCommand("AddNewModel", RefProc(Command_AddNewModel), null);
            commandLauncher.RegisterCommand("Download_URL", RefProc(Command_DownloadUrl), null);

        }

        /// <summary>
        /// The whole parameter string is used as the vault identifier; when no vault is found the
        /// command does nothing, otherwise the trash view command for that vault is run.
        /// </summary>
        private void Command_RestoreProject(IServerDocumentView context, ref String parameters)
        {
            IEDMS_Vault vault = Helpers.GetVault(parameters);
            if (vault != null)
            {
                GotoTrashCommand.Create(vault).Execute(null);
            }
        }
        /// <summary>
        /// Reads the vault and folder GUIDs from the parameters, resolves both objects and hands
        /// them to the "EDesignData" module's item popup to create and edit a new item. The content
        /// type passed on is looked up from the folder's type GUID.
        /// </summary>
        private void Command_AddNewModel(IServerDocumentView context, ref String parameters)
        {
            String guidCurrentVault = ParseParametersHelper.GetValues(parameters, "VaultGUID", "|", ",", "=").FirstOrDefault();
            String guidCurrFolder = ParseParametersHelper.GetValues(parameters, "FolderGUID", "|", ",", "=").FirstOrDefault();
            var modelContentTypeGUIDs = ParseParametersHelper.GetValues(parameters, "ModelContentType", "|", ",", "=");

            IEDMS_Vault currentVault = Helpers.GetVault(guidCurrentVault);
            IULB_Folder currentFolder = Helpers.GetFolderByGUID(currentVault, guidCurrFolder);

            var itemsPopup = GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignData_VaultAspectItemsPopup;
            // The other module may be absent or may not implement the popup interface; in both
            // cases the cast yields null and the command ends quietly.
            if (null == itemsPopup)
                return;

            var content = ContentTypeHelper.ContentTypeGuidByFolderTypeGuid(
                currentFolder.GetFolderTypeGUID());

            itemsPopup
                .CreateAndEditItem(
                    currentVault,
                    currentFolder,
                    content,
                    new FolderDetailsFrame());
        }

        /// <summary>
        /// Starts an asynchronous download of the "URL" parameter into a temporary file; the file
        /// reaches the user's folder only in HandleDownloadFileCompleted. A missing URL or a
        /// cancelled folder choice ends the command before anything is created.
        /// </summary>
        private void Command_DownloadUrl(IServerDocumentView context, ref string parameters)
        {
            var url = ParseParametersHelper.GetValues(parameters, "URL", "|", ",", "=").FirstOrDefault();
            if (String.IsNullOrEmpty(url))
            {
                return;
            }

            var folder = ChooseFolderToDownload();
            if (String.IsNullOrEmpty(folder))
            {
                return;
            }

            // GetTempFileName creates an empty unique file; WebClient writes the download into it,
            // and it is moved and renamed after completion.
            var tempPath = System.IO.Path.GetTempFileName();
            var webClient = new WebClient();
            // Computed before the add, so only a download started while no other download runs
            // shows and later closes the progress indicator.
            var needToShowProgress = !activeDownloads.Any();
            var currentDownload = Tuple.Create(webClient, folder, tempPath, needToShowProgress);
            // Registered before DownloadFileAsync so the handlers can always find the entry by its
            // WebClient.
            activeDownloads.Add(currentDownload);
            try
            {
                webClient.DownloadProgressChanged += HandleDownloadProgressChanged;
                webClient.DownloadFileCompleted += HandleDownloadFileCompleted;
                if (needToShowProgress)
                {
                    Utils.PercentInit("Downloading data...", 100);
                }

                try
                {
                    // The URL arrives encoded and is decoded before building the Uri; a malformed
                    // value throws here, the inner catch closes any progress indicator it opened
                    // and the outer catch removes the entry, then the exception propagates.
                    url = System.Web.HttpUtility.UrlDecode(url);
                    webClient.DownloadFileAsync(new Uri(url), tempPath);
                }
                catch
                {
                    if (needToShowProgress)
                    {
                        Utils.PercentFinish();
                    }

                    throw;
                }
            }
            catch
            {
                activeDownloads.Remove(currentDownload);
                throw;
            }

        }

        /// <summary>
        /// Opens the folder picker at the last used download folder and stores a new choice back
        /// into VaultManager. Returns null when the dialog is not confirmed with OK or no path is
        /// selected.
        /// </summary>
        private string ChooseFolderToDownload()
        {
            using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                folderBrowserDialog.SelectedPath = VaultManager.Instance.DownloadFolderPath;
                var dialogResult = folderBrowserDialog.ShowDialog();
                if (dialogResult == System.Windows.Forms.DialogResult.OK &&
                    !String.IsNullOrEmpty(folderBrowserDialog.SelectedPath))
                {
                    VaultManager.Instance.DownloadFolderPath = folderBrowserDialog.SelectedPath;
                    return folderBrowserDialog.SelectedPath;
                }
            }

            return null;
        }

        /// <summary>
        /// Only the download that owns the progress indicator reports progress; events from other
        /// downloads, or from clients not in the list, are ignored.
        /// </summary>
        private void HandleDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            var client = sender as WebClient;
            if (client == null)
            {
                return;
            }

            var currentDownload = activeDownloads.FirstOrDefault(i => i.Item1 == client);
            if (currentDownload == null || !currentDownload.Item4)
            {
                return;
            }

            // Values outside 0 to 100 are dropped rather than passed to the indicator.
            if (e.ProgressPercentage >= 0 && e.ProgressPercentage <= 100)
            {
                Utils.PercentUpdateSetNumber(e.ProgressPercentage);
            }
        }

        /// <summary>
        /// Runs once per finished download: removes its entry, detaches both handlers and closes
        /// the indicator if this download owned it. On error it shows the message and stops;
        /// otherwise it names the file from the response headers, picks a free name in the target
        /// folder and moves the temporary file there.
        /// </summary>
        private void HandleDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            var client = sender as WebClient;
            if (client == null)
            {
                return;
            }

            var currentDownload = activeDownloads.FirstOrDefault(i => i.Item1 == client);
            if (currentDownload == null)
            {
                return;
            }

            // Removing the entry first lets the next download started afterwards take ownership of
            // the progress indicator.
            activeDownloads.Remove(currentDownload);
            client.DownloadProgressChanged -= HandleDownloadProgressChanged;
            client.DownloadFileCompleted -= HandleDownloadFileCompleted;

            if (currentDownload.Item4)
            {
                Utils.PercentFinish();
            }

            if (e.Error != null)
            {
                EDMS.ShowError("Download file error: " + e.Error.Message);
                return;
            }

            // ResponseHeaders belong to the finished request, so the name reflects what the server
            // sent for this download.
            var filename = GetDownloadedFileName(client.ResponseHeaders);
            var fullFilename = GetUniqueFullFileName(currentDownload.Item2, filename);
            // The file is moved, not copied, so no temporary copy stays behind on success.
            System.IO.File.Move(currentDownload.Item3, fullFilename);

            // Explore directory
            ExploreFile(fullFilename);
        }

        /// <summary>
        /// Extracts the filename parameter from Content-Disposition. For `attachment;
        /// filename="report.pdf"` the text after the marker is `"report.pdf"`; it starts with a
        /// quote, so the end is the next quote at position 11, giving `"report.pdf` and, with
        /// quotes removed, report.pdf. For `filename=a.txt; size=5` the end is the semicolon,
        /// giving a.txt.
        /// </summary>
        private string GetDownloadedFileName(WebHeaderCollection responseHeaders)
        {
            var contentDisposition = responseHeaders["Content-Disposition"];
            if (String.IsNullOrEmpty(contentDisposition))
            {
                return DefaultFileNameToDownload ;
            }

            var index = contentDisposition.IndexOf(FileNamePrefix, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return DefaultFileNameToDownload;
            }

            // The value ends at its closing quote or at the next parameter.
            var fileName = contentDisposition.Substring(index + FileNamePrefix.Length).TrimStart();
            // A quoted value may contain semicolons, so it ends at its closing quote; an unquoted
            // value ends at the next semicolon, or runs to the end when there is none.
            var end = fileName.StartsWith("\"") ? fileName.IndexOf('"', 1) : fileName.IndexOf(';');
            return (end >= 0 ? fileName.Substring(0, end) : fileName).Replace("\"", String.Empty).Trim();
        }

        /// <summary>
        /// Returns a path in the folder that does not exist yet by adding " (n)" before the
        /// extension. With a.txt and b.txt already present beside it, a.txt becomes "a (1).txt", or
        /// "a (2).txt" when that exists too.
        /// </summary>
        private string GetUniqueFullFileName(string path, string filename)
        {
            var index = 0;
            var name = System.IO.Path.GetFileNameWithoutExtension(filename);
            var extension = System.IO.Path.GetExtension(filename);

            // A local function capturing index, so each call builds the name for the current
            // counter value.
            string BuildFullFileName()
            {
                var ext = index > 0 ? $" ({index}){extension}" : extension;
                // Keeps the file name plus suffix and extension at 254 characters or fewer by
                // cutting the base name: with ".txt" and index 0 the limit is 250, with " (3).txt"
                // it is 246. Only the file name is limited, not the folder part.
                var maxLength = 254 - ext.Length;
                var nameTrimmed = name.Length > maxLength ? name.Substring(0, maxLength) : name;
                return System.IO.Path.Combine(path, nameTrimmed + ext);
            }

            var fullFileName = BuildFullFileName();
            // Stops at the first name that does not exist; the existence check and the later move
            // are separate steps.
            while (System.IO.File.Exists(fullFileName))
            {
                index++;
                fullFileName = BuildFullFileName();
            }

            return fullFileName;
        }

        /// <summary>
        /// Does nothing when the file is missing; otherwise starts Explorer with the /select switch
        /// so the folder opens with the file highlighted. The path is passed in its short form and
        /// in quotes.
        /// </summary>
        private void ExploreFile(string fullFileName)
        {
            if (!System.IO.File.Exists(fullFileName))
            {
                return;
            }

            ProcessHelper.SafeStartProcess("explorer.exe",
                string.Concat("/select,\"", WinApiHelper.GetShortFilePath(fullFileName), "\""));
        }


        /// <summary>
        /// A missing or unreadable "LoadItems" value leaves loadItems false, so the items are taken
        /// from the current selection instead of being fetched from the server.
        /// </summary>
        private void Command_SoftDeleteWithConfirmation(IServerDocumentView context, ref String parameters)
        {
            bool.TryParse(ParseParametersHelper.GetValues(parameters, "LoadItems", "|", ",", "=").FirstOrDefault(), out bool loadItems);
            String vaultGuid = ParseParametersHelper.GetValues(parameters, "VaultGUID", "|", ",", "=").FirstOrDefault();
            var itemGuids = ParseParametersHelper.GetValues(parameters, "ItemGUID", "|", ",", "=");

            SoftDeleteWithConfirmation(loadItems, vaultGuid, itemGuids);
        }

        /// <summary>
        /// Parameters may come in query-string form joined with '&amp;'; turning those into '|'
        /// lets the same parser read them. Null parameters become an empty string, so both GUIDs
        /// are missing and the command returns.
        /// </summary>
        private void Command_SoftDeleteProjectWithConfirmation(IServerDocumentView context, ref string parameters)
        {
            var normalizedParameters = parameters?.Replace('&', '|') ?? string.Empty;
            var vaultGuid = ParseParametersHelper.GetValues(normalizedParameters, "VaultGUID", "|", ",", "=").FirstOrDefault();
            var projectFolderGuid = ParseParametersHelper.GetValues(normalizedParameters, "ProjectFolderGUID", "|", ",", "=").FirstOrDefault();
            if (String.IsNullOrEmpty(vaultGuid) || String.IsNullOrEmpty(projectFolderGuid))
            {
                return;
            }

            SoftDeleteProjectWithConfirmation(vaultGuid, projectFolderGuid);
        }

        /// <summary>
        /// Resolves the vault, requires the soft delete feature, collects items and revisions, and
        /// awaits the deletion service, which handles confirmation. Being async void, the command
        /// returns to its caller at the first await.
        /// </summary>
        private async void SoftDeleteWithConfirmation(bool loadItems, string vaultGuid, List<string> itemGuids)
        {
            var vault = GetVault(vaultGuid);

            if (!FeatureHelper.FeatureIsSupported(vault, "SoftDeleteSupport"))
                return;

            List<IULB_Item> items = default;
            List<IULB_ItemRevision> revisions = default;
            // With loadItems the items and revisions are fetched by GUID from the server;
            // otherwise the popup's current selection is filtered to the given GUIDs, items by
            // their own GUID and revisions by their item GUID.
            if (loadItems)
            {
                if (!GetItemsAndRevisions(vault, itemGuids, out items, out revisions))
                    return;
            }
            else
            {
                items = VaultExplorer.Common.Wpf.Utils.ItemPopupServiceHelper.SelectedItems
                    .Where(x => itemGuids.Contains(x.GetGUID())).ToList();
                revisions = VaultExplorer.Common.Wpf.Utils.ItemPopupServiceHelper.SelectedRevisions
                    .Where(x => itemGuids.Contains(x.GetItemGUID())).ToList();
            }

            var result = await softDeletionService.DeleteItems(vault, items, revisions);

            // Other modules are told about the deletion only when the user did not cancel and at
            // least one item was deleted; the notification carries the deleted GUIDs joined with
            // '|'.
            if (!result.IsCanceled && result.DeletedItemsGuids.Any())
            {
                var notification = new EDMNotification(10,
                    string.Join("|", result.DeletedItemsGuids),
                    String.Empty);
                GlobalVars.Client.BroadcastNotification(notification);
            }
        }

        /// <summary>
        /// Checks, in order, that the vault exists, supports soft delete, returns the folder and
        /// that the folder has the expected type; each failing check shows its own error and stops.
        /// Only after a deletion without errors is the folder removed from the panel.
        /// </summary>
        private void SoftDeleteProjectWithConfirmation(string vaultGuid, string projectFolderGuid)
        {
            var vault = GetVault(vaultGuid);
            if (vault == null)
            {
                MessageBox.ShowError("Vault is not found", "Error");
                return;
            }

            if (!FeatureHelper.FeatureIsSupported(vault, "SoftDeleteSupport"))
            {
                MessageBox.ShowError("Server does not support soft delete", "Error");
                return;
            }

            // The lookup filter includes trashed folders and case-sensitive search.
            var filter = new TEDMS_VaultFlagSet(TEDMS_VaultFlag.VaultFlg_CaseSensitiveSearch, TEDMS_VaultFlag.VaultFlg_Trashed);
            var result = IEDMS_VaultHelper.GetFoldersByGUID(vault, projectFolderGuid, false, filter);
            if (!result.GetResult().GetSuccess())
            {
                MessageBox.ShowError(
                    $"Cannot get project folder: {result.GetResult().GetMessage()}",
                    "Error");
                return;
            }

            var projectFolder = result.GetFirstFolder();
            // The folder's type GUID must equal this fixed value, compared ignoring case; any
            // other folder type is refused.
            if (!string.Equals(projectFolder.GetFolderTypeGUID(), "9A7DAAEA-CA99-43D5-B8B4-FCAB074F82AD",
                StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.ShowError("Guid is not project folder guid", "Error");
                return;
            }

            var projects = new List<IULB_Folder> { projectFolder };
            // Called without await, unlike item deletion, so the result is used directly.
            var projectResult = softDeletionService.DeleteProjects(vault, projects);
            if (projectResult.IsCanceled)
            {
                return;
            }

            // All error messages are shown together, one per line, and the panel is left
            // unchanged.
            if (projectResult.DeletionErrorsByProjectGuid.Any())
            {
                var builder = new StringBuilder();
                foreach (var pair in projectResult.DeletionErrorsByProjectGuid)
                {
                    builder.AppendLine(pair.Value);
                }

                MessageBox.ShowError(builder.ToString(), "Error");
                return;
            }

            // Keeps the panel in step with the server by removing the deleted project folder from
            // the tree.
            vaultExplorerPresenter.PanelPresenter.DeleteFolder(projectFolder);
        }

        /// <summary>
        /// Fetches items and their revisions by GUID, joining the GUIDs with '|' into one request,
        /// while a loading dialog is shown. Returns false when the request does not succeed; the
        /// out lists then stay null and the caller stops.
        /// </summary>
        private bool GetItemsAndRevisions(IEDMS_Vault vault, List<string> itemGuids, out List<IULB_Item> items,
            out List<IULB_ItemRevision> revisions)
        {
            items = default;
            revisions = default;
            // The filter includes trashed entries, and the get option is NOTRACK.
            var firstItemGetResultFilter = new TEDMS_VaultFlagSet(TEDMS_VaultFlag.VaultFlg_Trashed);
            var itemGetFlags = new TEDMS_GetOptionSet(TEDMS_GetOption.GetOption_NOTRACK);
            DialogService.ShowLoadingProgressDialog(Resources.Text_PreparingToDelete, Resources.Text_PleaseWait, 3000);
            IULB_ItemsResult itemResult;
            try
            {
                itemResult = IEDMS_VaultHelper.GetItemsByGUID(vault, string.Join("|", itemGuids),
                    itemGetFlags, firstItemGetResultFilter, null, null);
                itemResult.WaitUntilDone(300);
            }
            finally
            {
                // In finally so the loading dialog closes even when the request throws.
                DialogService.HideLoadingProgressDialog();
            }

            if (!itemResult.GetResult().GetSuccess())
                return false;

            items = itemResult.GetItems().AsEnumerable<IULB_Item>().ToList();
            revisions = itemResult.GetItemRevisions().AsEnumerable<IULB_ItemRevision>().ToList();

            return true;
        }

        /// <summary>
        /// Returns null for every kind and file name, so this module opens no documents of its own.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }


        /// <summary>
        /// Creates server views which are available in the server ribbon.
        /// </summary>
        /// <param name="argName"></param>
        /// <returns></returns>
        protected override IServerView CreateServerViewImpl(System.String argName)
        {
            // Only the "Vault Explorer" name creates a view; this is where the presenter field is
            // assigned. The view wraps the presenter's form, which must be a ServerPanelForm for
            // the cast to succeed, and is handed back to the presenter.
            if (argName == "Vault Explorer")
            {
                vaultExplorerPresenter = new MultiVaultPresenter(FormFactory, DialogFactory, CustomKeyDown);
                var view = new MainServerPanelView((ServerPanelForm)vaultExplorerPresenter.MainServerPanelForm.Form, argName, "Explorer");
                vaultExplorerPresenter.ReleaseVaultPanelView = view;
                return view;
            }

            return null;
        }

        /// <summary>
        /// Ctrl+D in the panel launches the "CloneItemRevision" command with empty parameters.
        /// </summary>
        private void CustomKeyDown(object sender, KeyDownEventArgs e)
        {
            if (e.IsControl && e.Key == Key.D)
            {
                var param = string.Empty;
                this.CommandLauncher.LaunchCommand("CloneItemRevision",ref param, null);
            }
        }

        /// <summary>
        /// Creates module server views and adds it to IServerView list.
        /// </summary>
        private void CreateServerViews()
        {
            //Create WPF Application
            if (System.Windows.Application.Current == null)
            {
                // Creating an Application registers it as Application.Current, so the object needs
                // no variable; this must happen before the event subscription below reads Current.
                // OnExplicitShutdown keeps the application alive when its windows close.
                new System.Windows.Application
                {
                    ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown
                };
            }

            // Every unhandled WPF dispatcher exception is logged by
            // OnWpfDispatcherUnhandledException.
            System.Windows.Application.Current.DispatcherUnhandledException +=
                OnWpfDispatcherUnhandledException;

            // Runs from the constructor, so the presenter exists before any command that reads it
            // can be launched.
            IServerView serverView = CreateServerViewImpl("Vault Explorer");
            if (serverView != null)
            {
                this.AddServerView(serverView);
            }
        }

        /// <summary>
        /// Leaves Handled false, so the exception continues after it is logged as fatal and traced
        /// with its message and source.
        /// </summary>
        private void OnWpfDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e){
            e.Handled = false;

            Logger.Fatal(e.Exception);
            Logger.Trace("Unhandled Exception: " + e.Exception.Message + ", thrown by: " + e.Exception.Source);
        }


        /// <summary>
        /// Makes the panel visible and active in the current form before passing the raw parameters
        /// to the panel presenter, so navigation happens in a panel the user can see.
        /// </summary>
        private void Command_Navigate(IServerDocumentView argView, ref String argParameters)
        {
            var guimanager = IClientHelper.GetGUIManager(GlobalVars.Client);

            guimanager.SetPanelVisibleInCurrentForm("Vault Explorer", true);
            guimanager.SetPanelActiveInCurrentForm("Vault Explorer");
            
            vaultExplorerPresenter.PanelPresenter.NavigateToCommand(argParameters);
        }

        /// <summary>
        /// Decodes the parameters as one URL and opens it in the system browser only when
        /// IsValidUrl accepts it; otherwise an error naming the value is shown.
        /// </summary>
        private void Command_OpenInSystemWebBrowser(IServerDocumentView argView, ref String argParameters)
        {
            var url = System.Web.HttpUtility.UrlDecode(argParameters);
            if (this.IsValidUrl(url))
            {
                ProcessHelper.SafeStartProcess(url);
            }
            else
            {
                Utils.ShowError(string.Format("Invalid value \'{0}\' for url parameter", url));
            }
        }

        private bool IsValidUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            var lowerUrl = url.ToLowerInvariant();
            return lowerUrl.StartsWith("http://") || lowerUrl.StartsWith("https://");
        }

        /// <summary>
        /// Reuses the active presenter's vault when its GUID matches, ignoring case, and looks the
        /// vault up otherwise. When there is no current vault and the GUID is null, both sides are
        /// null and count as equal, so null is returned.
        /// </summary>
        private IEDMS_Vault GetVault(string vaultGuid)
        {
            var isOtherVault = !string.Equals(
                this.vaultExplorerPresenter.CurrentActivePresenter.CurrentVault?.GetVaultGUID(),
                vaultGuid,
                StringComparison.OrdinalIgnoreCase);
            return isOtherVault
                ? Helpers.GetVault(vaultGuid)
                : this.vaultExplorerPresenter.CurrentActivePresenter.CurrentVault;
        }

        /// <summary>
        /// Null notifications are ignored. Others go to the base class and, while the panel is
        /// visible, to the presenter as ITypedNotification, which is null when the cast fails.
        /// State transition validation notifications return before the release step; any other COM
        /// object is released here.
        /// </summary>
        protected override void ReceiveNotificationImpl(INotification argNotification)
        {
            if (argNotification is null)
                return;

            base.ReceiveNotificationImpl(argNotification);

            if (this.vaultExplorerPresenter != null && this.vaultExplorerPresenter.Visible)
                this.vaultExplorerPresenter.NotifyPanelVaultExplorer(argNotification as ITypedNotification);

            if (argNotification is ValidateStateTransitionNotification)
                return;

            if (Marshal.IsComObject(argNotification))
                Marshal.ReleaseComObject(argNotification);
        }
        #region Implementation of IVaultExplorerServer
        /// <summary>
        /// Returns the modal (lower toolbar) vault explorer module for VB calls
        /// </summary>
        /// <returns>Modal (lower toolbar) vault explorer module for VB</returns>
        [DispId(3730)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_ModalVaultExplorer()
        {
            // Logs whether the modal explorer is ready whenever the presenter exists.
            if (vaultExplorerPresenter != null)
            {
                Logger.Debug("Call for internal_ModalVaultExplorer. Is ready: " + (vaultExplorerPresenter.ModalVaultExplorer != null));
            }
            return vaultExplorerPresenter.ModalVaultExplorer;
        }

        /// <summary>
        /// Returns the modal (lower toolbar) vault explorer module for VB
        /// </summary>
        /// <returns>Modal (lower toolbar) vault explorer module for VB</returns>
        [DispId(3731)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_SimpleVaultExplorer()
        {
            if (vaultExplorerPresenter != null)
            {
                Logger.Debug("Call for internal_SimpleVaultExplorer. Is ready: " + (vaultExplorerPresenter.ModalVaultExplorer != null));
            }
            return this.vaultExplorerPresenter.ModalVaultExplorer;
        }

        [DispId(3732)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void NotifyModalVaultExplorer(object argNotification)
        {
            // The notification is passed to the modal explorer as ITypedNotification and released
            // afterwards when it is a COM object.
            var notification = argNotification as ITypedNotification;
            this.vaultExplorerPresenter.NotifyModalVaultExplorer(notification);
            if (Marshal.IsComObject(notification))
            {
                Marshal.ReleaseComObject(notification);
            }
        }

        [DispId(3733)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void NotifySimpleVaultExplorer(object argNotification)
        {
        }
        #endregion

        #region Implementation of IEDesignData_VaultAspectItemsPopup
        [DispId(2499)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddMenuItem([In] object argMenuItem)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED AddMenuItem " + argMenuItem);
        }

        [DispId(2803)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void EditItemRevision([In] object argCurrentVault, [In] object argFolder, [In] object argItem, [In] object argRevision)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED EditItemRevision ");
        }

        [DispId(2804)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CanEditItemRevision([In] object argCurrentVault, [In] object argFolder, [In] object argRevision)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED CanEditItemRevision ");
            return true;
        }

        [DispId(2805)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BatchEditItemRevision(
            [In] object argCurrentVault,
            [In] object argCurrentFolder,
            [In] object argSelectedItems,
            [In] object argSelectedRevisions)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED BatchEditItemRevision ");
        }

        [DispId(3166)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CanCloneItemRevision(
            [In] object argCurrentVault,
            [In] object argFolder,
            [In] object argRevision)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED CanCloneItemRevision ");
            return true;
        }

        [DispId(3167)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CloneItemRevision([In] object argCurrentVault, [In] object argFolder, [In] object argItem, [In] object argRevision)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED CloneItemRevision ");
        }

        [DispId(3999)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CreateAndEditItem([In] object argCurrentVault, [In] object argFolder, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID, [In] object argFactoty)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED CreateAndEditItem ");
        }

        [DispId(4051)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PlaceItemRevision([In] object argVault, [In] object argRevision)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED PlaceItemRevision ");
        }

        [DispId(4086)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CanPlaceItemRevision([In] object argCurrentVault, [In] object argRevision)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED CanPlaceItemRevision ");
            return true;
        }

        [DispId(3543)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Popup([In] Int32 argX, [In] Int32 argY, [In] object argOwner, [In] object argGetFactories, [In] object argCurrentVault, [In] object argCurrentFolder, [In] object argSelectedItems, [In] object argSelectedRevisions, [In, MarshalAs(UnmanagedType.BStr)] string argCurrentContentTypeFilter, [In, MarshalAs(UnmanagedType.VariantBool)] bool argAllowEditing, [In, MarshalAs(UnmanagedType.VariantBool)] bool argIsSimpleMode, [In, Optional, DefaultParameterValue(true), MarshalAs(UnmanagedType.VariantBool)] bool argAllowPlace)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED Popup ");
        }

        [DispId(4426)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PopupEx([In] Int32 argX, [In] Int32 argY, [In] object argOwner, [In] object argGetFactories, [In] object argCurrentVault, [In] object argCurrentFolder, [In] object argSelectedItems, [In] object argSelectedRevisions, [In, MarshalAs(UnmanagedType.BStr)] string argCurrentContentTypeFilter, [In, MarshalAs(UnmanagedType.VariantBool)] bool argAllowEditing, [In, MarshalAs(UnmanagedType.VariantBool)] bool argIsSimpleMode, [In, Optional, DefaultParameterValue(true), MarshalAs(UnmanagedType.VariantBool)] bool argAllowPlace, [In] object argParamSet)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED PopupEx ");
        }

        [DispId(4543)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ExportData([In] object argParamSet)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED ExportData");
        }

        [DispId(4768)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ProcessRevisionRelations(
            [In] object argVault,
            [In] object argAncestorRevision,
            [In] object argCurrentRevision)
        {
            Logger.Debug("IEDesignData_VaultAspectItemsPopup NOT IMPLEMENTED ProcessRevisionRelations");
        }

        [DispId(5550)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CascadeDelete(
            [In] object argVault,
            [In] object argItems)
        {
            // Casts the COM arguments to a vault and an interface list and lets
            // HierarchicalDeleteHelper remove the components, passing true as its flag; its result
            // is returned to the caller.
            var vault = argVault as IEDMS_Vault;
            var schdocs = argItems as IInterfaceList;

            return new HierarchicalDeleteHelper(vault).RemoveComponents(schdocs, true);
        }
        #endregion

        #region Implementation of IServerInternalOptions
        [DispId(4292)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetOptionsManager() => VaultManager.Instance.OptionsManager;
        #endregion

        #region Overrides of ServerModule
        /// <summary>
        /// Besides the services of the base class, this module answers to the three names of the
        /// interfaces it implements.
        /// </summary>
        protected override bool SupportsServiceImpl(string argServiceName)
        {
            return base.SupportsServiceImpl(argServiceName)
                   || argServiceName == "VaultExplorerServer"
                   || argServiceName == "EDesignData_VaultAspectItemsPopup"
                   || argServiceName == "ServerInternalOptions";
        }
        #endregion
    }
}
