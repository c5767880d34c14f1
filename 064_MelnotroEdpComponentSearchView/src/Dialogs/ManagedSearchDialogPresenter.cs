/*
 * Drives a plain search dialog over managed sources only, for choosing exactly one component with
 * no pre-filled query or original component. Its search rebuilds the sources, selects the first
 * root category and starts a search in the current source context, if there is one.
 */
using Melnotro.Controls.Wpf.Documentation;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.Views;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs;

public class ManagedSearchDialogPresenter : SearchDialogPresenterBase
{
    public ManagedSearchDialogPresenter(ComponentSearchControl control, ComponentSearchViewModel viewModel, IInternalOptions options)
        : base(control, viewModel)
    {
        options.IsOnlyManagedSources = true;
        viewModel.Mode = ComponentsPanelMode.ManagedSearch;
        viewModel.SelectedComponentsChanged += ViewModel_SelectedComponentsChanged;
    }

    protected override HelpKey HelpKey { get; }

    protected override string SettingsKeyFormat { get; }

    #region Event Handling
    private void ViewModel_SelectedComponentsChanged(IEnumerable<ComponentViewModel> selectedComponents)
    {
        DialogModel.CanAccept = selectedComponents?.Count() == 1;
    }
    #endregion

    /// <summary>
    /// This hides the base ShowModal. No revision is returned and multi-select is off.
    /// </summary>
    public new SearchDialogResult ShowModal()
    {
        return ShowModalCore(false, false);
    }

    protected override async void DoSearch()
    {
        await ViewModel.SearchSourcesViewModel.RecreateSourcesAsync(false).ConfigureAwait(true);
        ViewModel.SearchSourcesViewModel.CategoriesPanel.SelectFirstRootCategory();
        // If there is no current source context, no search is started.
        ViewModel.SearchSourcesViewModel.GetCurrentSourceContext()?.SearchContextViewModel.StartSearchCommand.Execute(null);
    }
}
