/*
 * Drives the requirements panel for the project in focus. On each project change it clears its
 * state and checks that the focused project's vault is the connected one. If so, it gets a data
 * provider, subscribes to that provider's link, thread and verification events, and loads the
 * linked requirement block in the background. Items are shown through the collection's default
 * view, filtered by search text and by FilterViewModel. Status changes made in an item go through
 * StatusAsync to the provider, and the returned model is applied back to the matching item. The
 * requirementsDataProvider field is the current provider: loads compare against it to throw away
 * results that belong to a replaced provider.
 */
#region Using Directives

using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Requirements.Contracts.Events;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Logging;
using Melnotro.Requirements.Contracts.Models;
using Melnotro.Requirements.UI.Properties;
using Melnotro.Requirements.UI.Views.Dialogs;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

#endregion

namespace Melnotro.Requirements.UI.ViewModels;

public class RequirementsPanelViewModel : NotifyPropertyChangedBase
{
    #region Fields

    private readonly IRequirementsServiceInternal requirementsServiceInternal;
    private readonly IDxpServerManagersProxy dxpServerManagersProxy;
    /// <summary>
    /// Replaced on each project change and null when no provider is loaded. Async loads compare
    /// their captured provider against this field.
    /// </summary>
    private IRequirementsDataProvider requirementsDataProvider;

    private bool isRequirementsSupportedByProject;

    private bool isBusy;
    private string searchText;

    /// <summary>
    /// Null means no block is linked. Both IsRequirementsBlockLinked and RequirementBlockName read
    /// this field.
    /// </summary>
    private RequirementBlockMappingModel requirementBlockMapping;

    #endregion

    #region Constructors

    public RequirementsPanelViewModel(
        IRequirementsServiceInternal requirementsServiceInternal,
        IDxpServerManagersProxy dxpServerManagersProxy)
    {
        this.requirementsServiceInternal = requirementsServiceInternal;
        this.dxpServerManagersProxy = dxpServerManagersProxy;
        this.requirementsServiceInternal.CurrentProjectChanged += RequirementsServiceInternal_CurrentProjectChanged;

        LinkRequirementsCommand = new SimpleCommand(LinkRequirements);
        UnlinkRequirementsCommand = new SimpleCommand(UnlinkRequirements);
        OpenRequirementAppCommand = new SimpleCommand(OpenRequirementApp);
        FeedbackCommand = new SimpleCommand(OpenFeedbackPage);
        SelectItemCommand = new RelayCommand<RequirementItemViewModel>(OnSelectItem);

        RequirementItems = [];
        // GetDefaultView returns the shared default view of RequirementItems, so anything else
        // bound to that collection gets the same filter.
        RequirementItemsSource = CollectionViewSource.GetDefaultView(RequirementItems);
        RequirementItemsSource.Filter = ItemsFilter;
        FilterViewModel = new();
        FilterViewModel.PanelFilterChanged += FilterChanged;
    }

    private void SetIsRequirementsSupportedByProject()
    {
        VaultID focusedProjectGuid = dxpServerManagersProxy.GetFocusedProjectVaultGuid();
        // True only when the focused project has a vault guid and it equals the connected vault's
        // guid. A project in another vault gives false, and no provider is loaded.
        IsRequirementsSupportedByProject =
            focusedProjectGuid.HasValue && dxpServerManagersProxy.GetConnectedVaultGuid().Equals(focusedProjectGuid);
    }


    private void OnSelectItem(RequirementItemViewModel item)
    {
        // At most one item is kept selected. Re-selecting the current item returns early, which
        // avoids a where-used reload, since setting IsSelected to true reloads it.
        var selecteted = RequirementItems.FirstOrDefault(req => req.IsSelected);
        if(selecteted == item)
            return;

        if (selecteted is not null)
        {
            selecteted.IsSelected = false;
        }
        item.IsSelected = true;
    }
    #endregion

    #region Props

    public ICollectionView RequirementItemsSource { get; }

    public PanelFilterViewModel FilterViewModel { get; }

    /// <summary>
    /// Also true when only the search box has text and the panel filter is off.
    /// </summary>
    public bool IsFiltered => FilterViewModel.IsFilterEnabled || !string.IsNullOrEmpty(SearchText);

    public bool IsRequirementsSupportedByProject
    {
        get => isRequirementsSupportedByProject;
        set => Set(ref isRequirementsSupportedByProject, value);
    }

    public bool IsBusy
    {
        get => isBusy;
        set => Set(ref isBusy, value);
    }

    public string SearchText
    {
        get => searchText;
        set
        {
            // The view refreshes after every assignment, whether or not the value changed.
            Set(ref searchText, value);
            RefreshItemsSource();
            RaisePropertyChanged(nameof(IsFiltered));
        }
    }

    public bool IsRequirementsBlockLinked => requirementBlockMapping is not null;

    public string RequirementBlockName => requirementBlockMapping?.ValispaceBlockName;
    #endregion

    #region Methods

    private void RequirementsServiceInternal_CurrentProjectChanged(object sender, ProjectChangedArgs e)
    {
        // Cleanup runs first, so the previous project's items and provider subscriptions are
        // dropped even if the new project is null, has no ID, or is unsupported.
        Cleanup();
        if (e.NewProject is null || !e.NewProject.ID.HasValue)
            return;

        SetIsRequirementsSupportedByProject();

        if (!IsRequirementsSupportedByProject)
            return;

        LoadDataProvider(e.NewProject);
    }

    private void LoadDataProvider(IProjectInfo projectInfo)
    {
        requirementsDataProvider = requirementsServiceInternal.GetProvider(projectInfo);
        // With no provider, the panel stays empty and not busy, as Cleanup left it.
        if (requirementsDataProvider is null)
            return;

        requirementsDataProvider.RequirementsLinkChanged += RequirementsDataProvider_RequirementsLinkChanged;
        requirementsDataProvider.RequirementThreadsChanged += RequirementsDataProvider_RequirementPlaced;
        requirementsDataProvider.RequirementVerificationChanged += RequirementsDataProvider_RequirementVerificationChanged;

        BeginLoadRequirementItems();
    }

    private void RequirementsDataProvider_RequirementVerificationChanged(object sender, RequirementVerificationChangedArgs e)
    {
        // The lookup runs on the thread that raised the event. The update is marshalled
        // synchronously to the UI dispatcher.
        var verifiedItem = RequirementItems.FirstOrDefault(item => item.GetModel().Id.Equals(e.RequirementItem.Id));
        if (verifiedItem is null)
            return;

        System.Windows.Application.Current.Dispatcher.Invoke(() =>
        {
            verifiedItem.UpdateAfterStatus(e.RequirementItem);
        });
    }

    private void BeginLoadRequirementItems()
    {
        IsBusy = true;

        // LoadRequirementItems receives the provider as an argument so that, after its await, it
        // can tell whether this field has since been replaced.
        AsyncTaskRunner.RunAsync(() => LoadRequirementItems(requirementsDataProvider));
    }

    private async Task LoadRequirementItems(IRequirementsDataProvider dataProvider)
    {
        var items = new List<RequirementItemViewModel>();
        try
        {
            RequirementBlockModel itemsModel = await dataProvider.GetLinkedRequirements();

            // Before reading results, make sure the request was not canceled.
            if (dataProvider != requirementsDataProvider)
                return;

            // A null result or a block without mapping info ends with no items. The finally block
            // then publishes the empty list and the unlinked state.
            requirementBlockMapping = itemsModel?.BlockMappingInfo;
            if (requirementBlockMapping is null)
                return;

            // Each item gets the same provider, plus StatusAsync as its status callback.
            items.AddRange(itemsModel.Items.Select(item => RequirementItemViewModel.Create(requirementsDataProvider, item, StatusAsync)));
        }
        finally
        {
            // Runs on every exit, including the early returns and exceptions. It replaces the list
            // with whatever was built, possibly nothing, and clears IsBusy. Collection
            // changes go through the dispatcher because the load may finish off the UI thread.
            // A load whose provider is no longer current leaves the panel untouched.
            if (dataProvider == requirementsDataProvider)
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                RequirementItems.Clear();
                RequirementItems.AddRange(items);

                IsBusy = false;
                RaisePropertyChanged(nameof(IsRequirementsBlockLinked));
                RaisePropertyChanged(nameof(RequirementBlockName));
            });
        }
    }

    private void Cleanup()
    {
        RequirementItems.Clear();
        // Going through the SearchText property also refreshes the view and IsFiltered.
        SearchText = string.Empty;
        requirementBlockMapping = null;
        IsRequirementsSupportedByProject = false;
        IsBusy = false;
        RaisePropertyChanged(nameof(IsRequirementsBlockLinked));
        RaisePropertyChanged(nameof(RequirementBlockName));

        if (requirementsDataProvider is null)
            return;

        requirementsDataProvider.RequirementsLinkChanged -= RequirementsDataProvider_RequirementsLinkChanged;
        requirementsDataProvider.RequirementThreadsChanged -= RequirementsDataProvider_RequirementPlaced;
        requirementsDataProvider.RequirementVerificationChanged -= RequirementsDataProvider_RequirementVerificationChanged;

        // Nulling the field makes any load still in flight fail its provider comparison and
        // discard its result.
        requirementsDataProvider = null;
    }

    private void RequirementsDataProvider_RequirementPlaced(object sender, RequirementThreadsChangedArgs e)
    {
        // Only selected items among the changed IDs reload now. Unselected ones reload when they
        // are next selected.
        if (e.ItemsIDs?.Length > 0)
        {
            foreach (var item in RequirementItems.Where(i => i.IsSelected && e.ItemsIDs.Contains(i.GetModel().Id)))
                item.LoadWhereUsed();

            RefreshItemsSource();
        }
    }

    private void RequirementsDataProvider_RequirementsLinkChanged(object sender, RequirementsChangedArgs e)
    {
        // With a block ID the list is reloaded from the provider. Without one, the panel clears
        // locally, with no provider call.
        if (e.BlockID.HasValue)
            BeginLoadRequirementItems();
        else
        {
            requirementBlockMapping = null;
            RaisePropertyChanged(nameof(IsRequirementsBlockLinked));
            RequirementItems.Clear();
        }
    }

    private void FilterChanged(object sender, EventArgs args)
    {
        // Every item reloads its where-used list, which is one provider call per item.
        RequirementItems.AsEnumerable().ForEach(item => { item.LoadWhereUsed(); });
        RefreshItemsSource();
        RaisePropertyChanged(nameof(IsFiltered));
    }

    private bool ItemsFilter(object item)
    {
        // An item is shown only if it passes both the text search and the panel filter.
        return item is RequirementItemViewModel itemViewModel &&
               itemViewModel.ContainsText(searchText) && FilterViewModel.Filter(itemViewModel);
    }

    #endregion

    #region Commands

    public ObservableCollectionEx<RequirementItemViewModel> RequirementItems { get; }

    public ICommand LinkRequirementsCommand { get; }

    public ICommand UnlinkRequirementsCommand { get; }

    public ICommand FeedbackCommand { get; }
    public ICommand SelectItemCommand { get; }

    public ICommand OpenRequirementAppCommand { get; }

    private void LinkRequirements()
    {
        requirementsDataProvider?.LinkRequirementBlock();
    }

    private void UnlinkRequirements()
    {
        // Answering "No" leaves the link untouched.
        if (!DXP.Utils.ConfirmNoYes(string.Format(Strings.UnlinkConfirmationFormat, RequirementBlockName)))
            return;

        IsBusy = true;

        // After the unlink task completes, LoadRequirementItems reloads the panel, and its finally
        // block clears IsBusy.
        AsyncTaskRunner.RunAsync(() => requirementsDataProvider.UnLinkRequirementBlock().ContinueWith(t => LoadRequirementItems(requirementsDataProvider)));
    }

    private void OpenRequirementApp()
    {
        requirementsDataProvider?.OpenRequirementApp();
    }

    private void OpenFeedbackPage()
    {
    }

    /// <summary>
    /// Handed to every item as its status callback. ConfigureAwait(true) resumes on the captured
    /// context, so the item update and refresh run where the call started, normally the UI thread.
    /// </summary>
    private async Task StatusAsync(RequirementID requirementId, RequirementVerificationItemModel verificationItem)
    {
        try
        {
            var itemModel = await requirementsDataProvider.SetStatusAsync(requirementId, verificationItem)
                .ConfigureAwait(true);

            // A null model from the provider leaves every item unchanged.
            if (itemModel is not null)
            {
                // FindViewModelById
                var itemViewModel =
                    RequirementItems.FirstOrDefault(model => model.GetModel().Id.Equals(itemModel.Id));

                itemViewModel?.UpdateAfterStatus(itemModel);

                RefreshItemsSource();
            }
        }
        catch (Exception ex)
        {
            // The error is shown and then rethrown, so the item's own finally still resets its
            // busy flag and the caller sees the failure.
            MessageBox.ShowError(ex.Message, "Error");
            throw;
        }
    }

    private void RefreshItemsSource()
    {
        RequirementItemsSource.Refresh();
    }
    #endregion
}
