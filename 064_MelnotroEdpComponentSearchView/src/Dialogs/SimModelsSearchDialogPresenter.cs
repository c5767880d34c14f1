/*
 * Shows the dialog for picking a local simulation model. It preselects a category by the default
 * library name passed to ShowModal, and returns its result without revision. Accept is enabled
 * only for exactly one non-null selection. DoSearch builds the sources, selects the category, and
 * runs the unmanaged replace search. It measures the time taken and then loads the remaining
 * source contexts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Controls.Wpf.Documentation;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.Views;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs
{
    public class SimModelsSearchDialogPresenter : SearchDialogPresenterBase
    {
        private static readonly string HelpViewName = "SimModelsSearchDialog";

        /// <summary>
        /// ShowModal sets this and DoSearch reads it, so it must be set before ShowModalCore runs.
        /// </summary>
        private string defaultLibraryName;

        public SimModelsSearchDialogPresenter(ComponentSearchControl control, ComponentSearchViewModel viewModel, IInternalOptions options) : base(control, viewModel)
        {
            options.IsOnlyManagedSources = false;
            viewModel.Mode = ComponentsPanelMode.SimModelsSearch;
            viewModel.DialogAcceptRequested += OnDialogAcceptRequested;
            viewModel.SelectedComponentsChanged += ViewModel_SelectedComponentsChanged;
            HelpKey = new HelpKey(viewModel.HelpServerName, HelpViewName);
        }

        /// <summary>
        /// Same key constant as the replace presenter, so the two dialogs compose one settings key.
        /// </summary>
        protected override string SettingsKeyFormat { get; } = DialogSettingsConstants.ReplcaDialogSettingKeyFormat;

        protected override string DefaultDialogName { get; } = "Replace Component";

        protected override HelpKey HelpKey { get; }

        private void ViewModel_SelectedComponentsChanged(IEnumerable<ComponentViewModel> selectedComponents)
        {
            var models = selectedComponents?.ToList();
            // No selection, or two or more components, disables Accept.
            if (models == null || models.Count != 1)
            {
                DialogModel.CanAccept = false;
                return;
            }

            var selectedComponent = models.Single();
            DialogModel.CanAccept = selectedComponent != null;
        }

        public SearchDialogResult ShowModal(string argDefaultLibraryName)
        {
            defaultLibraryName = argDefaultLibraryName;
            // This first access builds DialogModel with the name, help key and settings key, which
            // the constructor has already set; the title is then set on it.
            DialogModel.Title = "Local Simulation Models";

            return ShowModalCore(false);
        }

        /// <summary>
        /// As async void, control returns to ShowModalCore at the first await that does not finish
        /// at once, so the dialog opens while the search may still be running.
        /// </summary>
        protected override async void DoSearch()
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            using (var tracker = new PerformanceTracker(PerformanceAnalytics.GetServerPerformanceScope(), "CS.SimModelsSearch"))
            {
                ViewModel.SearchSourcesViewModel.CreateSourcesForSimModelsSearch();
                // The category is chosen before the current source context is read, so the search
                // below runs in it.
                ViewModel.SearchSourcesViewModel.CategoriesPanel.SelectUnmanagedCategoryByNameOrFirst(defaultLibraryName);

                ViewModel.SearchBoxViewModel.SearchKeywordFilter.FocusOnSearchText();
                var context = ViewModel.SearchSourcesViewModel.GetCurrentSourceContext();
                if (context != null)
                {
                    try
                    {
                        await context.SearchContextViewModel.SearchForUnmanagedReplaceAsync();
                    }
                    catch (Exception ex)
                    {
                        // Search failures become the context's error message and do not escape to
                        // the dialog.
                        context.SearchContextViewModel.ErrorMessage = ex.GetErrorMessage();
                    }
                }

                // Timing stops here, so loading the remaining contexts is not counted.
                stopWatch.Stop();
                tracker.Track((int)stopWatch.ElapsedMilliseconds);
            }

            // load 'not found' categories after main search to not slow it down
            await ViewModel.SearchSourcesViewModel.LoadNotExistingSourceContexts().ConfigureAwait(false);
        }
    }
}
