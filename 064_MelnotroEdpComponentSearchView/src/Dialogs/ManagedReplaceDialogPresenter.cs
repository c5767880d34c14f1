/*
 * Drives the replace dialog for a managed component identified by vault guid and revision guid,
 * optionally allowing several replacements. ShowModal stores the component and the multi-select
 * flag and sets the managed-only option before calling ShowModalCore. DoSearch builds managed
 * sources, finds the vault's context, fetches the revision, records it as the replacement origin
 * and selects its category. If the vault has no context or the revision is not found, the first
 * root category is selected instead. When OverridableDialogName is set, it replaces both the
 * dialog name and the title.
 */
using Melnotro.Controls.Wpf.Documentation;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.Views;
using Melnotro.Edp.Search.Common.View.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs;

public class ManagedReplaceDialogPresenter : SearchDialogPresenterBase
{
    private static readonly string HelpViewName = "ManagedReplaceDialog";
    private const string InitialDialogName = "Replace";

    /// <summary>
    /// The options are kept so that ShowModal can set the managed-only flag on each call, not only
    /// once at construction.
    /// </summary>
    private readonly IInternalOptions options;
    private ManagedComponentId component;
    /// <summary>
    /// Set by ShowModal and read by the selection handler to choose between single and multi rules.
    /// </summary>
    private bool multiSelect;

    protected override string SettingsKeyFormat => DialogSettingsConstants.ReplcaDialogSettingKeyFormat;

    protected override HelpKey HelpKey { get; }

    public ManagedReplaceDialogPresenter(ComponentSearchControl control, ComponentSearchViewModel viewModel, IInternalOptions options)
        : base(control, viewModel)
    {
        this.options = options;
        viewModel.Mode = ComponentsPanelMode.Replace;
        viewModel.DialogAcceptRequested += OnDialogAcceptRequested;
        viewModel.SelectedComponentsChanged += ViewModel_SelectedComponentsChanged;
        HelpKey = new HelpKey(viewModel.HelpServerName, HelpViewName, null);
    }
    #region Event Handling
    private void ViewModel_SelectedComponentsChanged(IEnumerable<ComponentViewModel> selectedComponents)
    {
        var list = selectedComponents?.ToList();
        // In single mode anything other than exactly one item disables accept. Multi mode does not
        // check the count here.
        if (list == null || (!multiSelect && list.Count != 1))
        {
            DialogModel.CanAccept = false;
            return;
        }

        if (multiSelect)
        {
            // For example, if the selected guids are {A, B} and RevisionGuid is "a", the
            // case-insensitive Contains finds it and accept is disabled.
            DialogModel.CanAccept = !list.Select(c => c.Guid).Contains(component.RevisionGuid, StringComparer.OrdinalIgnoreCase);
        }
        else
        {
            var item = list.Single();
            DialogModel.CanAccept = !string.Equals(item.Guid, component.RevisionGuid, StringComparison.OrdinalIgnoreCase);
        }
    }
    #endregion

    public SearchDialogResult ShowModal(ManagedComponentId component, bool returnRevision = true, bool showOnlyManagedSources = false, bool multiSelect = false)
    {
        this.component = component;
        this.multiSelect = multiSelect;
        options.IsOnlyManagedSources = showOnlyManagedSources;
        return base.ShowModalCore(returnRevision, multiSelect);
    }

    protected override async void DoSearch()
    {
        // Focus is set before any await, so the search box gets it before sources load.
        ViewModel.SearchBoxViewModel.SearchKeywordFilter.FocusOnSearchText();

        var sourcesViewModel = ViewModel.SearchSourcesViewModel;

        await sourcesViewModel.CreateSourcesForManagedReplace().ConfigureAwait(true);

        // A null context means the vault is not among the created sources; the else branch reports
        // this as a server the user is not logged in to.
        var context = sourcesViewModel.GetCategoryContextBySourceGuid(component.VaultGuid);
        if (context != null)
        {
            var searchContextViewModel = context.SearchContextViewModel;
            try
            {
                var designItem = await GetComponentRevisionAsync(context.SearchSource, component.RevisionGuid);
                if (designItem == null)
                {
                    sourcesViewModel.CategoriesPanel.SelectFirstRootCategory();
                    // Returning inside the try still runs the finally, so IsLoading is cleared.
                    return;
                }

                var componentViewModel = searchContextViewModel.ComponentViewModelFactory.Create(designItem);
                DialogModel.Title = GetTitle(designItem.Name);

                // The fetched revision becomes the replacement origin before its category is
                // selected.
                ViewModel.ReplacementOriginComponent = componentViewModel;
                sourcesViewModel.CategoriesPanel.SelectCategoryByHridOrFirst(componentViewModel.CategoryId);
            }
            catch (TaskCanceledException)
            {
                // Cancellation clears the error text instead of showing it as a failure.
                searchContextViewModel.ErrorMessage = string.Empty;
            }
            catch (Exception exc)
            {
                searchContextViewModel.ErrorMessage = exc.GetErrorMessage();
            }
            finally
            {
                // IsLoading is cleared on success, on early return and on every caught exception
                // in this branch.
                searchContextViewModel.IsLoading = false;
            }
        }
        else
        {
            var targetRootContext = sourcesViewModel.GetCurrentSourceContext();
            if (targetRootContext != null)
            {
                targetRootContext.SearchContextViewModel.ErrorMessage = "Target component is at server which you are not logged in";
            }

            sourcesViewModel.CategoriesPanel.SelectFirstRootCategory();
        }
    }

    public string OverridableDialogName
    {
        get; set;
    }

    /// <summary>
    /// A null or empty override falls back to the default name.
    /// </summary>
    protected override string DefaultDialogName => !string.IsNullOrEmpty(OverridableDialogName) ? OverridableDialogName: "Replace Component";

    /// <summary>
    /// The override wins over the component name. The method is virtual, so subclasses can supply
    /// another title.
    /// </summary>
    protected virtual string GetTitle(string componentName) => !string.IsNullOrEmpty(OverridableDialogName) ? OverridableDialogName : $"Replace {componentName}";

    private async Task<IComponentInfo> GetComponentRevisionAsync(Edp.ComponentSearch.Interfaces.SearchSources.ISearchSource source, string revisionGuid)
    {
        var searchRevisionRequest = new RevisionSearchRequest(revisionGuid);
        var reader = await source.SearchRevisionAsync(searchRevisionRequest);
        var page = await reader.GetPageAsync(System.Threading.CancellationToken.None);
        // Only the first page is read, and the first item or null is returned; null makes DoSearch
        // fall back to the first root category.
        return page.Items.FirstOrDefault();
    }
}
