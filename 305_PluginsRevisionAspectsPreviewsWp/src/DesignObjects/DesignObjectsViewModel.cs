/*
 * Presents a revision's design data in three panels: released documents, design snapshots and a
 * BOM tree handled by a child model. SetState starts two vault requests at once, one for the
 * revision's data files and one for its links. The links callback waits for the files, attaches
 * template revisions to matching design files, and the combined result is published on the UI
 * thread. A version counter, bumped on every real state change, lets each callback and the final
 * publish step drop results that belong to an older revision. Context menus, downloads and
 * publishing all read the current Vault and Revision inherited from RevisionAspectViewModelBase
 * and fetch files through the vault helper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using DXP;
using Plugins.RevisionAspects.BaseDetails.Wpf.Children;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.RevisionAspects.Classes;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Views.RevisionAspectsView;
using VaultExplorer.Common.Wpf.ViewModels;
using VaultExplorer.Common.Wpf.ViewModels.MenuItems;
using Helpers = VaultExplorer.Common.Utils.Helpers;
using Resources = Plugins.RevisionAspects.Previews.Wpf.Properties.Resources;
using ResourcesCommon = VaultExplorer.Common.Properties.Resources;
using ResourcesRevisionAspects = VaultExplorer.Common.RevisionAspects.Properties.Resources;

namespace Plugins.RevisionAspects.Previews.Wpf.DesignObjects
{
    /// <summary>
    /// Keeps ViewMode, the BOM title and the no-files message in step with its three child models
    /// through one shared PropertyChanged handler.
    /// </summary>
    public sealed class DesignObjectsViewModel : RevisionAspectViewModelBase
    {
        /// <summary>
        /// Compile-time switch for the verbose Logger.DebugIf traces; with false those messages are
        /// skipped, while plain Logger.Debug calls still log.
        /// </summary>
        private const Boolean DeepDiagnosticsOn = false;

        /// <summary>
        /// Dispatcher of the thread that constructed this object; SetState compares against it
        /// before publishing results that may arrive on another thread.
        /// </summary>
        private readonly Dispatcher uiDispatcher;

        /// <summary>
        /// These four services are set by composition, not by the constructor, so they stay null
        /// until imports are satisfied; the child-composition, download and publish paths depend on
        /// them.
        /// </summary>
        [Import] private IFileSystemService fileSystemService;
        [Import] private IComponentCompositionService compositionService;
        [Import] private IUserInteractionService userInteractionService;
        [Import] private IUiService uiService;

        /// <summary>
        /// Empty flag set for the data-file request, unlike the link request, which forces a
        /// refresh.
        /// </summary>
        private readonly TEDMS_VaultFlagSet noVaultFlags = new TEDMS_VaultFlagSet();
        private readonly TEDMS_VaultFlagSet forceRefreshVaultFlags = new TEDMS_VaultFlagSet(TEDMS_VaultFlag.TEDMS_VaultFlag_ForceRefresh);

        /// <summary>
        /// Holds every value of TULB_ReleasedFileType; it drives the initial data-file request,
        /// Download All and Publish All.
        /// </summary>
        private readonly TULB_ReleasedFileTypeSet allReleasedFileTypes =
            new TULB_ReleasedFileTypeSet(Enum.GetValues(typeof(TULB_ReleasedFileType)).Cast<TULB_ReleasedFileType>().ToArray());

        /// <summary>
        /// Set from the HideBOM, HideDesign and HideReleased parameters; each one masks its panel
        /// in IsBomVisible or the Any* properties even when data exists.
        /// </summary>
        private Boolean hideBom;
        private Boolean hideDesignSnapshots;
        private Boolean hideReleasedDocuments;

        private DesignObjectsViewMode viewMode;
        private String messagePanelText;
        /// <summary>
        /// Kept until the child model first reports a change of AnyNodes, after which it is rebuilt
        /// from node counts.
        /// </summary>
        private String childrenTitle = Resources.Text_ChildItemsNotFound;
        /// <summary>
        /// Incremented once per real state change, so starting at -1 makes the first request
        /// version 0; a request is outdated once this value has moved past the one it captured.
        /// </summary>
        private Int64 stateVersion = -1;

        public ChildrenViewModel Children
        {
            get;
        } = new ChildrenViewModel();

        public DocumentsViewModel ReleasedDocuments
        {
            get;
        } = new DocumentsViewModel() { Title = Resources.Text_ReleasedDocuments };

        public DocumentsViewModel DesignSnapshots
        {
            get;
        } = new DocumentsViewModel() { Title = Resources.Text_DesignSnapshots };

        /// <summary>
        /// The same handler is subscribed to the child models and to this object, and tells them
        /// apart by sender; the dispatcher captured here is the one later CheckAccess calls test
        /// against.
        /// </summary>
        public DesignObjectsViewModel()
        {
            uiDispatcher = Dispatcher.FromThread(Thread.CurrentThread);

            Children.PropertyChanged += OnPropertyChanged;
            InitDesignSnapshotsModel();
            InitReleasedDocumentsModel();

            PropertyChanged += OnPropertyChanged;
        }

        /// <summary>
        /// Passes composition on to the three child models; this relies on compositionService
        /// already having been imported into this object.
        /// </summary>
        public override void OnSatisfyImports()
        {
            compositionService.SatisfyImportsOnce(ReleasedDocuments);
            compositionService.SatisfyImportsOnce(DesignSnapshots);
            compositionService.SatisfyImportsOnce(Children);
        }

        public String ChildrenTitle
        {
            get => childrenTitle;
            set => Set(ref childrenTitle, value);
        }

        /// <summary>
        /// The BOM panel shows only when not hidden, with no RevisionDetailsFrame attached, and
        /// when the child model has nodes; SetState checks the same first two conditions before
        /// loading children.
        /// </summary>
        public Boolean IsBomVisible => !hideBom && RevisionDetailsFrame == null && Children.AnyNodes;
        public Boolean AnyReleasedDocuments => !hideReleasedDocuments && ReleasedDocuments.AnyDocuments;
        public Boolean AnyDesignSnapshots => !hideDesignSnapshots && DesignSnapshots.AnyDocuments;

        public String MessagePanelText
        {
            get => messagePanelText;
            set => Set(ref messagePanelText, value);
        }

        public DesignObjectsViewMode ViewMode
        {
            get => viewMode;
            set => Set(ref viewMode, value);
        }

        /// <summary>
        /// Returns early, after only refreshing the frame summary, when both the revision GUID and
        /// the vault GUID are unchanged; a null revision or vault compares as a null GUID. Being
        /// async void, it cannot be awaited by callers, so failures are caught and logged here.
        /// </summary>
        public override async void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            Boolean vaultChanged = VaultID != vault?.GetVaultGUID();
            if (RevisionID == revision?.GetGUID() && !vaultChanged)
            {
                UpdateFrameSummary();
                return;
            }

            // Right after the base call the version is bumped, which makes callbacks from any
            // earlier call see themselves as outdated and cancel.
            base.SetState(vault, item, revision);

            // Invalidate previous requests
            Int64 version = Interlocked.Increment(ref stateVersion);

            // Clear previous documents
            SetDocuments(ReleasedDocuments, Enumerable.Empty<DocumentItem>());
            SetDocuments(DesignSnapshots, Enumerable.Empty<DocumentItem>());
            // Both document panels were just emptied so the old revision's files never sit beside
            // the new ones; children load only when the BOM can show at all.
            if (!hideBom && RevisionDetailsFrame == null)
            {
                Children.SetState(vault, item, revision);
            }

            // Recomputed after clearing; with the document panels empty, only the BOM flag can
            // still be set.
            ResetViewMode();

            // The panels stay cleared when there is nothing to load.
            if (revision == null || vault == null)
            {
                return;
            }

            String revisionItem = revision?.GetHRID();
            String revisionID = revision?.GetGUID();
            Logger.DebugIf(DeepDiagnosticsOn, $"{FormatThreadAndTime()} Design Objects: Load data started for item revision: {revisionItem}");

            // Summary frame and message panel report retrieval in progress until PushDataOntoUi
            // updates the summary.
            RevisionDetailsFrame?.SetOnSummaryFrame_RetrievingAspectSummary(AspectName);
            MessagePanelText = GetRetrievingSummaryString();

            // Stage 1: Load data files
            Task<DataFiles> tcsGetDataFiles = LoadDataFilesForItemRevisionAsync(version, vault, revisionID);

            // Stage 2: Load templates and prepare final documents (after Stage 1 finished)
            Task<Documents> tcsGetFinalDocuments = LoadLinksAndPrepareFinalDocumentsAsync(tcsGetDataFiles, version, vault, revisionID);

            // Both vault requests are already issued and run side by side; Stage 2 awaits Stage 1
            // only inside its own callback, after its links arrive.
            try
            {
                // A cancelled stage surfaces here as TaskCanceledException and a failed one as its
                // own exception; both end in the catch below, which only logs.
                Documents finalDocuments = await tcsGetFinalDocuments;

                Logger.DebugIf(DeepDiagnosticsOn, $"{FormatThreadAndTime()} Design Objects: Finished load of {finalDocuments.Released.Count().ToString()} released and {finalDocuments.Designs.Count().ToString()} design documents for item revision: {revisionItem}.");

                // Stage 3: Publish to UI
                if (IsOutdatedState(version))
                {
                    // A newer SetState started while the requests were running, so this result is
                    // dropped.
                    return;
                }

                // When the continuation is not on the captured dispatcher's thread, the collection
                // updates are marshalled there.
                if (uiDispatcher.CheckAccess())
                {
                    PushDataOntoUi(finalDocuments, revisionItem);
                }
                else
                {
                    await uiDispatcher.InvokeAsync(() => PushDataOntoUi(finalDocuments, revisionItem));
                }
            }
            catch (Exception e)
            {
                Logger.Debug(e);
                Logger.DebugIf(DeepDiagnosticsOn, $"{FormatThreadAndTime()} Design Objects: Failed load data request for item revision: {revisionItem}, Error: {e.Message}");
            }
        }

        /// <summary>
        /// Parses a pipe-separated list such as "HideBOM=true|HideReleased=false", which sets
        /// hideBom to true and leaves the other two flags false. A name absent from the list falls
        /// back to false, so each call resets all three flags.
        /// </summary>
        public override void SetStateParameters(String value)
        {
            String[] args = value.Split('|');
            hideBom = GetParamValue("HideBOM", args, false);
            hideDesignSnapshots = GetParamValue("HideDesign", args, false);
            hideReleasedDocuments = GetParamValue("HideReleased", args, false);
            Logger.DebugIf(DeepDiagnosticsOn, $"{FormatThreadAndTime()} Design Objects: SetParameters(HideReleased:{hideReleasedDocuments.ToString()}, HideDesign:{hideDesignSnapshots.ToString()}, HideBOM:{hideBom.ToString()})");
        }

        /// <summary>
        /// Counts files recursively in both panels and picks one of four texts; with 3 released and
        /// 0 design files it formats Text_ThereAreReleasedDocs with Text_ThereAre, the count 3 and
        /// the revision HRID. Without a revision it returns the base no-summary text.
        /// </summary>
        public override String GetSummaryString()
        {
            String result = GetNoSummaryString();
            if (Revision == null)
            {
                return result;
            }

            Int32 numberOfReleasedFiles = ReleasedDocuments.Documents.Sum(GetDocumentsCount);
            Int32 numberOfDesignFiles = DesignSnapshots.Documents.Sum(GetDocumentsCount);
            // The combined text uses the total for singular or plural: 1 released plus 1 design
            // gives 2, so Text_ThereAre is chosen.
            result = numberOfReleasedFiles == 0 && numberOfDesignFiles == 0 ? Resources.Text_NoFilesInDesign :
                        numberOfReleasedFiles > 0 && numberOfDesignFiles == 0 ? string.Format(Resources.Text_ThereAreReleasedDocs, ThereAreIs(numberOfReleasedFiles), numberOfReleasedFiles, Revision.GetHRID()) :
                            numberOfReleasedFiles == 0 && numberOfDesignFiles > 0 ? string.Format(Resources.Text_ThereAreDesignDocs, ThereAreIs(numberOfDesignFiles), numberOfDesignFiles, Revision.GetHRID()) :
                                string.Format(Resources.Text_ThereAreReleasedAndDesignDocs, ThereAreIs(numberOfDesignFiles + numberOfReleasedFiles), numberOfReleasedFiles, numberOfDesignFiles, Revision.GetHRID());
            return result;
        }

        protected override String AspectSummaryName => Resources.Text_Design;

        /// <summary>
        /// Shared handler for this object and its three child models; the when clauses test sender
        /// because the same property name, such as AnyDocuments, comes from two models.
        /// </summary>
        private void OnPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ChildrenViewModel.AnyNodes) when sender == Children:
                    // A change in the child nodes can add or drop the BOM flag, so the view mode
                    // is rebuilt.
                    ResetViewMode();
                    // Example: two nodes with RevisionLinkCount 2 and 3 format the title with 5
                    // and 2.
                    ChildrenTitle = string.Format(Resources.Text_BOMItemsDifferentTypes, Children.Nodes.Select(x => x.RevisionLinkCount).Sum(), Children.Nodes.Count);
                    break;
                case nameof(DocumentsViewModel.AnyDocuments) when sender == ReleasedDocuments:
                    // Raises a change for AnyReleasedDocuments, which derives from the child's
                    // AnyDocuments; AnyDesignSnapshots is handled the same way below.
                    OnPropertyChanged(nameof(AnyReleasedDocuments));
                    break;
                case nameof(DocumentsViewModel.AnyDocuments) when sender == DesignSnapshots:
                    OnPropertyChanged(nameof(AnyDesignSnapshots));
                    break;
                // The window is copied one way into the child model, then the view mode is
                // recomputed.
                case nameof(ParentWindow) when sender == this:
                    Children.ParentWindow = ParentWindow; // No two-way bindings for plugins. The issue is that we cannot clone associated data file from Design page to BOM page.
                    ResetViewMode();
                    break;
                case nameof(Broadcaster) when sender == this:
                    Children.Broadcaster = Broadcaster; // No two-way bindings for plugins. The issue is that we cannot clone associated data file from Design page to BOM page.
                    break;
            }
        }

        /// <summary>
        /// Plural text for 2 or more, singular text for 0 or 1.
        /// </summary>
        private String ThereAreIs(Int32 count)
            => count >= 2 ? Resources.Text_ThereAre : Resources.Text_ThereIs;

        /// <summary>
        /// Counts a node when it is a template or wraps a FileWrapper, then adds the count of its
        /// children; a FileWrapper node with two template children counts 3.
        /// </summary>
        private Int32 GetDocumentsCount(DocumentItem document)
        {
            return (document.IsTemplate || document.Data is FileWrapper ? 1 : 0) + document.Children.Sum(GetDocumentsCount);
        }

        /// <summary>
        /// Takes the first argument containing the name anywhere, not only as a prefix, then parses
        /// the text after a single '='. "HideBOM=True" gives true; "HideBOM" alone, "HideBOM=yes"
        /// or "HideBOM=a=b" keep the default.
        /// </summary>
        private Boolean GetParamValue(String name, String[] args, Boolean defaultValue)
        {
            Boolean result = defaultValue;
            String arg = args.FirstOrDefault(i => i.Contains(name));
            if (String.IsNullOrWhiteSpace(arg))
            {
                return result;
            }

            Boolean parsedResult;
            String[] parts = arg.Split('=');
            if (parts.Length == 2 && Boolean.TryParse(parts[1], out parsedResult))
            {
                result = parsedResult;
            }

            return result;
        }

        /// <summary>
        /// Does nothing when both the old and new lists are empty, so an already empty panel is
        /// left untouched. Otherwise the clear and all adds happen inside the block the collection
        /// returns, which ends when the using disposes it.
        /// </summary>
        private void SetDocuments(DocumentsViewModel viewModel, IEnumerable<DocumentItem> newItems)
        {
            if (!(newItems.Any() || viewModel.Documents.Any()))
            {
                return;
            }

            using (viewModel.Documents.DeclareSuppressChangeEventsBlock())
            {
                viewModel.Documents.Clear();
                foreach (DocumentItem item in newItems)
                {
                    viewModel.Documents.Add(item);
                }
            }
        }

        /// <summary>
        /// Runs on the dispatcher thread: replaces both panels, tells the summary frame to update,
        /// and recomputes the view mode from the new contents.
        /// </summary>
        private void PushDataOntoUi(Documents finalDocuments, String revisionItem)
        {
            SetDocuments(ReleasedDocuments, finalDocuments.Released);
            SetDocuments(DesignSnapshots, finalDocuments.Designs);

            RevisionDetailsFrame?.SetOnSummaryFrame_UpdateAspectSummary(AspectName);
            ResetViewMode();

            const Boolean deepDiagnosticsOnUi = false;
            Logger.DebugIf(deepDiagnosticsOnUi, $"{FormatThreadAndTime()} Design Objects: Published onto UI: {finalDocuments.Released.Count().ToString()} released and {finalDocuments.Designs.Count().ToString()} design documents for item revision: {revisionItem}.");
        }

        /// <summary>
        /// True once a newer SetState has bumped stateVersion past the captured version;
        /// Interlocked.Read keeps the 64-bit read atomic across callback threads.
        /// </summary>
        private Boolean IsOutdatedState(Int64 version)
            => version != Interlocked.Read(ref stateVersion);

        /// <summary>
        /// Maps link HRID to template revision, using only links whose LinkType parameter equals
        /// "Template". A repeated HRID makes Dictionary.Add throw, which the calling callback turns
        /// into a failed task.
        /// </summary>
        private IDictionary<String, IULB_ItemRevision> CollectReceivedItemRevisionLinks(Object sender, AsyncCallbackEventArgs e)
        {
            IULB_ItemRevisionLinksResult linksResult = (IULB_ItemRevisionLinksResult)e.Result;

            Dictionary<String, IULB_ItemRevision> templates = new Dictionary<String, IULB_ItemRevision>();
            // The default pair has a null key and no vault, so the first link triggers a lookup;
            // consecutive links in the same vault reuse it, and links whose vault cannot be found
            // are skipped.
            KeyValuePair<String, IEDMS_Vault> currentVaultEntry = new KeyValuePair<string, IEDMS_Vault>();

            foreach (IULB_ItemRevisionLink link in linksResult.AsEnumerable().Where(lnk => lnk.GetParameterByName("LinkType") == "Template"))
            {
                String templateVaultGUID = link.GetChildVaultGUID();
                if (templateVaultGUID != currentVaultEntry.Key)
                {
                    currentVaultEntry = new KeyValuePair<String, IEDMS_Vault>(templateVaultGUID, VaultManager.Instance.GetVault(templateVaultGUID));
                }

                if (currentVaultEntry.Value != null)
                {
                    String templateRevisionGUID = link.GetChildItemRevisionGUID();
                    IULB_ItemRevision template = IEDMS_VaultHelper.ItemRevisionByGUID(currentVaultEntry.Value, templateRevisionGUID);
                    templates.Add(link.GetHRID(), template);
                    template.SetFolderGUID(templateVaultGUID);
                }
            }

            return templates;
        }

        /// <summary>
        /// Attaches each template to the design file whose HRID equals the link HRID; files without
        /// a match are left as they are and templates with no matching file are dropped.
        /// </summary>
        private void AppendTemplatesToSnapshots(IEnumerable<EdmRecordWrapper> designFiles, IDictionary<String, IULB_ItemRevision> templates)
        {
            if (!(templates.Any() || designFiles.Any()))
            {
                return;
            }

            foreach (EdmRecordWrapper file in designFiles)
            {
                if (templates.TryGetValue(file.HRID, out IULB_ItemRevision template))
                {
                    file.ChildTemplates.Add(new TemplateRevisionWrapper(template, file));
                }
            }
        }

        /// <summary>
        /// Sorts returned data folders by name: the folder named for the design-snapshot type fills
        /// designs, the one named for the document type fills released, and any other folder is
        /// ignored.
        /// </summary>
        private DataFiles CollectReceivedDataFiles(Object sender, AsyncCallbackEventArgs e)
        {
            IULB_DataFoldersResult dataFoldersResult = e.Result as IULB_DataFoldersResult;
            List<EdmRecordWrapper> designs = new List<EdmRecordWrapper>();
            List<EdmRecordWrapper> released = new List<EdmRecordWrapper>();

            String publishedDesignSnapshotName = Helpers.ULB_ReleasedFileTypeToString(TULB_ReleasedFileType.TULB_ReleasedFileType_DesignSnapshot);
            String publishedDocumentName = Helpers.ULB_ReleasedFileTypeToString(TULB_ReleasedFileType.TULB_ReleasedFileType_Document);

            foreach (IULB_DataFolder folder in dataFoldersResult.AsEnumerable())
            {
                String foldeName = folder.GetHRID();
                if (foldeName == publishedDesignSnapshotName)
                {
                    designs.LoadFromFolder(folder);
                }
                else if (foldeName == publishedDocumentName)
                {
                    released.LoadFromFolder(folder);
                }
            }

            return new DataFiles() { Designs = designs, Released = released };
        }

        /// <summary>
        /// Turns the vault helper's callback into a Task. An outdated version cancels the task
        /// instead of parsing, and parse errors fault it; the TrySet calls ignore a second signal
        /// on an already completed source instead of throwing.
        /// </summary>
        private Task<DataFiles> LoadDataFilesForItemRevisionAsync(Int64 version, IEDMS_Vault vault, String revisionID)
        {
            TaskCompletionSource<DataFiles> tcsGetDataFiles = new TaskCompletionSource<DataFiles>();
            IEDMS_VaultHelper.GetDataFilesForItemRevision(vault, revisionID, allReleasedFileTypes, noVaultFlags, CreateCallback((s, e) =>
            {
                try
                {
                    if (IsOutdatedState(version))
                    {
                        tcsGetDataFiles.TrySetCanceled();
                        return;
                    }

                    DataFiles result = CollectReceivedDataFiles(s, e);
                    tcsGetDataFiles.TrySetResult(result);
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                    Logger.DebugIf(DeepDiagnosticsOn, ex.ToString());
                    tcsGetDataFiles.TrySetException(ex);
                }
            }));

            return tcsGetDataFiles.Task;
        }

        /// <summary>
        /// The links request uses ForceRefresh. Its async callback builds the template map first
        /// and then awaits the Stage 1 task, so the final task completes only after both requests
        /// have answered.
        /// </summary>
        private Task<Documents> LoadLinksAndPrepareFinalDocumentsAsync(Task<DataFiles> loadDataFilesTask, Int64 version, IEDMS_Vault vault, String revisionID)
        {
            TaskCompletionSource<Documents> tcsGetFinalDocuments = new TaskCompletionSource<Documents>();
            IEDMS_VaultHelper.GetItemRevisionLinks(vault, revisionID, forceRefreshVaultFlags, CreateCallback(async (s, e) =>
            {
                try
                {
                    if (IsOutdatedState(version))
                    {
                        tcsGetFinalDocuments.TrySetCanceled();
                        return;
                    }

                    IDictionary<String, IULB_ItemRevision> templates = CollectReceivedItemRevisionLinks(s, e);
                    // If Stage 1 was cancelled, this await throws TaskCanceledException, which the
                    // OperationCanceledException branch passes on as a cancellation.
                    DataFiles dataFiles = await loadDataFilesTask;
                    AppendTemplatesToSnapshots(dataFiles.Designs, templates);

                    // ToArray runs DocumentItem.Create for every wrapper before the task
                    // completes, so PushDataOntoUi only moves ready items into the collections.
                    Documents result = new Documents() { Designs = dataFiles.Designs.Select(DocumentItem.Create).ToArray(), Released = dataFiles.Released.Select(DocumentItem.Create).ToArray() };
                    tcsGetFinalDocuments.TrySetResult(result);
                }
                catch (OperationCanceledException ex)
                {
                    Logger.Debug(ex);
                    Logger.DebugIf(DeepDiagnosticsOn, $"{FormatThreadAndTime()} Design Objects: Load data files canceled:'{ex.Message}' for item revision Id: {revisionID}");
                    tcsGetFinalDocuments.TrySetCanceled();
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                    Logger.Debug($"{FormatThreadAndTime()} Design Objects: Load data files failed: {ex.Message} for item revision Id: {revisionID}");
                    Logger.DebugIf(DeepDiagnosticsOn, ex.ToString());
                    tcsGetFinalDocuments.TrySetException(ex);
                }
            }));

            return tcsGetFinalDocuments.Task;
        }

        /// <summary>
        /// A snapshot whose data is a TemplateItemRevision with both VaultGUID and GUID set is
        /// shown through the release manager, passing the current VaultID and the template GUID;
        /// every other document, including null, goes to OpenDocument as a design snapshot.
        /// </summary>
        private void DoOpenDesignSnapshot(DocumentItem document)
        {
            if (document?.Data is TemplateItemRevision template && !String.IsNullOrWhiteSpace(template.VaultGUID) && !String.IsNullOrWhiteSpace(template.GUID))
            {
                try
                {
                    GlobalVars.EDesignData.GetState_ReleaseManager().ShowInVaultExplorer(VaultID, String.Empty, String.Empty, template.GUID);
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                    Logger.Trace($"Design: Unable to open Design document: {document?.HRID}. Error: {ex.Message}.");
                }
            }
            else
            {
                OpenDocument(document, TULB_ReleasedFileType.TULB_ReleasedFileType_DesignSnapshot);
            }
        }

        private void DoOpenReleasedDocument(DocumentItem document)
        {
            OpenDocument(document, TULB_ReleasedFileType.TULB_ReleasedFileType_Document);
        }

        /// <summary>
        /// Opens only documents whose data is an EdmRecordWrapper; anything else, including null,
        /// does nothing. Failures are logged with the document kind taken from fileType, not shown
        /// to the user.
        /// </summary>
        private void OpenDocument(DocumentItem document, TULB_ReleasedFileType fileType)
        {
            try
            {
                if (document?.Data is EdmRecordWrapper fileToOpen)
                {
                    fileToOpen.Open(Vault, Revision, fileType);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
                Logger.Trace($"Design: Unable to open '{(fileType == TULB_ReleasedFileType.TULB_ReleasedFileType_Document ? "Released" : "Design")}' document: {document?.HRID}. Error: {ex.Message}.");
            }
        }

        /// <summary>
        /// Rebuilds the menu each time the popup command runs, so its entries name the current
        /// selection.
        /// </summary>
        private void DoShowReleasedDocumentsPopup(Object parameter)
        {
            BuildReleasedDocumentContextMenu(ReleasedDocuments.ContextMenu, ReleasedDocuments.SelectedDocument);
        }

        private void DoShowDesignSnapshotsPopup(Object parameter)
        {
            BuildDesignSnapshotContextMenu(DesignSnapshots.ContextMenu, DesignSnapshots.SelectedDocument);
        }

        /// <summary>
        /// Adds a non-checkable entry and returns it, so callers can fill its SubItems.
        /// </summary>
        private MenuItemViewModel AddMenuItem(ObservableCollection<MenuItemViewModelBase> menu, String header, Object argument, ICommand command)
        {
            MenuItemViewModel item = new MenuItemViewModel() { IsCheckable = false, IsChecked = false, Header = header, CommandParameter = argument, Command = command };
            menu.Add(item);
            return item;
        }

        private void AddMenuSeparator(ObservableCollection<MenuItemViewModelBase> menu)
        {
            menu.Add(new MenuSeparatorViewModel());
        }

        /// <summary>
        /// Layout: a view entry carrying the document, Download All, a single-kind download, then
        /// publish submenus when any destination exists.
        /// </summary>
        private void BuildDesignSnapshotContextMenu(ObservableCollection<MenuItemViewModelBase> menu, DocumentItem document)
        {
            menu.Clear();
            AddMenuItem(menu, String.Format(Resources.Menu_ViewItem, document.HRID), document, new RelayCommand<DocumentItem>(OnViewDesignSnapshot));
            AddMenuItem(menu, Resources.Menu_DownloadAllDocuments, null, new RelayCommand<Object>(OnDownloadAllDocuments));
            AddMenuItem(menu, Resources.Menu_DownloadDesignSnapshot, null, new RelayCommand<Object>(OnDownloadDesignSnapshot));

            BuildPublishDataContextMenu(menu, Resources.Menu_PublishAllDocumentsTo, OnPublishAllDocuments,
                                               Resources.Menu_PublishDesignSnapshotTo, OnPublishDesignSnapshot);
        }

        private void BuildReleasedDocumentContextMenu(ObservableCollection<MenuItemViewModelBase> menu, DocumentItem document)
        {
            menu.Clear();
            AddMenuItem(menu, String.Format(Resources.Menu_ViewItem, document.HRID), document, new RelayCommand<DocumentItem>(OnViewReleasedDocument));
            AddMenuItem(menu, Resources.Menu_DownloadAllDocuments, null, new RelayCommand<Object>(OnDownloadAllDocuments));
            AddMenuItem(menu, Resources.Menu_DownloadReleasedDocument, null, new RelayCommand<Object>(OnDownloadReleasedDocument));

            BuildPublishDataContextMenu(menu, Resources.Menu_PublishAllDocumentsTo, OnPublishAllDocuments,
                                               Resources.Menu_PublishReleasedDocumentsTo, OnPublishReleasedDocument);
        }

        /// <summary>
        /// Adds nothing, not even the separator, when the publishing manager is missing or has no
        /// destinations. The two parent entries get no command and only group one sub-entry per
        /// non-null destination.
        /// </summary>
        private void BuildPublishDataContextMenu(ObservableCollection<MenuItemViewModelBase> menu, String allDocumentsItemName, Action<IPublishingDestination> allDocumentsItemHandler,
                                                                                                    String currentDocumentItemName, Action<IPublishingDestination> currentDocumentItemHandler)
        {
            IPublishingManager manager = GetPublishingManager();
            if (manager == null || manager.GetDestinationCount() == 0)
            {
                return;
            }

            AddMenuSeparator(menu);
            MenuItemViewModel allDocumentsItem = AddMenuItem(menu, allDocumentsItemName, null, null);
            MenuItemViewModel currentDocumentItem = AddMenuItem(menu, currentDocumentItemName, null, null);

            for (Int32 i = 0; i < manager.GetDestinationCount(); i++)
            {
                IPublishingDestination destination = manager.GetDestination(i);
                if (destination != null)
                {
                    // Both submenus share the same label and destination object, passed as command
                    // parameter; only the handler differs.
                    String destinationName = destination.GetName() + "...";
                    AddMenuItem(allDocumentsItem.SubItems, destinationName, destination, new RelayCommand<IPublishingDestination>(allDocumentsItemHandler));
                    AddMenuItem(currentDocumentItem.SubItems, destinationName, destination, new RelayCommand<IPublishingDestination>(currentDocumentItemHandler));
                }
            }
        }

        private void OnDownloadAllDocuments(Object arg)
        {
            // Download All uses every file type; the single-kind handlers below narrow it to one
            // type.
            InteractiveDownloadItemRevisionFiles(allReleasedFileTypes);
        }

        private void OnPublishAllDocuments(IPublishingDestination arg)
        {
            PublishData(arg, allReleasedFileTypes);
        }

        private void InitDesignSnapshotsModel()
        {
            // Called from the constructor, before this object subscribes to its own
            // PropertyChanged.
            DesignSnapshots.PropertyChanged += OnPropertyChanged;
            DesignSnapshots.ShowPopupCommand = new RelayCommand<Object>(DoShowDesignSnapshotsPopup);
            DesignSnapshots.OpenDocumentCommand = new RelayCommand<DocumentItem>(DoOpenDesignSnapshot);
        }

        private void OnViewDesignSnapshot(DocumentItem arg)
        {
            OpenDocument(arg, TULB_ReleasedFileType.TULB_ReleasedFileType_DesignSnapshot);
        }

        private void OnDownloadDesignSnapshot(Object arg)
        {
            InteractiveDownloadItemRevisionFiles(new TULB_ReleasedFileTypeSet(TULB_ReleasedFileType.TULB_ReleasedFileType_DesignSnapshot));
        }

        private void OnPublishDesignSnapshot(IPublishingDestination arg)
        {
            PublishData(arg, new TULB_ReleasedFileTypeSet(TULB_ReleasedFileType.TULB_ReleasedFileType_DesignSnapshot));
        }

        private void InitReleasedDocumentsModel()
        {
            ReleasedDocuments.PropertyChanged += OnPropertyChanged;
            ReleasedDocuments.ShowPopupCommand = new RelayCommand<Object>(DoShowReleasedDocumentsPopup);
            ReleasedDocuments.OpenDocumentCommand = new RelayCommand<DocumentItem>(DoOpenReleasedDocument);
        }

        private void OnViewReleasedDocument(DocumentItem arg)
        {
            OpenDocument(arg, TULB_ReleasedFileType.TULB_ReleasedFileType_Document);
        }

        private void OnDownloadReleasedDocument(Object arg)
        {
            InteractiveDownloadItemRevisionFiles(new TULB_ReleasedFileTypeSet(TULB_ReleasedFileType.TULB_ReleasedFileType_Document));
        }

        private void OnPublishReleasedDocument(IPublishingDestination arg)
        {
            PublishData(arg, new TULB_ReleasedFileTypeSet(TULB_ReleasedFileType.TULB_ReleasedFileType_Document));
        }

        private Boolean EnsureDirectoryCreated(String path)
        {
            // True if the folder already exists or could be created; on failure the user sees an
            // error naming the path and the caller stops.
            Boolean result = fileSystemService.DirectoryExists(path) || fileSystemService.CreateDirectory(path);
            if (!result)
            {
                userInteractionService.ShowErrorMessage(ResourcesCommon.ErrorMsg_UnableCreateDestinationFolder, path);
            }
            return result;
        }

        private void InteractiveDownloadItemRevisionFiles(TULB_ReleasedFileTypeSet types)
        {
            // Vault and Revision are read once into locals so every step uses the same pair, even
            // if SetState replaces them meanwhile.
            IEDMS_Vault vault = Vault;
            IULB_ItemRevision revision = Revision;
            if (vault == null || revision == null) return;

            // Returns silently when the user cancels folder selection or picks a blank path.
            if (!userInteractionService.SelectFolderSafe(ResourcesCommon.Title_ChooseDestinationFolder, out String folderPath) || String.IsNullOrWhiteSpace(folderPath))
            {
                return;
            }

            try
            {
                // Layout: chosen folder, then the revision HRID with invalid path characters
                // removed, then one subfolder per requested type name; the first folder that
                // cannot be made ends the download.
                String revisionPath = Path.Combine(folderPath, FileHelper.RemoveInvalidCharsFromPath(revision.GetHRID()));
                if (!EnsureDirectoryCreated(revisionPath))
                {
                    return;
                }

                String[] children = types.Select(type => Path.Combine(revisionPath, Helpers.ULB_ReleasedFileTypeToString(type))).ToArray();
                foreach (String child in children)
                {
                    if (!EnsureDirectoryCreated(child))
                    {
                        return;
                    }
                }

                TEDMS_VaultFlagSet flags = new TEDMS_VaultFlagSet(TEDMS_VaultFlag.TEDMS_VaultFlag_OverwriteExisting, TEDMS_VaultFlag.TEDMS_VaultFlag_CreateLocalCopy, TEDMS_VaultFlag.TEDMS_VaultFlag_ForceRefresh);
                // GetResult blocks the calling thread until the download finishes; files go to the
                // revision folder with overwrite, local copy and forced refresh.
                IEDM_FileResult result = IEDMS_VaultHelper.DownloadDataFilesForItemRevision(vault, revision.GetGUID(), types, revisionPath, flags).GetResult();
                if (result.GetSuccess())
                {
                    userInteractionService.InvokedWithoutPathTooLongException(() => uiService.ShowDocumentsDownloadedDialog(revisionPath, false), true);
                }
                else
                {
                    String message = result.GetMessage();
                    // Only the first 100 characters of the vault message are shown; a
                    // 250-character message is cut to 100, a 40-character one is shown whole.
                    userInteractionService.ShowErrorMessageWithCaption(ResourcesRevisionAspects.ErrorMsg_FailedToDownloadDocuments, message.Substring(0, Math.Min(100, message.Length)));
                }
            }
            catch (Exception e)
            {
                // Any exception, from folder creation or the helper call, ends in a generic
                // no-documents error after tracing.
                Logger.Trace(e);
                userInteractionService.ShowErrorMessage(ResourcesRevisionAspects.ErrorMsg_NoDocumentsDownloaded);
            }
        }

        /// <summary>
        /// Combines one flag per visible panel; released documents plus a BOM give Released | BOM.
        /// With no flag set the message panel falls back to the no-files text, otherwise
        /// MessagePanelText keeps its last value.
        /// </summary>
        private void ResetViewMode()
        {
            DesignObjectsViewMode mode = DesignObjectsViewMode.None;
            if (AnyReleasedDocuments)
            {
                mode |= DesignObjectsViewMode.Released;
            }
            if (AnyDesignSnapshots)
            {
                mode |= DesignObjectsViewMode.Designs;
            }
            if (IsBomVisible)
            {
                mode |= DesignObjectsViewMode.BOM;
            }

            ViewMode = mode;
            if (mode == DesignObjectsViewMode.None)
            {
                MessagePanelText = Resources.Text_NoFilesInDesign;
            }
        }

        /// <summary>
        /// Builds the default share message: a greeting, revision id and item HRID, then lifecycle
        /// state, source project, configuration and description lines, each only when present.
        /// Returns empty without a revision.
        /// </summary>
        private String GetDefaultShareMessage()
        {
            if (Revision == null)
            {
                return String.Empty;
            }

            StringBuilder message = new StringBuilder();
            message.Append("Hello, ");
            message.Append(Environment.NewLine);
            message.Append(Environment.NewLine);
            message.Append("I have shared with you documents for Revision ");
            message.Append(Revision.GetRevisionId());
            message.Append(" of Item ");
            message.Append(Revision.GetHRID());
            message.Append(". ");
            message.Append(Environment.NewLine);

            // The lifecycle line is skipped when the vault has no state for the revision's state
            // GUID.
            IULB_LifeCycleState state = Vault.LifeCycleStateByGUID(Revision.GetLifeCycleStateGUID());
            if (state != null)
            {
                message.Append("Lifecycle State: ");
                message.Append(state.GetHRID());
                message.Append(". ");
                message.Append(Environment.NewLine);
            }

            String sourceProject = Revision.GetParameterByName("Source Project");
            if (!String.IsNullOrEmpty(sourceProject))
            {
                message.Append("Source Project: ");
                message.Append(sourceProject);
                message.Append(". ");
                message.Append(Environment.NewLine);
            }

            String configuration = Revision.GetParameterByName("Project Configuration");
            if (!String.IsNullOrEmpty(configuration))
            {
                message.Append("Configuration: ");
                message.Append(configuration);
                message.Append(". ");
                message.Append(Environment.NewLine);
            }

            String description = Revision.GetDescription();
            if (!String.IsNullOrEmpty(description))
            {
                message.Append("Description: ");
                message.Append(description);
            }

            return message.ToString();
        }

        /// <summary>
        /// One-line title: with source project P and description D it ends "[P - D]", with only one
        /// of them the brackets hold that value alone, and with neither no brackets are added.
        /// </summary>
        private String GetPublishDescription()
        {
            if (Revision == null)
            {
                return String.Empty;
            }

            StringBuilder message = new StringBuilder();
            message.Append("Documents for Revision ");
            message.Append(Revision.GetRevisionId());
            message.Append(" of Item ");
            message.Append(Revision.GetHRID());

            String sourceProject = Revision.GetParameterByName("Source Project");
            String description = Revision.GetDescription();
            if (!String.IsNullOrEmpty(sourceProject) || !String.IsNullOrEmpty(description))
            {
                message.Append(" [");
                if (!String.IsNullOrEmpty(sourceProject))
                {
                    message.Append(sourceProject);
                }

                if (!String.IsNullOrEmpty(description))
                {
                    if (!String.IsNullOrEmpty(sourceProject))
                    {
                        message.Append(" - ");
                    }
                    message.Append(description);
                }
                message.Append("]");
            }
            return message.ToString();
        }

        /// <summary>
        /// Downloads the requested types into a fresh temporary folder, hands it to the
        /// destination's interactive publish, and deletes the folder in the finally block whether
        /// publishing succeeds, fails or throws. Does nothing without a destination, vault or
        /// revision.
        /// </summary>
        private void PublishData(IPublishingDestination destination, TULB_ReleasedFileTypeSet types)
        {
            if (destination == null || Vault == null || Revision == null)
            {
                return;
            }

            String tempPath = CreateTemporaryPublishFolder();
            if (String.IsNullOrEmpty(tempPath))
            {
                return;
            }

            try
            {
                TEDMS_VaultFlagSet flags = new TEDMS_VaultFlagSet(TEDMS_VaultFlag.TEDMS_VaultFlag_OverwriteExisting);
                IEDM_FileResult result = IEDMS_VaultHelper.DownloadDataFilesForItemRevision(Vault, Revision.GetGUID(), types, tempPath, flags).GetResult();
                if (result.GetSuccess())
                {
                    String collectionName = GetFolderPath(Revision.GetFolderGUID());
                    // With folder path A\B and HRID H the collection is A, B, H, H joined by
                    // Path.Combine; without a folder path it is just H.
                    collectionName = String.IsNullOrEmpty(collectionName) ? Revision.GetHRID() : Path.Combine(collectionName, Revision.GetHRID(), Revision.GetHRID());
                    destination.PublishData_Interactive(tempPath, GetPublishDescription(), collectionName, GetDefaultShareMessage());
                }
                else
                {
                    String message = result.GetMessage();
                    userInteractionService.ShowErrorMessageWithCaption(ResourcesRevisionAspects.ErrorMsg_FailedToDownloadDocuments, message.Substring(0, Math.Min(100, message.Length)));
                }
            }
            finally
            {
                FileHelper.DeleteDirectoryRecursive(tempPath);
            }
        }

        /// <summary>
        /// Uses a Publish subfolder of the system temp path named by a new GUID. An existing folder
        /// is emptied; if creation does not yield an existing folder, an error is shown and null
        /// returned, which PublishData treats as a stop.
        /// </summary>
        private String CreateTemporaryPublishFolder()
        {
            String tempPath = Path.Combine(Path.GetTempPath(), "Publish", Guid.NewGuid().ToString());
            if (Directory.Exists(tempPath))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(tempPath);
                foreach (FileInfo file in directoryInfo.GetFiles())
                {
                    file.Delete();
                }

                foreach (DirectoryInfo directory in directoryInfo.GetDirectories())
                {
                    directory.Delete(true);
                }
            }
            else
            {
                if (!Directory.CreateDirectory(tempPath).Exists)
                {
                    userInteractionService.ShowErrorMessage(ResourcesRevisionAspects.ErrorMsg_CanNotCreateTemporaryDirectory);
                    return null;
                }
            }

            return tempPath;
        }

        /// <summary>
        /// Walks up the parent chain, putting each parent's HRID in front; folder C under B under A
        /// yields A, B, C joined by Path.Combine. The walk ends at an empty parent GUID or a folder
        /// the vault cannot find.
        /// </summary>
        private String GetFolderPath(String folderGUID)
        {
            String result = String.Empty;
            String guid = folderGUID;
            while (!String.IsNullOrEmpty(guid))
            {
                IULB_Folder folder = Vault.FolderByGUID(guid);
                if (folder == null)
                {
                    break;
                }

                result = String.IsNullOrEmpty(result) ? folder.GetHRID() : Path.Combine(folder.GetHRID(), result);
                guid = folder.GetParentFolderGUID();
            }
            return result;
        }

        /// <summary>
        /// Looks up the "EDesignData" server module; returns null when it is absent or not an
        /// IEDesignDataInterface, which hides the publish submenus.
        /// </summary>
        private IPublishingManager GetPublishingManager()
        {
            IEDesignDataInterface edesignData = DXP.GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignDataInterface;
            return edesignData?.GetPublishingManager();
        }

        /// <summary>
        /// Stage 1 result: data-file wrappers split by folder into design and released.
        /// </summary>
        private struct DataFiles
        {
            internal IEnumerable<EdmRecordWrapper> Designs { get; set; }
            internal IEnumerable<EdmRecordWrapper> Released { get; set; }
        }

        /// <summary>
        /// Stage 2 result: wrappers turned into DocumentItem arrays ready for the panels.
        /// </summary>
        private struct Documents
        {
            internal IEnumerable<DocumentItem> Designs { get; set; }
            internal IEnumerable<DocumentItem> Released { get; set; }
        }
    }
}
