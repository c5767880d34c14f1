/*
 * Keeps the search box text apart from the current context's keyword filter. A search copies the
 * text into the filter, and only if the filter reports a change does it push the keyword into the
 * context, save its filters, stop the running search and apply the filters again. Switching
 * context reloads the keyword from the new context's request parameters, except when the user has
 * edited the keyword before any context was set.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.ViewModels.Filters;
using System.Windows.Input;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public class SearchBoxViewModel : ViewModelBase
    {
        private readonly IInternalOptions internalOptions;
        private CategoryContextViewModel currentContext;
        private string searchText;
        private ICommand startAutoSearchCommand;
        private ICommand startSearchCommand;
        private ICommand stopSearchCommand;
        private ICommand keywordEditedCommand;
        /// <summary>
        /// Set by KeywordEditedCommand and cleared only after a search reaches a context.
        /// </summary>
        private bool keywordEdited;

        public SearchBoxViewModel(IEventManager eventManager, IInternalOptions internalOptions)
        {
            SearchKeywordFilter = new TextValueFilterViewModel(eventManager, ParameterFilterValue.Empty, "KeywordFilterChanged");
            this.internalOptions = internalOptions;
        }

        public TextValueFilterViewModel SearchKeywordFilter { get; }

        public string SearchText
        {
            get { return searchText; }
            set { Set(ref searchText, value); }
        }

        public ICommand StartSearchCommand
        {
            // Commands are created once on first access. A manual search clears the box
            // afterwards, while auto-search keeps the text and can run only when
            // IsAutoSearchEnabled is on.
            get { return startSearchCommand ?? (startSearchCommand = new SimpleCommand(() => StartSearch(true))); }
        }

        public ICommand StartAutoSearchCommand
        {
            get { return startAutoSearchCommand ?? (startAutoSearchCommand = new SimpleCommand(() => StartSearch(false), () => internalOptions.IsAutoSearchEnabled)); }
        }

        public ICommand KeywordEditedCommand
        {
            get { return keywordEditedCommand ?? (keywordEditedCommand = new SimpleCommand(OnKeywordEdited)); }
        }

        public ICommand StopSearchCommand
        {
            get { return stopSearchCommand ?? (stopSearchCommand = new SimpleCommand(() => (GetCurrentSearchContext())?.StopSearch())); }
        }

        public void SetCategoryContext(CategoryContextViewModel newContext)
        {
            SearchKeywordFilter.FreezeSelectionChangedEvents();
            // The reload is skipped only on the first assignment, while currentContext is still
            // null, after the user typed. In that case the typed keyword survives, and every later
            // switch overwrites it.
            if (!keywordEdited || currentContext != null)
            {
                // A context with no request parameters or no keyword leaves the filter empty.
                var keyword = newContext.SearchRequestParameters?.Keyword;
                SearchText = string.Empty;
                SearchKeywordFilter.Text = keyword ?? string.Empty;
            }
            SearchKeywordFilter.UnFreezeSelectionChangedEvents();
            currentContext = newContext;
        }

        private SearchContextViewModel GetCurrentSearchContext()
        {
            return currentContext?.SearchContextViewModel;
        }

        private void StartSearch(bool clearText)
        {
            SearchKeywordFilter.Text = searchText;
            // Unless IsModified reports a change, no search runs, but the box is still cleared
            // when clearText is true.
            if (SearchKeywordFilter.IsModified)
            {
                var activeContext = GetCurrentSearchContext();
                if (activeContext != null)
                {
                    activeContext.Keyword = searchText;
                    activeContext.SaveFiltersSettings();
                    // The running search is stopped and the filters are saved before the new apply
                    // starts.
                    activeContext.StopSearch();
                    activeContext.ApplyFiltersAsync().ConfigureAwait(true);
                    // The flag stays true when there is no current context.
                    keywordEdited = false;
                }
            }

            if (clearText)
            {
                SearchText = string.Empty;
            }
        }

        private void OnKeywordEdited()
        {
            keywordEdited = true;
        }

        public void ClearFilter()
        {
            // The box, the filter and the context keyword are all emptied, but no new search is
            // started.
            SearchKeywordFilter.Text = string.Empty;
            SearchText = string.Empty;
            var searchContext = (GetCurrentSearchContext());
            if(searchContext != null) 
                searchContext.Keyword = string.Empty;
        }

        public void FocusOnSearchText()
        {
            SearchKeywordFilter.FocusOnSearchText();
        }
    }
}
