/*
 * Carries out the actions behind breadcrumb items on the shared ComponentSearchViewModel. These
 * actions clear the keyword, clear the multi-revision search, put a keyword back into the search
 * box, and remove or jump to a parameter filter. Every action that touches results goes through
 * the current category context and does nothing when that context is null.
 */
using System.Collections.Generic;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Filters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps
{
    public class BreadcrumpsCommandsExecutor
    {
        private readonly ComponentSearchViewModel componentSearchViewModel;

        public BreadcrumpsCommandsExecutor(ComponentSearchViewModel componentSearchViewModel)
        {
            this.componentSearchViewModel = componentSearchViewModel;
        }

        public void ResetKeyword()
        {
            componentSearchViewModel.SearchBoxViewModel.ClearFilter();
            // Starts re-filtering without awaiting it, so the method returns before results
            // refresh; with no category context nothing is filtered.
            componentSearchViewModel.CurrentCategoryContext?.SearchContextViewModel.ApplyFiltersAsync().ConfigureAwait(false);
        }

        public void ResetMultipleSearch()
        {
            // An empty revision list clears the multiple search; the task is started and not
            // awaited.
            componentSearchViewModel.CurrentCategoryContext?.SearchContextViewModel.SearchMultipleRevisionsAsync(new List<string>()).ConfigureAwait(false);
        }

        public void FocusOnSearchbox(KeywordValueCrumpViewModel crump)
        {
            componentSearchViewModel.SearchBoxViewModel.SearchText = crump.Value;
            componentSearchViewModel.SearchBoxViewModel.FocusOnSearchText();
        }

        public void UnselectFilter(FilterInfo info)
        {
            var categoryContext = componentSearchViewModel.CurrentCategoryContext;
            categoryContext?.ParameterFilters.UnselectFilter(info);

            // Runs after the unselect so the re-applied filters no longer include the removed one.
            categoryContext
                ?.SearchContextViewModel.ApplyFiltersAsync()
                .ConfigureAwait(false);
        }

        public void GotoFilter(FilterInfo info)
        {
            componentSearchViewModel.CurrentCategoryContext?.ParameterFilters.NavigateTo(info);
        }
    }
}
