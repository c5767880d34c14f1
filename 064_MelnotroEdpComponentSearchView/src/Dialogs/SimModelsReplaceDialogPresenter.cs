/*
 * Shows the dialog for replacing a simulation model, with unmanaged sources allowed and results
 * returned with revision. Accept is enabled only for exactly one non-null selection, and the view
 * model can accept the dialog through DialogAcceptRequested. DoSearch builds the replacement
 * sources, focuses the search box, and runs an empty-keyword search. It measures the time taken
 * and then loads the remaining source contexts.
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
    public class SimModelsReplaceDialogPresenter : SearchDialogPresenterBase
    {
        /// <summary>
        /// Combined with the view model's help server name to form HelpKey.
        /// </summary>
        private static readonly string HelpViewName = "SimModelsReplaceDialog";

        public SimModelsReplaceDialogPresenter(ComponentSearchControl control, ComponentSearchViewModel viewModel, IInternalOptions options) : base(control, viewModel)
        {
            options.IsOnlyManagedSources = false;
            viewModel.Mode = ComponentsPanelMode.SimModelsSearch;
            viewModel.DialogAcceptRequested += OnDialogAcceptRequested;
            viewModel.SelectedComponentsChanged += ViewModel_SelectedComponentsChanged;
            HelpKey = new HelpKey(viewModel.HelpServerName, HelpViewName);
        }

        protected override string DefaultDialogName { get; } = "Replace Simulation";

        /// <summary>
        /// Same constant as SimModelsSearchDialogPresenter, so both dialogs compose the same
        /// settings key.
        /// </summary>
        protected override string SettingsKeyFormat { get; } = DialogSettingsConstants.ReplcaDialogSettingKeyFormat;

        protected override HelpKey HelpKey { get; }

        public SearchDialogResult ShowModal() => ShowModalCore(true);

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

        /// <summary>
        /// As async void, this returns to ShowModalCore at the first await that does not finish at
        /// once, so the dialog can open while the search is still running.
        /// </summary>
        protected override async void DoSearch()
        {
            // The timed span covers source creation and the search, including a failed search.
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            using (var tracker = new PerformanceTracker(PerformanceAnalytics.GetServerPerformanceScope(), "CS.SimulationReplace"))
            {
                ViewModel.SearchSourcesViewModel.CreateSourcesForSimulationReplace();

                ViewModel.SearchBoxViewModel.SearchKeywordFilter.FocusOnSearchText();
                var context = ViewModel.SearchSourcesViewModel.GetCurrentSourceContext();
                if (context != null)
                {
                    try
                    {
                        await context.SearchContextViewModel.SearchAsync(string.Empty);
                    }
                    catch (Exception ex)
                    {
                        // A failed search is shown as the context's error message and does not end
                        // the dialog.
                        context.SearchContextViewModel.ErrorMessage = ex.GetErrorMessage();
                    }
                }

                // Tracking stops before the remaining contexts load, so their time is not counted.
                stopWatch.Stop();
                tracker.Track((int)stopWatch.ElapsedMilliseconds);
            }

            // load 'not found' categories after main search to not slow it down
            await ViewModel.SearchSourcesViewModel.LoadNotExistingSourceContexts().ConfigureAwait(false);
        }
    }
}
