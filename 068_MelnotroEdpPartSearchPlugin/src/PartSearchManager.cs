/*
 * Serves as the managed and COM entry point for part search, part choice lists and supplier links.
 * Each public method does one of three things: it opens a modal WPF dialog through the shared
 * IModalDialogService, it builds supply-chain views or view models, or it queries
 * SupplyChainEntry.Instance.PartManager. It then turns the outcome into a result model or a
 * wrapper DTO. Many methods call SupplyChainEntry.EnsureVaultsInitialized before they touch vault
 * or supply-chain data. Part choice list editing goes to the vault item-revision editor when full
 * PCL control is on; otherwise it opens a PartChoiceListEditorDialogHandler after a permission
 * check. Acquisition requests pass parts between callers by id through one static service that
 * every instance shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.DataCollector;
using Melnotro.Edp.Classes.Licensing;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.RecentParts;
using Melnotro.Edp.PartSearch.Interfaces.Models;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.PartSearch.Plugin.CreateOrEdit;
using Melnotro.Edp.PartSearch.Plugin.EdpInteraction;
using Melnotro.Edp.PartSearch.Plugin.SupplyChain;
using Melnotro.Edp.PartSearch.Plugin.VaultIntegration;
using Melnotro.Edp.PartSearch.Plugin.VariationManagement;
using Melnotro.Edp.PartSearch.Plugin.VariationManagement.Base;
using Melnotro.Edp.PartSearch.Plugin.VariationManagement.Loaders;
using Melnotro.Edp.PartSearch.Plugin.VariationManagement.Model;
using Melnotro.Edp.PartSearch.Plugin.VariationManagement.UI;
using Melnotro.Edp.PartSearch.Plugin.View.Panels;
using Melnotro.Edp.PartSearch.Plugin.Views;
using Melnotro.Edp.PartSearch.Views.Common.Infrastructure;
using Melnotro.Edp.PartSearch.Views.Dialogs;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;
using Melnotro.Edp.PartSearch.Views.SupplyChain.EditingEntity;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;
using Melnotro.Edp.PartSearch.Views.SupplyChain.Views;
using Melnotro.Edp.PartSearch.Views.SupplyChain.ViewModels;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChainSource;
using Melnotro.Edp.UI.ViewModels;
using DevExpress.Mvvm;
using Rt_EDesignData;
using Rt_EDMS;
using RT_SupplyChain;
using Rt_Schematic;
using RT_PartSearch;
using RT_SafeInterfaceList;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using IManufacturerPart = RT_SupplyChain.IManufacturerPart;
using IPartSearch = Melnotro.Edp.PartSearch.Interfaces.IPartSearch;

namespace Melnotro.Edp.PartSearch.Plugin
{
    /// <summary>
    /// Exposed to COM with no generated class interface, so COM clients reach it only through the
    /// interfaces it implements. The MarshalAs attributes further down fix how bools, strings and
    /// interfaces cross that boundary.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class PartSearchManager : IPartSearch, IPartSearchManager
    {
        /// <summary>
        /// Used only by EditSupplierLinksDB. GetSupplierLinksDialogCaption builds the same prefix
        /// from its own literals, so changing the text here does not change that caption.
        /// </summary>
        private const string LibLinksEditorCaptionPrefix = "Supplier Links for ";

        /// <summary>
        /// Static, so every PartSearchManager instance shares it. An id returned by
        /// PutAcquisitionRequest on one instance can be resolved by GetPartByAcquisitionRequest on
        /// another.
        /// </summary>
        private static readonly IAcquisitionRequestsService acquisitionRequestsService =
            ServiceFactory.Instance.GetAcquisitionRequestsService();

        /// <summary>
        /// Backing field for AnaliticsMonitor. It stays null until the first analytics call.
        /// </summary>
        private IAnalyticsMonitor analyticsMonitor;

        /// <summary>
        /// Plugin can be null. ShowSearchPanel guards against that, but GetSelectedParts and
        /// CreateSupplyChainWpfViewModel pass or dereference it directly.
        /// </summary>
        public PartSearchManager(PluginServerModule plugin)
        {
            Plugin = plugin;
        }

        public PluginServerModule Plugin { get; }

        /// <summary>
        /// Resolved from the DevExpress default container on every access rather than cached. A
        /// service registered after construction is therefore still picked up.
        /// </summary>
        private static IModalDialogService DialogService =>
            ServiceContainer.Default.GetService<IModalDialogService>();

        /// <summary>
        /// Looked up by module name on every access. The `as` cast yields null when the module is
        /// missing or does not implement IEDesignDataInterface, and EditRevision returns early in
        /// that case.
        /// </summary>
        private static IEDesignDataInterface EDesignDataServer => DXP.GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignDataInterface;

        /// <summary>
        /// Created on first use and cached in analyticsMonitor for later calls.
        /// </summary>
        private IAnalyticsMonitor AnaliticsMonitor => analyticsMonitor ?? (analyticsMonitor = ServiceFactory.Instance.GetAnalyticsMonitor());

        #region IPartChoiceManager

        /// <summary>
        /// Order matters: the panel is started, then made visible in the current form, then the
        /// search runs. The default empty string runs the search with no keywords.
        /// </summary>
        public void ShowSearchPanel(string searchString = "")
        {
            Plugin?.StartPanel(false);
            DXP.GlobalVars.GUIManager.SetPanelVisibleInCurrentForm("Melnotro.Edp.PartSearch.Plugin", true);
            Plugin?.Search(searchString, true);
        }

        /// <summary>
        /// Vaults are initialized before the view model is built, because the dialog reads vault
        /// data. SelectedPart is copied only when the dialog returns true; on cancel the result has
        /// IsSuccess false and SelectedPart null.
        /// </summary>
        public PartSearchDialogModel ShowSelectPartDialog()
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            var result = new PartSearchDialogModel();
            var viewModel = new PartSearchDialogViewModel();
            result.IsSuccess = DialogService.Open(viewModel);

            if(result.IsSuccess)
            {
                result.SelectedPart = viewModel.SelectedPart;
            }

            return result;
        }

        /// <summary>
        /// Resolves an id produced by PutAcquisitionRequest. IsSuccess is true only when the
        /// service returns a part. A null result gives IsSuccess false with SelectedPart null, and
        /// no dialog is shown.
        /// </summary>
        public PartSearchDialogModel GetPartByAcquisitionRequest(string requestId)
        {
            var part = acquisitionRequestsService.GetAndRemoveRequestData(requestId);
            var result = new PartSearchDialogModel();

            result.IsSuccess = part != null;
            result.SelectedPart = part;

            return result;
        }

        public PartSearchDialogModel ShowSelectPartWithOptionsDialog(SelectPartOptions options)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            var result = new PartSearchDialogModel();
            // The two false arguments and the caller's options configure the same dialog that
            // ShowSelectPartDialog opens with its defaults.
            var viewModel = new PartSearchDialogViewModel(false, false, options);
            result.IsSuccess = DialogService.Open(viewModel);

            if(result.IsSuccess)
            {
                result.SelectedPart = viewModel.SelectedPart;
            }

            return result;
        }

        [Obsolete]
        public AddPartChoiceDialogModel ShowAddPartChoiceDialog(IDictionary<string, string> componentParameters = null)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            var result = new AddPartChoiceDialogModel();
            var viewModel = new AddPartChoiceDialogViewModel { ComponentParameters = componentParameters };
            result.IsSuccess = DialogService.Open(viewModel);

            if(result.IsSuccess)
            {
                result.SelectedPart = viewModel.SelectedPart;
            }

            return result;
        }

        public AddPartChoicesDialogModel ShowAddPartChoicesDialog(IDictionary<string, string> componentParameters = null)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            // The stopwatch covers only building the view model, not the time the user keeps the
            // dialog open. It is stopped before Open so the tracked value measures window setup
            // alone.
            var sw = System.Diagnostics.Stopwatch.StartNew();
            var result = new AddPartChoicesDialogModel();
            var viewModel = new AddPartChoiceDialogViewModel(componentParameters, true, false);
            sw.Stop();

            // Reported as a whole number of milliseconds. For example, 1234.7 ms of elapsed time
            // is sent as 1234.
            AnaliticsMonitor.TrackValue("SCE.AddPartChoice.Window.Open", (int)sw.ElapsedMilliseconds, "A365.Performance");
            result.IsSuccess = DialogService.Open(viewModel);

            if(result.IsSuccess)
            {
                // Unlike the single-choice dialog, this copies the SelectedParts collection.
                result.SelectedParts = viewModel.SelectedParts;
            }

            return result;
        }

        public EditPartChoiceListDialogModel ShowEditPartChoiceListDialog(
            IReadOnlyCollection<PartChoiceModel> partChoices, IDictionary<string, string> componentParameters = null)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            // The result starts with a copy of the input list. If the user cancels, the caller
            // gets back the original choices rather than an empty list.
            var result = new EditPartChoiceListDialogModel { PartChoices = partChoices.ToList() };
            var viewModel = EditPartChoiceListDialogViewModel.Create(partChoices, EditPartChoiceListDialogViewModel.Mode.PartChoices, componentParameters);
            result.IsSuccess = DialogService.Open(viewModel);

            if(result.IsSuccess)
            {
                result.PartChoices = viewModel.GetPartChoiceModels();
            }

            return result;
        }

        public EditManufacturerLinksDialogModel ShowEditManufacturerLinksDialog(
            IReadOnlyCollection<PartChoiceModel> manufacturerLinks, IDictionary<string, string> componentParameters = null)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            // Same pattern as ShowEditPartChoiceListDialog: the same view model is used in
            // ManufacturerLinks mode, and on cancel the copied input is returned unchanged.
            var result = new EditManufacturerLinksDialogModel { ManufacturerLinks = manufacturerLinks.ToList() };
            var viewModel = EditPartChoiceListDialogViewModel.Create(manufacturerLinks, EditPartChoiceListDialogViewModel.Mode.ManufacturerLinks, componentParameters);
            result.IsSuccess = DialogService.Open(viewModel);

            if(result.IsSuccess)
            {
                result.ManufacturerLinks = viewModel.GetPartChoiceModels();
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the part choice editor reports a saved change. Every other path
        /// returns false, including the hand-off to the revision editor and any caught exception.
        /// </summary>
        public async Task<bool> CreateOrEditPclAsync(
            string vaultGuid, string itemGuid, string revisionGuid, IDictionary<string, string> componentParameters = null)
        {
            // When the vault supports PCL control and full control is enabled, the item revision
            // editor handles the edit instead of the part choice dialog, and the method returns
            // without initializing supply-chain vaults.
            if (EDP.Utils.IsPCLControlSupported(vaultGuid) && EDP.Utils.IsFullPCLControlEnabled())
            {
                EditRevision(vaultGuid, itemGuid, revisionGuid);

                return false;
            }

            SupplyChainEntry.EnsureVaultsInitialized();

            try
            {
                var editor = new PartChoiceListEditorDialogHandler(itemGuid, vaultGuid, revisionGuid);

                // The permission check runs only when CanCheckPCLPermission says the vault can
                // answer it. In any other vault, the editor opens without checking
                // CanChangePartChoices.
                if (CanCheckPCLPermission(vaultGuid) && !editor.CanChangePartChoices())
                {
                    ExceptionHelper.ShowException(new Exception("You do not have permission to edit Part Choice.\nPlease contact workspace administrator"));
                    return false;
                }

                // ConfigureAwait(true) resumes on the calling context, so code after the await
                // runs on the UI thread when called from it. CreateOrEditPcl depends on this when
                // it pumps a dispatcher frame.
                return await editor.EditPartChoiceListAsync(componentParameters).ConfigureAwait(true);
            }
            catch(Exception ex)
            {
                ExceptionHelper.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when all of these hold: vaultGuid is non-empty, a server manager and
        /// enterprise vault exist, the vault's GUID equals vaultGuid ignoring case, and the vault
        /// reports the PCLOperationSupport feature. A null server manager is also shown to the
        /// user.
        /// </summary>
        private bool CanCheckPCLPermission(string vaultGuid)
        {
            if (string.IsNullOrEmpty(vaultGuid))
            {
                return false;
            }

            var dxpServerManager = DXP.Edms.GetDxpServerManager();
            if (dxpServerManager == null)
            {
                ExceptionHelper.ShowException(new Exception("DxpServerManager is null."));
                return false;
            }

            var vault = dxpServerManager.GetEnterpriseVault();
            if (vault == null)
            {
                return false;
            }

            // Case-insensitive match, so "ABC-123" and "abc-123" count as the same vault.
            if (!$"{vaultGuid}".Equals(vault.GetVaultGUID(), StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return vault.IsFeatureSupported("PCLOperationSupport");
        }

        /// <summary>
        /// Opens the vault's own item-revision editor for the given GUIDs. It returns silently when
        /// the design data server, the vault or edit permission is missing.
        /// </summary>
        private void EditRevision(string vaultGuid, string itemGuid, string revisionGuid)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                // An explicit cast: a null server stays null and hits the check below, but a
                // server that lacks this interface would throw InvalidCastException.
                var service = (IEDesignData_VaultAspectItemsPopup)EDesignDataServer;

                if (service == null)
                {
                    return;
                }

                if (!VaultUtils.TryGetVaultByGuid(vaultGuid, out var vault, out _))
                {
                    return;
                }

                IULB_ItemRevision revision = null;
                IULB_Folder folder = null;
                IULB_Item item = null;
                // The locals are set to null first only so they are definitely assigned;
                // RetrieveEditData overwrites all three through its out parameters.
                RetrieveEditData(itemGuid, revisionGuid, vault, out revision, out folder, out item);

                if (!service.CanEditItemRevision(vault, folder, revision))
                {
                    return;
                }

                service.EditItemRevision(vault, folder, item, revision);
            }
            finally
            {
                sw.Stop();
                // The finally block records the timing even on early returns or exceptions, but
                // only calls above 200 ms are reported. For example, a 150 ms call is dropped and
                // a 450 ms call is tracked as 450.
                if (sw.ElapsedMilliseconds > 200)
                {
                    Melnotro.Dxp.Classes.PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("CS.EditComponent", Convert.ToInt32(sw.ElapsedMilliseconds));
                }
            }
        }

        /// <summary>
        /// Loads the item, revision and folder for an edit, running the lookups in parallel where
        /// the data allows. The item lookup starts at once on a background task while the revision
        /// is fetched on the calling thread.
        /// </summary>
        private void RetrieveEditData(
            string itemGuid, string revisionGuid, IEDMS_Vault vault,
            out IULB_ItemRevision revision, out IULB_Folder folder, out IULB_Item item)
        {
            IULB_ItemRevision localRevision = null;
            IULB_Folder localFolder = null;
            IULB_Item localItem = null;

            var tasks = new List<Task>
            {
                Task.Factory.StartNew(() => localItem = vault.ItemByGUID(itemGuid))
            };

            // The revision is read synchronously before the next two tasks start, because both of
            // them read localRevision to get the folder GUID and the lifecycle state GUID.
            localRevision = vault.ItemRevisionByGUID(revisionGuid);

            tasks.Add(
                Task.Factory.StartNew(() =>
                {
                    var folderGuid = localRevision.GetFolderGUID();
                    localFolder = vault.FolderByGUID(folderGuid);
                })
            );

            tasks.Add(
                Task.Factory.StartNew(() =>
                {
                    // Looks up the revision's lifecycle state in parallel with the folder lookup;
                    // its return value is not kept.
                    vault.LifeCycleStateByGUID(localRevision.GetLifeCycleStateGUID());
                })
            );

            // Blocks until all three tasks finish. An exception in any task surfaces here as an
            // AggregateException, and the out parameters are then never assigned.
            Task.WaitAll(tasks.ToArray());

            revision = localRevision;
            folder = localFolder;
            item = localItem;
        }

        /// <summary>
        /// Synchronous wrapper over CreateOrEditPclAsync for callers that cannot await.
        /// </summary>
        public bool CreateOrEditPcl(
            string vaultGuid, string itemGuid, string revisionGuid,
            IDictionary<string, string> componentParameters = null)
        {
            var task = CreateOrEditPclAsync(vaultGuid, itemGuid, revisionGuid, componentParameters);
            // When the task has not finished, a nested WPF dispatcher frame keeps the message loop
            // running. The async method's continuation, captured on the UI context, can then run
            // while this call waits.
            if (!task.IsCompleted)
            {
                var frame = new System.Windows.Threading.DispatcherFrame();
                // The continuation runs on the thread pool and clears frame.Continue, which ends
                // PushFrame once the task completes. Blocking on Result on the UI thread without
                // this pump would keep that continuation from ever running.
                task.ContinueWith(_ => frame.Continue = false, TaskScheduler.Default);
                System.Windows.Threading.Dispatcher.PushFrame(frame);
            }

            // The task is complete here. Because CreateOrEditPclAsync catches its own exceptions,
            // Result normally yields a bool rather than throwing.
            return task.Result;
        }

        #endregion

        #region IPartChoiceManager2

        public ISupplyChainWpfView CreateSupplyChainWpfView(ISupplyChainWpfViewModel viewModel)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            // IPP view models get the IPP-specific view; every other view model type gets the
            // general SupplyChainView.
            if(viewModel is ISupplyChainWpfViewModel_IPP)
            {
                return new SupplyChainView_IPP { DataContext = viewModel };
            }

            return new SupplyChainView { DataContext = viewModel };
        }

        public ISupplyChainWpfView CreateShortPartChoiceSummaryView_IPP(ISupplyChainWpfViewModel supplyChainViewModel)
        {
            // A null view model returns null before vault initialization.
            if(supplyChainViewModel == null)
            {
                return null;
            }

            SupplyChainEntry.EnsureVaultsInitialized();

            // The hard cast requires a SupplyChainViewModel_IPP; any other
            // ISupplyChainWpfViewModel throws InvalidCastException here.
            var stockPriceViewModel = new StockAndPriceViewModel_IPP((SupplyChainViewModel_IPP)supplyChainViewModel);

            return new ShortPartChoiceSummaryView_IPP { DataContext = stockPriceViewModel };
        }

        public ISupplyChainWpfViewModel CreateSupplyChainWpfViewModel(SupplyChainWpfViewModelType type)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            // Passed to each view model as isIntegratedApp: true when the plugin is not running
            // under an editor license.
            var isIntegratedApp = !DXP.Utils.IsUsingEditorLicense(Plugin);

            switch(type)
            {
                case SupplyChainWpfViewModelType.VaultBased:
                    return new SupplyChainViewModel_VaultBased(isIntegratedApp);
                case SupplyChainWpfViewModelType.FileBased:
                    return new SupplyChainViewModel_FileBased(isIntegratedApp);
                case SupplyChainWpfViewModelType.IPP:
                    return new SupplyChainViewModel_IPP(isIntegratedApp);
                default:
                    // Covers enum values outside the three handled types, such as an integer cast
                    // to the enum.
                    throw new Exception("Invalid SupplyChainWpfViewModelType");
            }
        }

        /// <summary>
        /// Used to preview how many parts a search would find, not to fetch them. Failures are
        /// reported through Success and ErrorText instead of being thrown.
        /// </summary>
        public async Task<FoundPartsIntro> GetPredictedPartSearchResultCountAsync(
            string searchString, Func<Melnotro.Edp.SupplyChain.Contracts.PartProviders.IPartProvider, bool> partSearchFilter)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            try
            {
                // Size = 1 keeps the payload minimal, because only TotalFound is read from the
                // response.
                var request = new FacetedSearchRequest
                              {
                                  SearchData = searchString,
                                  Size = 1,
                                  FacetsSearchMode = FacetsSearchMode.Strict
                              };
                // Limits the count to parts that have models, which is why the total is stored as
                // CountWithModels.
                request.Options.Add("OnlyWithModels");

                var result = await SupplyChainEntry.Instance.PartManager.SearchAsync(request, partSearchFilter, System.Threading.CancellationToken.None).ConfigureAwait(false);
                return new FoundPartsIntro
                       {
                           Success = true,
                           CountWithModels = result.TotalFound,
                           ErrorText = string.Empty
                       };
            }
            catch(Exception ee)
            {
                return new FoundPartsIntro
                       {
                           Success = false,
                           ErrorText = ee.GetErrorMessage()
                       };
            }
        }

        /// <summary>
        /// Stores the part in the shared acquisition service and returns the id that
        /// GetPartByAcquisitionRequest later resolves.
        /// </summary>
        public string PutAcquisitionRequest(ManufacturerPart part)
        {
            return acquisitionRequestsService.NewRequest(part);
        }

        /// <summary>
        /// Runs the dialog's search without showing the dialog, and wraps each found part as a
        /// successful PartSearchDialogModel.
        /// </summary>
        public async Task<List<PartSearchDialogModel>> GetPartsWithOptionsAsync(SelectPartOptions options)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            try
            {
                var searchViewModel = new PartSearchDialogViewModel(false, false, options);
                // The keyword text must be set on the filters before SearchCommand runs, because
                // the command searches with the current filter state.
                searchViewModel.PartSearchViewModel.Filters.SearchKeywordText = options.SearchString;
                await searchViewModel.PartSearchViewModel.SearchCommand.ExecuteAsync(null).ConfigureAwait(false);
                return searchViewModel.PartSearchViewModel.FoundParts
                                      .Select(x => new PartSearchDialogModel
                                                   {
                                                       IsSuccess = true, SelectedPart = x.Data
                                                   })
                                      .ToList();
            }
            catch(Exception)
            {
                // Any failure, including a failed search, yields an empty list, so callers cannot
                // tell an error from a search with no matches.
                return new List<PartSearchDialogModel>();
            }
        }

        /// <summary>
        /// Builds a dialog view model with default options only to reuse its acquisition logic; no
        /// dialog is opened.
        /// </summary>
        public async Task AcquirePartById(string partId, string partProviderId)
        {
            var viewModel = new PartSearchDialogViewModel(false, false, new SelectPartOptions());
            await viewModel.PartSearchViewModel.AcquirePartById(partId, partProviderId);
        }

        /// <summary>
        /// Declared async void, so callers cannot await it, and an exception thrown after the await
        /// is not returned to the caller.
        /// </summary>
        public async void AcquireComponentFromContentVault(
            string vaultGuid, string itemGuid, string revisionGuid)
        {
            var viewModel = new PartSearchDialogViewModel(false, false, new SelectPartOptions());
            await viewModel.PartSearchViewModel.SaveComponentFromContentVault(vaultGuid, itemGuid, revisionGuid);
        }

        #endregion

        #region IPartSearchManager

        #region EdpInteraction

        /// <summary>
        /// Never returns null: a cancelled dialog and a caught exception both return an empty
        /// wrapper, and the exception is also shown to the user.
        /// </summary>
        public ISupplierPartsCollection BrowseSupplierLinks(string suggestedKeywords)
        {
            try
            {
                var addSupplierLinkViewModel = new AddSupplierLinkDialogViewModel(suggestedKeywords);
                if(DialogService.Open(addSupplierLinkViewModel))
                {
                    return new EdpInteraction.DtoImpl.SupplierLinksCollectionWrapper(addSupplierLinkViewModel.SelectedParts);
                }
            }
            catch(Exception ee)
            {
                MessageBox.ShowError(ee.Message, "Error");
            }

            return new EdpInteraction.DtoImpl.SupplierLinksCollectionWrapper(Enumerable.Empty<ManufacturerPart>());
        }

        /// <summary>
        /// Returns null when the dialog is cancelled or an exception is caught and shown.
        /// </summary>
        public IManufacturerPart SelectPart()
        {
            try
            {
                var selectPartsViewModel = new PartSearchDialogViewModel();
                if(DialogService.Open(selectPartsViewModel))
                {
                    return new EdpInteraction.DtoImpl.ManufacturerPart(selectPartsViewModel.SelectedPart);
                }
            }
            catch(Exception ee)
            {
                MessageBox.ShowError(ee.Message, "Error");
            }

            return null;
        }

        /// <summary>
        /// Returns true only when the dialog is confirmed and the schematic object has been
        /// updated. A null parts list, a cancel or a shown exception all return false.
        /// </summary>
        public bool EditSupplierLinksGeneric(ISupplierLinksOwner schObject)
        {
            try
            {
                // The owner must also be an ISch_BasicContainer. If it is not, the cast throws
                // InvalidCastException, and the catch below reports it.
                var manufacturerParts = SchObjectHelper.ExtractManufacturerPartsFromSchContainer((ISch_BasicContainer)schObject);
                if(manufacturerParts == null)
                {
                    return false;
                }

                var suggestedKeywords = schObject.SuggestedSearchKeywords();
                var editSupplierLinksViewModel = new EditSupplierLinksDialogViewModel(manufacturerParts, suggestedKeywords)
                                                 {
                                                     Caption = GetSupplierLinksDialogCaption(schObject)
                                                 };
                if(DialogService.Open(editSupplierLinksViewModel))
                {
                    var resultParts = editSupplierLinksViewModel.Editor.GetManufacturerParts();
                    // Both the parts read from the object before editing and the edited parts are
                    // passed to the helper that writes them back.
                    SchObjectHelper.UpdateSchObject(schObject, manufacturerParts, resultParts);
                    return true;
                }
            }
            catch(Exception ee)
            {
                MessageBox.ShowError(ee.Message, "Error");
            }

            return false;
        }

        public bool EditSupplierLinks(ISch_Component schComponent)
        {
            // The `as` cast passes null when the component does not implement ISupplierLinksOwner.
            return EditSupplierLinksGeneric(schComponent as ISupplierLinksOwner);
        }

        /// <summary>
        /// The return value is marshalled as a one-byte bool, and both strings as COM BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool EditSupplierLinksDB([MarshalAs(UnmanagedType.BStr)]  string argParametersIn, [MarshalAs(UnmanagedType.BStr)] out string argParametersOut)
        {
            // Assigned first so the out parameter holds an empty string on every return path,
            // including cancel.
            argParametersOut = string.Empty;

            var supplierPartDescriptors = new List<SupplierPartDescriptor>();
            var dbDocFullName = string.Empty;
            var currentSupplierName = string.Empty;
            var currentSupplierPartNumber = string.Empty;

            // Supplier keys are numbered from 1. This index builds the key pairs "Supplier n" and
            // "Supplier Part Number n".
            var descriptorIndex = 1;

            DXP.Utils.GetParamterValue(argParametersIn, "Name", ref dbDocFullName);

            // The loop ends at the first index where either key cannot be read. An empty name or
            // number is skipped without ending the loop. For example, pairs 1=(A, X), 2=("", Y)
            // and no pair 3 produce one descriptor, (A, X).
            while(DXP.Utils.GetParamterValue(argParametersIn, $"Supplier {descriptorIndex}", ref currentSupplierName)
                  && DXP.Utils.GetParamterValue(argParametersIn, $"Supplier Part Number {descriptorIndex}",
                                                ref currentSupplierPartNumber))
            {
                if(!string.IsNullOrEmpty(currentSupplierName) && !string.IsNullOrEmpty(currentSupplierPartNumber))
                {
                    supplierPartDescriptors.Add(new SupplierPartDescriptor(currentSupplierName, currentSupplierPartNumber));
                }

                descriptorIndex++;
            }

            // The dialog starts with the parts found by a batch search on the parsed supplier part
            // numbers, and has no suggested keywords.
            var viewModel = new EditSupplierLinksDialogViewModel(
                SupplierLinksManagerHelper.BatchPartSearchBySpnList(supplierPartDescriptors), string.Empty) { Caption = LibLinksEditorCaptionPrefix + dbDocFullName };

            if(!DialogService.Open(viewModel))
            {
                return false;
            }

            var manufacturerParts =
                new EdpInteraction.DtoImpl.SupplierLinksCollectionWrapper(viewModel.Editor.GetManufacturerParts());

            // The output is renumbered from 1 with no gaps, so the indexes may differ from those
            // in argParametersIn when input pairs were skipped or parts were edited.
            for(var i = 0; i < manufacturerParts.GetCount(); i++)
            {
                DXP.Utils.SetParamterValue(ref argParametersOut, $"Supplier {i + 1}",
                                           manufacturerParts.GetSupplierPart(i).GetSupplierName());
                DXP.Utils.SetParamterValue(ref argParametersOut, $"Supplier Part Number {i + 1}",
                                           manufacturerParts.GetSupplierPart(i).GetSupplierPartNumber());
            }

            return true;
        }

        /// <summary>
        /// Both batch methods delegate to ComponentSupplyChainManagerHelper and only add COM
        /// interface marshalling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public IComponentSupplierPartsDictionary BatchGetSupplierLinksForManagedComponents([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argSchComponents)
        {
            return ComponentSupplyChainManagerHelper.BatchGetSupplierLinksForManagedComponents(argSchComponents);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public IComponentManufacturerPartsDictionary BatchGetManufacturerPartsForManagedComponents([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argSchComponents)
        {
            return ComponentSupplyChainManagerHelper.BatchGetManufacturerPartsForManagedComponents(argSchComponents);
        }

        /// <summary>
        /// COM-facing alias for ShowSearchPanel.
        /// </summary>
        public void Search(string argSearchString)
        {
            ShowSearchPanel(argSearchString);
        }

        #endregion

        #region PartSearchManager

        /// <summary>
        /// COM overload. Unlike CreateOrEditPclAsync, it opens the part choice editor directly and
        /// synchronously, with no revision-editor branch and no permission check. Errors are shown
        /// and return false.
        /// </summary>
        public bool CreateOrEditPcl(
            [MarshalAs(UnmanagedType.BStr)] string vaultGuid,
            [MarshalAs(UnmanagedType.BStr)] string itemGuid, [MarshalAs(UnmanagedType.BStr)] string revisionGuid,
            [MarshalAs(UnmanagedType.BStr)] string parameters)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            try
            {
                var editor = new PartChoiceListEditorDialogHandler(itemGuid, vaultGuid, revisionGuid);
                return editor.EditPartChoiceList(null);
            }
            catch(Exception ee)
            {
                ExceptionHelper.ShowException(ee);
                return false;
            }
        }

        public IManufacturerPartsCollection GetSelectedParts()
        {
            // Plugin is dereferenced directly here, so this requires a non-null plugin.
            return new EdpInteraction.DtoImpl.ManufacturerPartsCollectionWrapper(Plugin.GetSelectedManufacturerParts());
        }

        /// <summary>
        /// Looks up parts by supplier name and part number and uses only the first manufacturer
        /// part and its first supplier link. It returns null when either is missing.
        /// </summary>
        public ISupplierPart SearchBySupplierPartNumber(string supplierName, string supplierPartNumber)
        {
            var request = new Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.GetBySpnRequest(supplierName, supplierPartNumber);
            var mfg = SupplyChainEntry.Instance.PartManager.Get(request).ManufacturerParts?.FirstOrDefault();
            var spn = mfg?.SupplierLinks?.FirstOrDefault();

            if (spn == null)
            {
                return default(ISupplierPart);
            }

            return new EdpInteraction.DtoImpl.SupplierPart(mfg, spn);
        }

        #endregion

        /// <summary>
        /// Library components are captioned with their library reference and placed components with
        /// their designator text. A null designator appends nothing, which leaves just "Supplier
        /// Links for ".
        /// </summary>
        private static string GetSupplierLinksDialogCaption(ISupplierLinksOwner schComponent)
        {
            if(schComponent.InLibrary())
            {
                return "Supplier Links for " + schComponent.GetState_LibReference();
            }
            else
            {
                return "Supplier Links for " + schComponent.GetState_SchDesignator()?.GetState_Text();
            }
        }

        #endregion
    }
}
