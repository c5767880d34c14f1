/*
 * Lists the managed BOM items and their revisions linked to the current project, and for the
 * selected entry runs three background loads in parallel: a comparison of the active BOM against
 * an exported server BOM, server prices, and health data. Each load records the selection it
 * started for and publishes its result on the UI dispatcher only if that entry is still selected.
 * Results are cached in dictionaries keyed by the entry's temp cache folder, and every list reload
 * clears them. Refresh reads the project identifiers on the UI thread and then either starts a
 * background list reload or empties Items. Health lookups requested while health is still loading
 * are answered with null and replayed into the comparison once health data arrives.
 */
using System.Windows;
using System.Windows.Input;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.BOM;
using Melnotro.BOM.Common.UI;
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.BOM.Options;
using static Melnotro.BOM.WorkspaceDocumentKeeper;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;
using Melnotro.SupplyChain.Views.Dto;
using Melnotro.SupplyChain.Views.Helpers;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.ActiveBOM.Server.ViewModels;

using HealthBomItem = Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom.BomItem;

public class RelatedBomManagerViewModel : ViewModelBase
{
    /// <summary>
    /// Supplies the active BOM for comparisons, plus the target currency and the converter used for
    /// price diffs.
    /// </summary>
    private readonly IActiveBomManager bomManager;
    /// <summary>
    /// Holds the local per-board and total prices that server prices are subtracted from in
    /// GetCurrencyAndPricesDiffs.
    /// </summary>
    private readonly BomTotals bomTotals;

    /// <summary>
    /// Not invoked here; it is only passed through to each RelatedBomComparisonViewModel.
    /// </summary>
    private readonly Action<IEnumerable<IActiveBomCatalogItem>, bool> setSelectedItems;
    /// <summary>
    /// The project is held through a WorkspaceDocumentKeeper handle and resolved again on every
    /// read of Project.
    /// </summary>
    private DocumentHandle? projectHandle;

    /// <summary>
    /// Set by Refresh; while it is null or empty, ReloadDataAsync does nothing and
    /// IsManageRelatedBOMsFeatureEnabled is false.
    /// </summary>
    private string projectGuid;
    private string projectVaultGuid;
    private bool isBusy;
    private bool isBusyComparison;
    private bool isBusyPrices;
    private bool isBusyHealth;
    /// <summary>
    /// Set when a health lookup arrives while IsBusyHealth is true; GetHealth clears it and
    /// re-initialises the comparison from the new health items.
    /// </summary>
    private bool isAnyHealthBomItemRequestedDuringLoading;
    /// <summary>
    /// A per-project folder under the temp path holding exported BOMs and comparison files, one
    /// subfolder per item and per revision.
    /// </summary>
    private string baseDirectoryPath;
    private ManagedBomInfo currentManagedBomInfo;
    private BomDetailsDiffsResult pricesResult;
    private RelatedBomComparisonViewModel comparisonResultV2;
    /// <summary>
    /// Keyed by the full path of a ComparisonResult.json file, while pricesResults and
    /// healthResults are keyed by the cache folder itself.
    /// </summary>
    private Dictionary<string, RelatedBomComparisonViewModel> comparisonResultsV2;
    private Dictionary<string, BomDetailsResult> pricesResults;
    private Dictionary<string, BomHealthResult> healthResults;
    private bool isDeletionConfirmationVisible;
    private bool isConnectedToProjectWorkspace;
    private bool isProjectFromWorkspace;
    private string comparisonError;
    private string pricesError;
    private string healthError;
    private bool isCurrentManagedBomInfoOutdated;
    private IssueLevel currentIssueLevel = IssueLevel.Ok;
    private string currentIssuesCategories;

    /// <summary>
    /// Items, Issues and the caches are created before the final Refresh call, because Refresh
    /// either clears Items or starts a reload that fills Items and clears the caches.
    /// </summary>
    public RelatedBomManagerViewModel(
        IActiveBomManager bomManager,
        RT_Workspace.IProject project,
        BomTotals bomTotals,
        Action<IEnumerable<IActiveBomCatalogItem>, bool> setSelectedItems)
    {
        this.bomManager = bomManager;
        this.Project = project;
        this.bomTotals = bomTotals;
        this.setSelectedItems = setSelectedItems;

        // These commands can execute only while an entry is selected, and the handlers they call
        // read CurrentManagedBomInfo.
        this.OpenInWebCommand = new SimpleCommand(this.OnOpenInWeb, () => this.CurrentManagedBomInfo != null);
        this.BuyLicenseCommand = new SimpleCommand(this.OnBuyLicense, () => !this.IsManageRelatedBomFeatureAllowed);
        this.ConnectToProjectWorkspaceCommand = new SimpleCommand(this.OnConnectToProjectWorkspace);
        this.CompareCommand = new SimpleCommand(this.Compare, () => this.CurrentManagedBomInfo != null);
        this.RefreshRelatedBomCommand = new SimpleCommand(this.RefreshRelatedBom, () => this.CurrentManagedBomInfo != null);
        // Disabled while IsBusy, which ReloadDataAsync sets for the duration of a list fetch.
        this.RefreshRelatedBomListCommand = new AsyncCommand(this.RefreshRelatedBomList, () => !this.IsBusy);

        this.Items = new ObservableCollectionEx<ManagedBomInfo>();
        this.Issues = new ObservableCollectionEx<ComponentIssuesViewModel>();
        this.HealthBomItems = new ObservableCollectionEx<HealthBomItem>();

        this.comparisonResultsV2 = new Dictionary<string, RelatedBomComparisonViewModel>();
        this.pricesResults = new Dictionary<string, BomDetailsResult>();
        this.healthResults = new Dictionary<string, BomHealthResult>();

        this.Refresh();
    }

    public RT_Workspace.IProject Project
    {
        get => WorkspaceDocumentKeeper.SingleInstance.GetProject(this.projectHandle);
        private set => this.projectHandle = WorkspaceDocumentKeeper.SingleInstance.KeepProject(value);
    }

    /// <summary>
    /// Evaluated on every read; any missing manager or user info yields false. Refresh raises its
    /// change notification because nothing else does.
    /// </summary>
    public bool IsManageRelatedBomFeatureAllowed => DXP.Edms.GetDxpServerManager()?.GetUserInfo()?.SuffixedFeatureAllowed("Melnotro_AFS_BOM") == true;

    public ObservableCollectionEx<ManagedBomInfo> Items { get; }

    public bool IsManageRelatedBOMsFeatureEnabled
    {
        // Needs the co-design product feature, a managed project GUID, and a project vault that
        // IsWorkspace accepted during the last Refresh.
        get => EDP.GlobalVars.ProductFeatures.GetBOMFeatures().CoDesign() && !string.IsNullOrEmpty(this.projectGuid) && this.isProjectFromWorkspace;
    }

    public string BusyStatusTitle => Properties.Resources.LoadingDataText;

    public string ProjectWorkspaceName { get; private set; }

    public bool IsConnectedToProjectWorkspace
    {
        get => this.isConnectedToProjectWorkspace;
        private set => this.Set(ref this.isConnectedToProjectWorkspace, value);
    }

    public ObservableCollectionEx<ComponentIssuesViewModel> Issues { get; }

    public ObservableCollectionEx<HealthBomItem> HealthBomItems { get; }

    public IssueLevel CurrentIssueLevel
    {
        get => this.currentIssueLevel;
        private set => this.Set(ref this.currentIssueLevel, value);
    }

    public string CurrentIssuesCategories
    {
        get => this.currentIssuesCategories;
        private set => this.Set(ref this.currentIssuesCategories, value);
    }

    public string ComparisonError
    {
        get => this.comparisonError;
        private set
        {
            // HasComparisonError is derived from this value, so its change is raised here as well;
            // the prices and health error setters below do the same.
            this.Set(ref this.comparisonError, value);
            this.RaisePropertyChanged(nameof(this.HasComparisonError));
        }
    }

    public bool HasComparisonError => !string.IsNullOrEmpty(this.ComparisonError);

    public string PricesError
    {
        get => this.pricesError;
        private set
        {
            this.Set(ref this.pricesError, value);
            this.RaisePropertyChanged(nameof(this.HasPricesError));
        }
    }

    public bool HasPricesError => !string.IsNullOrEmpty(this.PricesError);

    public string HealthError
    {
        get => this.healthError;
        private set
        {
            this.Set(ref this.healthError, value);
            this.RaisePropertyChanged(nameof(this.HasHealthError));
        }
    }

    public bool HasHealthError => !string.IsNullOrEmpty(this.HealthError);

    public bool IsCurrentManagedBomInfoOutdated
    {
        get => this.isCurrentManagedBomInfoOutdated;
        set => this.Set(ref this.isCurrentManagedBomInfoOutdated, value);
    }

    /// <summary>
    /// Used as the OnException handler for every background task. It shows the message on the UI
    /// thread and clears all four busy flags so no spinner is left running. It returns true for
    /// every exception.
    /// </summary>
    public bool HandleException(Exception e)
    {
        Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBox.Show(e.Message, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            this.IsBusyComparison = false;
            this.IsBusyPrices = false;
            this.IsBusyHealth = false;
            this.IsBusy = false;
        });

        return true;
    }

    public ManagedBomInfo CurrentManagedBomInfo
    {
        get => this.currentManagedBomInfo;
        // Any non-null assignment starts all three loads, even if the same entry is assigned
        // again. Null clears only the comparison result; prices, health and their errors keep
        // their last values.
        set
        {
            this.Set(ref this.currentManagedBomInfo, value);
            if (value != null)
            {
                this.RefreshCurrentBomChanges();
                BomAnalyticsMonitor.TrackFeature("BOMP.CoDesign.Explore");
            }
            else
            {
                this.ComparisonResultV2 = null;
            }
        }
    }

    public bool IsDeletionConfirmationVisible
    {
        get => this.isDeletionConfirmationVisible;
        set => this.Set(ref this.isDeletionConfirmationVisible, value);
    }

    public BomDetailsDiffsResult PricesResult
    {
        get => this.pricesResult;
        set => this.Set(ref this.pricesResult, value);
    }

    public RelatedBomComparisonViewModel ComparisonResultV2
    {
        // TotalDiffsCounter is computed from this value, so its change notification is raised
        // after every assignment.
        get => this.comparisonResultV2;
        set
        {
            if (value != null)
            {
                this.Set(ref this.comparisonResultV2, value);
                this.RaisePropertyChanged(nameof(this.TotalDiffsCounter));
                return;
            }

            this.Set(ref this.comparisonResultV2, value);
            this.RaisePropertyChanged(nameof(this.TotalDiffsCounter));
        }
    }

    /// <summary>
    /// A comparison with TotalCount 5 gives " (5)"; a count of 0 or no comparison gives an empty
    /// string.
    /// </summary>
    public string TotalDiffsCounter => this.ComparisonResultV2 != null && this.ComparisonResultV2.TotalCount != 0 ? $" ({this.ComparisonResultV2.TotalCount})" : string.Empty;

    private void OnOpenInWeb()
    {
        this.OpenUrl(this.CurrentManagedBomInfo?.Url);
    }

    private void Compare()
    {
        // An item sends its own GUID with an empty revision GUID. A revision sends its ForeignKey
        // as the item GUID and its own GUID as the revision GUID. Any other subtype sends nothing.
        // For an item with GUID A the command reads
        // "ObjectKind=FocusedProject|Kind=BOM|ManagedBomItemGUID=A|ManagedBomRevisionGUID=".
        if (this.CurrentManagedBomInfo == null)
        {
            return;
        }

        string managedBomItemGuid;
        string managedBomRevisionGuid;

        switch (this.CurrentManagedBomInfo)
        {
            case ManagedBomItemInfo itemInfo:
                managedBomItemGuid = itemInfo.GUID;
                managedBomRevisionGuid = string.Empty;
                break;

            case ManagedBomRevisionInfo revisionInfo:
                managedBomItemGuid = revisionInfo.ForeignKey;
                managedBomRevisionGuid = revisionInfo.GUID;
                break;

            default:
                return;
        }

        var strCommand = "ObjectKind=FocusedProject" + "|Kind=BOM" + $"|ManagedBomItemGUID={managedBomItemGuid}" + $"|ManagedBomRevisionGUID={managedBomRevisionGuid}";
        DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:ProjectCompare", strCommand, null);
    }

    private void RefreshRelatedBom()
    {
        // A forced refresh bypasses the three caches for the selected entry.
        this.RefreshCurrentBomChanges(true);
    }

    public ICommand OpenInWebCommand { get; }

    public ICommand BuyLicenseCommand { get; }

    public ICommand ConnectToProjectWorkspaceCommand { get; }

    public ICommand CompareCommand { get; }

    public ICommand RefreshRelatedBomCommand { get; }

    public ICommand RefreshRelatedBomListCommand { get; }

    public bool IsBusy
    {
        get => this.isBusy;
        set
        {
            this.Set(ref this.isBusy, value);
            this.RaisePropertyChanged(nameof(this.BusyStatusTitle));
        }
    }

    public bool IsBusyComparison
    {
        get => this.isBusyComparison;
        set => this.Set(ref this.isBusyComparison, value);
    }

    public bool IsBusyPrices
    {
        get => this.isBusyPrices;
        set => this.Set(ref this.isBusyPrices, value);
    }

    public bool IsBusyHealth
    {
        get => this.isBusyHealth;
        set => this.Set(ref this.isBusyHealth, value);
    }

    /// <summary>
    /// ReloadDataAsync sets the selection to null and rebuilds Items, so the previous entry is
    /// looked up again by primary and foreign key, ignoring case. If it is no longer listed, the
    /// selection stays null. Reassigning it restarts the three loads through the
    /// CurrentManagedBomInfo setter.
    /// </summary>
    private async Task RefreshRelatedBomList()
    {
        var lastManagedBomInfo = this.CurrentManagedBomInfo;

        await this.ReloadDataAsync();

        if (lastManagedBomInfo != null)
        {
            var currentManagedBomInfo = this.Items.FirstOrDefault(
                item => string.Equals(item.PrimaryKey, lastManagedBomInfo.PrimaryKey, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(item.ForeignKey, lastManagedBomInfo.ForeignKey, StringComparison.OrdinalIgnoreCase));
            this.CurrentManagedBomInfo = currentManagedBomInfo;
        }
    }

    private void OpenUrl(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            ProcessHelper.SafeStartProcess(url);
        }
    }

    private void OnBuyLicense()
    {
        var url = DXP.GlobalVars.Client?.ProductInfo()?.GetValue("URLs", "Melnotro365BuyBOMManager");
        this.OpenUrl(url);
    }

    private string GetCurrentManagedBomCacheFolder(out bool isRevision, out string itemGuid, out string revisionGuid)
    {
        isRevision = !string.IsNullOrEmpty(this.CurrentManagedBomInfo.ForeignKey);
        revisionGuid = isRevision ? this.CurrentManagedBomInfo.PrimaryKey : string.Empty;
        itemGuid = isRevision ? this.CurrentManagedBomInfo.ForeignKey : this.CurrentManagedBomInfo.PrimaryKey;
        var folder = Path.Combine(this.baseDirectoryPath, itemGuid, revisionGuid);
        Directory.CreateDirectory(folder);
        return folder;
    }

    private async Task CompareAsync(bool forced = false, bool isLight = false)
    {
        // The busy flag is set synchronously on the UI thread before any work starts, so the view
        // shows loading at once.
        Application.Current.Dispatcher.Invoke(() => this.IsBusyComparison = true);

        // Captured so the result can be discarded if the user selects another entry before this
        // call finishes.
        var requestedManagedBomInfo = this.CurrentManagedBomInfo;

        var currentFolder = this.GetCurrentManagedBomCacheFolder(out var isRevision, out var itemGuid, out var revisionGuid);

        var pathResult = Path.Combine(currentFolder, "ComparisonResult.json");

        // Starts with an empty error, so when no export runs ComparisonError is cleared instead of
        // keeping an older message.
        var convertResult = new BomServerResult(string.Empty);

        // The non-short-circuit | always runs TryGetValue, so result holds any cached comparison
        // even when forced or isLight is true. The revision branch below relies on that cached
        // value.
        if (!this.comparisonResultsV2.TryGetValue(pathResult, out var result) | forced | isLight)
        {
            var pathServer = Path.Combine(currentFolder, "ServerSystemBom.xml");

            // A light refresh skips the export and only re-compares the active BOM against the
            // ServerSystemBom.xml already on disk.
            if (!isLight)
            {
                // Export exceptions are swallowed. convertResult then keeps its empty error, and
                // the comparison proceeds only if a server file already exists.
                try
                {
                    if (isRevision)
                    {
                        // A revision is exported only when there is no cached comparison or its
                        // file is missing. A forced refresh of a revision that already has both
                        // reuses the existing export.
                        if (result == null || !File.Exists(pathServer))
                        {
                            convertResult = await ManagedBomHelper.ExportSystemBomRevisionAsync(itemGuid, revisionGuid, pathServer, CancellationToken.None).ConfigureAwait(false);
                        }
                    }
                    else
                    {
                        // An item, unlike a revision, is exported again on every pass that reaches
                        // here.
                        convertResult = await ManagedBomHelper.ExportSystemBomAsync(this.CurrentManagedBomInfo.PrimaryKey, pathServer, CancellationToken.None).ConfigureAwait(false);
                    }
                }
                catch
                {
                }
            }

            // If there is no server file or the comparison fails, result stays as the cached
            // value, which may be null.
            if (File.Exists(pathServer) && RelatedBomHelper.CompareActiveAndSystemBoms(pathServer, this.bomManager, pathResult))
            {
                // Only the first variant's diff is used; if any link in the chain is null, the
                // cache is left unchanged.
                var diff = RelatedBomHelper.GetComparisonResultV2(pathResult)?.Variants?.FirstOrDefault()?.Data?.Diff;

                if (diff != null)
                {
                    // The comparison view model calls back here for the project, for refreshes,
                    // for selection, and for health lookups by designator or by manufacturer and
                    // part number.
                    result = new RelatedBomComparisonViewModel(diff, this.bomManager, () => this.Project, this.RefreshCurrentBomChanges, this.setSelectedItems, this.GetHealthBomItem, this.GetAlternativeHealthBomItem);

                    if (this.comparisonResultsV2.ContainsKey(pathResult))
                    {
                        this.comparisonResultsV2[pathResult] = result;
                    }
                    else
                    {
                        this.comparisonResultsV2.Add(pathResult, result);
                    }
                }
            }
        }

        // Published with InvokeAsync because ComparisonResultV2 and the busy flag are bound to the
        // UI.
        await Application.Current.Dispatcher.InvokeAsync(() =>
        {
            // If the selection moved to another entry, that entry's own load owns the busy flag
            // and is left alone. The flag is cleared here only when nothing is selected.
            if (!ReferenceEquals(this.CurrentManagedBomInfo, requestedManagedBomInfo))
            {
                if (this.CurrentManagedBomInfo == null)
                {
                    this.IsBusyComparison = false;
                }

                return;
            }

            this.ComparisonError = convertResult.Error;
            this.ComparisonResultV2 = result;

            this.IsBusyComparison = false;
        });
    }

    private async Task GetPrices(bool forced = false)
    {
        Application.Current.Dispatcher.Invoke(() => this.IsBusyPrices = true);

        var requestedManagedBomInfo = this.CurrentManagedBomInfo;

        var cacheFolder = this.GetCurrentManagedBomCacheFolder(out var isRevision, out var itemGuid, out var revisionGuid);

        // The same non-short-circuit lookup as in CompareAsync, so a forced call fetches the
        // details again and overwrites the cache entry.
        if (!this.pricesResults.TryGetValue(cacheFolder, out var detailsResult) | forced)
        {
            detailsResult = isRevision
                ? await ManagedBomHelper.GetBomRevisionPropertiesAsync(itemGuid, revisionGuid, CancellationToken.None).ConfigureAwait(false)
                : await ManagedBomHelper.GetBomPropertiesAsync(itemGuid, CancellationToken.None).ConfigureAwait(false);
            this.pricesResults[cacheFolder] = detailsResult;
        }

        // Diffs are recomputed on every call, cached or not, so they are taken against the current
        // local totals and target currency.
        var diffsResult = await this.GetCurrencyAndPricesDiffs(detailsResult).ConfigureAwait(false);

        await Application.Current.Dispatcher.InvokeAsync(() =>
        {
            if (!ReferenceEquals(this.CurrentManagedBomInfo, requestedManagedBomInfo))
            {
                if (this.CurrentManagedBomInfo == null)
                {
                    this.IsBusyPrices = false;
                }

                return;
            }

            // Request failures arrive as detailsResult.Error, while exceptions go to
            // HandleException through OnException.
            this.PricesError = detailsResult.Error;
            this.PricesResult = diffsResult;
            this.IsBusyPrices = false;
        });
    }

    private async Task GetHealth(bool forced = false)
    {
        Application.Current.Dispatcher.Invoke(() => this.IsBusyHealth = true);

        var requestedManagedBomInfo = this.CurrentManagedBomInfo;

        var cacheFolder = this.GetCurrentManagedBomCacheFolder(out var isRevision, out var itemGuid, out var revisionGuid);

        if (!this.healthResults.TryGetValue(cacheFolder, out var healthResult) | forced)
        {
            healthResult = isRevision
                ? await ManagedBomHelper.GetBomRevisionHealthAsync(itemGuid, revisionGuid, CancellationToken.None).ConfigureAwait(false)
                : await ManagedBomHelper.GetBomHealthAsync(itemGuid, CancellationToken.None).ConfigureAwait(false);
            this.healthResults[cacheFolder] = healthResult;
        }

        // The issues, overall level and category summary are built off the UI thread. Two
        // categories A with 3 and B with 1 give "A: 3\nB: 1".
        var issues = healthResult.Categories.Select(this.GetIssue).ToList();
        var issueLevel = this.GetIssueLevel(healthResult.Items);
        var issuesCategories = healthResult.Categories.Select(category => $"{category.Name}: {category.Counter}").Join("\n");

        await Application.Current.Dispatcher.InvokeAsync(() =>
        {
            if (!ReferenceEquals(this.CurrentManagedBomInfo, requestedManagedBomInfo))
            {
                if (this.CurrentManagedBomInfo == null)
                {
                    this.IsBusyHealth = false;
                }

                return;
            }

            // Change events are suppressed while the list is replaced, then a single property
            // change tells bindings to re-read Issues.
            using (this.Issues.DeclareSuppressChangeEventsBlock())
            {
                this.Issues.Clear();
                this.Issues.AddRange(issues);
            }

            this.RaisePropertyChanged(nameof(this.Issues));

            this.CurrentIssueLevel = issueLevel;
            this.CurrentIssuesCategories = issuesCategories;

            this.HealthError = healthResult.Error;
            this.HealthBomItems.Clear();
            this.HealthBomItems.AddRange(healthResult.Items);

            // Busy is cleared before the replay, so lookups made during InitFromHealthItems are
            // answered from the new items instead of being deferred again.
            this.IsBusyHealth = false;

            if (this.isAnyHealthBomItemRequestedDuringLoading)
            {
                this.isAnyHealthBomItemRequestedDuringLoading = false;
                this.ComparisonResultV2?.InitFromHealthItems();
            }
        });
    }

    private ComponentIssuesViewModel GetIssue(BomHealthCategory category)
    {
        return new ComponentIssuesViewModel(category.Name, category.Url, category.Color, category.Counter);
    }

    /// <summary>
    /// Null or empty input gives Ok. Otherwise the distinct levels across all items' issues are
    /// collected and RelatedBomHelper picks the result, receiving an empty set when no item has
    /// issues.
    /// </summary>
    private IssueLevel GetIssueLevel(List<HealthBomItem> items)
    {
        var issueLevel = IssueLevel.Ok;
        var levels = new HashSet<IssueLevel>();

        if (items != null && items.Any())
        {
            foreach (var item in items)
            {
                levels.AddRange(item.Issues.Select(issue => issue.Level));
            }

            issueLevel = RelatedBomHelper.GetIssueLevel(levels);
        }

        return issueLevel;
    }

    private async Task<BomDetailsDiffsResult> GetCurrencyAndPricesDiffs(BomDetailsResult detailsResult)
    {
        // The result starts from the server details. The diff fields are filled only when there is
        // no error and a currency code is present.
        var result = new BomDetailsDiffsResult(detailsResult);

        if (result.IsError || string.IsNullOrEmpty(result.CurrencyCode))
        {
            return result;
        }

        // Currency codes are compared ignoring case, so "usd" and "USD" need no conversion.
        var needToConvert = !string.Equals(this.bomManager.Options.Currency, result.CurrencyCode, StringComparison.OrdinalIgnoreCase);

        if (result.PricePerBoard != null)
        {
            if (needToConvert)
            {
                // The conversion runs on the UI dispatcher and is awaited, so the diff below
                // always uses the converted price.
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    result.PricePerBoard = this.bomManager.Repository.SupplierDataProvider.ConvertCurrency((double)result.PricePerBoard, result.CurrencyCode, this.bomManager.Options.Currency);
                });
            }

            // A server price converted to 11 against a local per-board price of 12 gives a diff of
            // -1. The diff stays null if either price is null.
            result.PricePerBoardDiff = result.PricePerBoard - this.bomTotals.ActualPricePerBoard;
        }

        if (result.TotalPrice != null)
        {
            if (needToConvert)
            {
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    result.TotalPrice = this.bomManager.Repository.SupplierDataProvider.ConvertCurrency((double)result.TotalPrice, result.CurrencyCode, this.bomManager.Options.Currency);
                });
            }

            result.TotalPriceDiff = result.TotalPrice - this.bomTotals.ActualPriceTotal;
        }

        // CurrencyCode is replaced only after both conversions, because each conversion reads it
        // as the source currency.
        if (needToConvert)
        {
            result.CurrencyCode = this.bomManager.Options.Currency;
        }

        return result;
    }

    private void OnConnectToProjectWorkspace()
    {
        DXP.Edms.LoginToWorkspace(this.projectVaultGuid);
    }

    private async Task ReloadDataAsync()
    {
        // When the feature is not allowed or there is no managed project, this returns before
        // setting IsBusy, so Items and the selection stay as they are.
        if (!this.IsManageRelatedBomFeatureAllowed || string.IsNullOrEmpty(this.projectGuid))
        {
            return;
        }

        await Application.Current.Dispatcher.InvokeAsync(() => this.IsBusy = true);

        // If this fetch throws, IsBusy stays true until HandleException clears it.
        var bomInfos = await ManagedBomHelper.GetManagedBomInfosAsync(this.projectGuid).ConfigureAwait(false);

        // The temp cache is wiped and recreated only when the server returned entries; an empty
        // list leaves the old files on disk.
        if (bomInfos.Any())
        {
            if (Directory.Exists(this.baseDirectoryPath))
            {
                Directory.Delete(this.baseDirectoryPath, true);
            }

            Directory.CreateDirectory(this.baseDirectoryPath);
        }

        // The in-memory caches are cleared on every completed fetch, so their keys never point at
        // files deleted above.
        this.comparisonResultsV2.Clear();
        this.pricesResults.Clear();
        this.healthResults.Clear();

        await Application.Current.Dispatcher.InvokeAsync(
            () =>
            {
                this.IsBusy = false;
                // Clearing the selection first also clears the comparison result through the
                // CurrentManagedBomInfo setter.
                this.CurrentManagedBomInfo = null;
                using (this.Items.DeclareSuppressChangeEventsBlock())
                {
                    this.Items.Clear();
                    this.Items.AddRange(bomInfos);
                    // Items lists all entries first, then every revision flattened. Two items with
                    // 3 and 1 revisions give 6 entries, the two items first.
                    this.Items.AddRange(bomInfos.SelectMany(item => item.Revisions));
                }
            });
    }

    private bool IsWorkspace(string projectVaultGuid)
    {
        // Returns false as soon as any manager, the vault or the workspace check is unavailable.
        if (DXP.Edms.GetDxpServerManager() == null)
        {
            return false;
        }

        var vaultManager = EDP.Utils.GetVaultManager();
        if (vaultManager == null)
        {
            return false;
        }

        var vault = vaultManager.GetInstalledVaultByGUID(projectVaultGuid);
        if (vault == null)
        {
            return false;
        }

        var afsManager = DXP.Edms.GetAfsManager();
        return afsManager != null && afsManager.IsWorkspace(vault);
    }

    private bool GetIsConnectedToProjectWorkspace()
    {
        if (string.IsNullOrEmpty(this.projectVaultGuid) || string.IsNullOrEmpty(this.projectGuid))
        {
            return false;
        }

        var serverManager = DXP.Edms.GetDxpServerManager();
        var isServerConnected = serverManager != null && serverManager.IsConnected();
        var isWorkspaceConnected = DXP.Edms.IsConnectedToWorkspace();

        // Requires a server connection, a workspace connection, and an enterprise vault whose GUID
        // matches the project's vault GUID, ignoring case.
        return isServerConnected && isWorkspaceConnected
               && string.Equals(serverManager.GetEnterpriseVault()?.GetVaultGUID(), this.projectVaultGuid, StringComparison.OrdinalIgnoreCase);
    }

    public void Refresh()
    {
        // The project values are read on the UI thread. With no managed GUID, the cache folder
        // name ends at the underscore.
        Application.Current.Dispatcher.Invoke(() =>
        {
            this.projectGuid = this.Project?.DM_ManagedProjectGUID();
            this.projectVaultGuid = this.Project?.DM_VaultGUID();
            this.ProjectWorkspaceName = (this.Project as RT_ClientServerInterface.IDXPProject)?.DM_VaultHRID();
            this.baseDirectoryPath = Path.Combine(Path.GetTempPath(), "RelatedBomManager_" + this.projectGuid);
            this.IsConnectedToProjectWorkspace = this.GetIsConnectedToProjectWorkspace();
            this.isProjectFromWorkspace = this.IsWorkspace(this.projectVaultGuid);
            this.RaisePropertyChanged(nameof(this.IsManageRelatedBomFeatureAllowed));
            this.RaisePropertyChanged(nameof(this.IsManageRelatedBOMsFeatureEnabled));
        });

        // The list is reloaded only when the feature is enabled, licensed and connected to the
        // project's workspace; otherwise Items is emptied.
        if (this.IsManageRelatedBOMsFeatureEnabled && this.IsManageRelatedBomFeatureAllowed && this.IsConnectedToProjectWorkspace)
        {
            // Fire-and-forget: exceptions are routed to HandleException rather than observed by
            // the caller.
            _ = Task.Run(async () => await this.ReloadDataAsync().OnException(this.HandleException));
        }
        else
        {
            Application.Current?.Dispatcher.Invoke(() =>
            {
                using (this.Items.DeclareSuppressChangeEventsBlock())
                {
                    this.Items.Clear();
                }
            });
        }
    }

    /// <summary>
    /// The three loads run as independent tasks with separate busy flags, so they can finish in any
    /// order. This is why health lookups from the comparison can arrive while health is still
    /// loading.
    /// </summary>
    public void RefreshCurrentBomChanges(bool forced = false, bool isLight = false)
    {
        _ = Task.Run(async () => await this.CompareAsync(forced, isLight).OnException(this.HandleException));
        _ = Task.Run(async () => await this.GetPrices(forced).OnException(this.HandleException));
        _ = Task.Run(async () => await this.GetHealth(forced).OnException(this.HandleException));
    }

    public HealthBomItem GetHealthBomItem(string designator)
    {
        // Returns null during a health load and records the request so GetHealth can replay it
        // through InitFromHealthItems.
        if (this.IsBusyHealth)
        {
            this.isAnyHealthBomItemRequestedDuringLoading = true;
            return null;
        }

        // Matches only primary, non-alternate items whose designator list contains the designator;
        // the first match wins.
        return this.HealthBomItems.FirstOrDefault(item => !item.IsAlternate && item.Designators.Contains(designator));
    }

    public HealthBomItem GetAlternativeHealthBomItem(string manufacturer, string partNumber)
    {
        if (this.IsBusyHealth)
        {
            this.isAnyHealthBomItemRequestedDuringLoading = true;
            return null;
        }

        // Alternates are matched by manufacturer and MPN, both ignoring case; the first match
        // wins.
        return this.HealthBomItems.FirstOrDefault(item => item.IsAlternate && string.Equals(item.Manufacturer, manufacturer, StringComparison.OrdinalIgnoreCase) &&
                                                          string.Equals(item.Mpn, partNumber, StringComparison.OrdinalIgnoreCase));
    }
}
