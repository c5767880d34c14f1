/*
 * Drives the replace dialog for a library (unmanaged) component identified by library guid,
 * library path and design item id. ShowModal validates and stores the component and sets the title
 * before calling ShowModalCore. DoSearch builds unmanaged sources, selects the category whose hrid
 * is the library guid, and searches with a selector that picks the original item, timing this step
 * for performance tracking. Accept is enabled only for a single selection that differs from the
 * original.
 */
using Melnotro.Controls.Wpf.Documentation;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.Views;
using Melnotro.Edp.Search.Common.View.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Interactivity;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs;

public class LibraryReplaceDialogPresenter : SearchDialogPresenterBase
{
    private static readonly string HelpViewName = "LibraryReplaceDialog";

    private LibraryComponentId component;

    protected override string SettingsKeyFormat => DialogSettingsConstants.ReplcaDialogSettingKeyFormat;

    protected override string DefaultDialogName => "Replace Component";

    protected override HelpKey HelpKey { get; }

    public LibraryReplaceDialogPresenter(ComponentSearchControl control, ComponentSearchViewModel viewModel, IInternalOptions options)
        : base(control, viewModel)
    {
        // Managed-only is switched off so that unmanaged libraries are offered as sources.
        options.IsOnlyManagedSources = false;
        viewModel.Mode = ComponentsPanelMode.Replace;
        viewModel.DialogAcceptRequested += OnDialogAcceptRequested;
        viewModel.SelectedComponentsChanged += ViewModel_SelectedComponentsChanged;
        HelpKey = new HelpKey(viewModel.HelpServerName, HelpViewName, null);
    }

    #region Event Handling
    private void ViewModel_SelectedComponentsChanged(IEnumerable<ComponentViewModel> selectedComponents)
    {
        var list = selectedComponents?.ToList();
        if (list == null || list.Count != 1)
        {
            DialogModel.CanAccept = false;
            return;
        }

        var item = list.Single();
        // The guid is compared ignoring case but the name is compared ordinally. So the original
        // item is rejected, while a name differing only in case counts as a different component.
        DialogModel.CanAccept = !string.Equals(item.SourceGuid, component.LibraryGuid, StringComparison.OrdinalIgnoreCase)
             || !string.Equals(item.Name, component.DesignItemId);
    }
    #endregion

    /// <summary>
    /// This hides the base ShowModal rather than overriding it, so a call made through a base-typed
    /// reference does not set the component. The component is required because DoSearch and the
    /// selection handler read it.
    /// </summary>
    public new SearchDialogResult ShowModal(LibraryComponentId component, bool returnRevision = true)
    {
        if (component == null)
        {
            throw new ArgumentNullException(nameof(component));
        }

        this.component = component;

        DialogModel.Title = $"Replace {component.DesignItemId}";
        return ShowModalCore(returnRevision, false);
    }

    protected override async void DoSearch()
    {
        var stopWatch = new Stopwatch();
        stopWatch.Start();

        // The elapsed time covers source creation, category selection and the search, including a
        // failed search, because Stop runs after the try block.
        using (var tracker = new PerformanceTracker(Dxp.Classes.PerformanceAnalytics.GetServerPerformanceScope(), "CS.UnmanagedReplace"))
        {
            ViewModel.SearchSourcesViewModel.CreateSourcesForUnmanagedReplace();
            ViewModel.SearchSourcesViewModel.CategoriesPanel.SelectCategoryByHridOrFirst(component.LibraryGuid);
            ViewModel.SearchBoxViewModel.SearchKeywordFilter.FocusOnSearchText();

            var context = ViewModel.SearchSourcesViewModel.GetCurrentSourceContext();

            if (context != null)
            {
                try
                {
                    // The selector picks the first found item with the same design item id
                    // (case-sensitive) and library path (case-insensitive), or null if there is
                    // none.
                    await context.SearchContextViewModel.SearchForUnmanagedReplaceAsync(
                        foundItems => foundItems.FirstOrDefault(comp =>
                            string.Equals(comp.Name, component.DesignItemId)
                            && string.Equals(comp.Component.SourcePath, component.LibraryPath, StringComparison.OrdinalIgnoreCase)));
                }
                catch (Exception ex)
                {
                    // Search failures are shown in the context instead of escaping the async void
                    // method.
                    context.SearchContextViewModel.ErrorMessage = ex.GetErrorMessage();
                }
            }

            stopWatch.Stop();
            tracker.Track((int) stopWatch.ElapsedMilliseconds);
        }

        // Loading the remaining source contexts happens after the using block, so it is not
        // included in the tracked time.
        await ViewModel.SearchSourcesViewModel.LoadNotExistingSourceContexts().ConfigureAwait(false);
    }
}
