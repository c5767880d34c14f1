/*
 * Backs a search text box with a drop-down list of part suggestions. Changing Text sets
 * IsSuggestionsShown, whose setter calls RefreshData. RefreshData shows a single wait item, loads
 * suggestions from the supply-chain part manager and then replaces the list. previousText and
 * suggestions form a one-entry cache, so loading the same text again returns the stored list
 * without a new request. A result whose text has since changed is discarded.
 * SetTextProgrammatically raises supressSuggestionLoad so that text set from code neither opens
 * nor reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.Common.Controls;
using Melnotro.Edp.Search.Common.View.Controls;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suggestions;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Suggestions;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.SearchBox.ViewModels
{
    public class SearchBoxViewModel : NotifyPropertyChangedBase, ITextBoxController
    {
        /// <summary>
        /// Read on every access, so a missing part manager is seen at load time; LoadSuggestions
        /// then returns null, which SetSuggestionsState turns into an empty list.
        /// </summary>
        static private ISuggestionsSearch SuggectionsSearchManager =>
            SupplyChainEntry.Instance.PartManager;

        /// <summary>
        /// Sent as the Size of every suggestions request.
        /// </summary>
        private const int MaxNumOfSuggestions = 10;

        // No need to add a separate SorryScreen because an empty list would be displayed anyway.
        private static readonly IReadOnlyCollection<ISuggestionItem> EmptySuggestions
            = Array.Empty<ISuggestionItem>();

        /// <summary>
        /// One shared WaitViewModel instance, displayed as the whole list while a request is in
        /// flight.
        /// </summary>
        private static readonly IReadOnlyCollection<ISuggestionItem> WaitSuggestions
            = new ISuggestionItem[] {new WaitViewModel()};

        /// <summary>
        /// Text of the most recently started load; it is compared with text to reuse suggestions
        /// and to decide whether a finished load may be cached.
        /// </summary>
        private string previousText;
        private IReadOnlyCollection<ISuggestionItem> suggestions;
        private bool isSuggestionsShown;
        private bool isSearchFiltersShown;
        private string text;
        /// <summary>
        /// True only inside SetTextProgrammatically; ShowSuggestions and RefreshData both return
        /// early while it is set.
        /// </summary>
        private bool supressSuggestionLoad;
        private bool isFocused;

        public bool IsSearchFiltersShown { get => isSearchFiltersShown; set
                {
                    isSearchFiltersShown = value;
                    OnPropertyChanged(nameof(IsSearchFiltersShown));
                } }

        public bool IsFocused
        {
            get => isFocused;
            set => Set(ref isFocused, value);
        }

        public bool IsSuggestionsShown
        {
            get => isSuggestionsShown;
            // Raises the change event and calls RefreshData on every assignment, even an unchanged
            // one. Setting false does nothing more, because RefreshData returns at once.
            set
            {
                isSuggestionsShown = value;
                OnPropertyChanged(nameof(IsSuggestionsShown));
                RefreshData();
            }
        }

        public string Text
        {
            get => text;
            // Typed text reaches ShowSuggestions here, which opens the list and so starts
            // RefreshData.
            set => SetAndRun(ref text, value, ShowSuggestions);
        }

        public ObservableCollectionEx<ISuggestionItem> Suggestions { get; } = new ObservableCollectionEx<ISuggestionItem>();

        public void SetTextProgrammatically(string value)
        {
            // The finally clears the flag even if a handler of the Text change throws, so later
            // typing still loads suggestions.
            try
            {
                supressSuggestionLoad = true;
                Text = value;
            }
            finally
            {
                supressSuggestionLoad = false;
            }
        }

        /// <summary>
        /// Empty text leaves the current list untouched. requestedText detects a newer request: if
        /// "ab" is typed and then "abc", the "ab" result that arrives after the change is dropped
        /// and cannot overwrite the newer list.
        /// </summary>
        public async void RefreshData()
        {
            if (!IsSuggestionsShown || supressSuggestionLoad) return;

            if (!string.IsNullOrEmpty(text))
            {
                var requestedText = text;
                SetSuggestionsState(WaitSuggestions);
                // ConfigureAwait(true) resumes on the captured context, so the bound Suggestions
                // collection is updated there.
                var suggestionSet = await BuildSuggestionSet().ConfigureAwait(true);
                if (requestedText != text)
                    return;
                SetSuggestionsState(suggestionSet);
            }
        }

        /// <summary>
        /// Returns null when there is no manager, and the cached list when text matches
        /// previousText. Text that fails IsPartNumber gets the shared empty list without a service
        /// call. Otherwise the service result is converted. Any exception becomes one
        /// ErrorViewModel entry.
        /// </summary>
        protected async Task<IReadOnlyCollection<ISuggestionItem>> LoadSuggestions()
        {
            try
            {
                if (SuggectionsSearchManager == null)
                    return null;

                if (previousText == text && text != null)
                    return suggestions;

                // Recorded before the part-number check, so text that is not a part number is also
                // remembered as the last requested text.
                previousText = text;

                if (!Text.IsPartNumber())
                    return EmptySuggestions;

                var request = new SuggestionsRequest
                {
                    SearchString = text,
                    Size = MaxNumOfSuggestions
                };
                var response = await SuggectionsSearchManager.GetSuggestionsAsync(request).ConfigureAwait(false);
                return Convert(response.Suggestions);
            }
            catch (Exception e)
            {
                // Descends through nested AggregateExceptions. For Aggregate(Aggregate(Timeout)),
                // the message shown is the timeout's.
                for (; e is AggregateException && e.InnerException != null; e = e.InnerException);

                return new[] {new ErrorViewModel(e.Message)};
            }
        }

        /// <summary>
        /// Caches the loaded list only if previousText still equals the text that was current when
        /// loading began, so a load that was overtaken does not replace the cache.
        /// </summary>
        protected async Task<IEnumerable<ISuggestionItem>> BuildSuggestionSet()
        {
            var requestedText = text;
            var loaded = await LoadSuggestions().ConfigureAwait(false);
            if (requestedText == previousText)
                suggestions = loaded;

            return loaded;
        }

        /// <summary>
        /// A null source yields the shared empty list; otherwise each Suggestion is wrapped in a
        /// SuggestionViewModel, keeping the source order.
        /// </summary>
        private static IReadOnlyCollection<ISuggestionItem> Convert(IEnumerable<Suggestion> source)
        {
            if (source == null)
                return EmptySuggestions;

            return source.Select(SuggestionViewModel.Create).ToList().AsReadOnly();
        }

        private void ShowSuggestions()
        {
            if (supressSuggestionLoad) return;

            IsSuggestionsShown = true;
        }

#pragma warning disable IDE0067 // Dispose objects before losing scope
        /// <summary>
        /// Null is treated as empty. An empty result hides the drop-down, and that setter's
        /// RefreshData call returns at once.
        /// </summary>
        private void SetSuggestionsState(IEnumerable<ISuggestionItem> suggestionItems)
        {
            Suggestions.ReplaceAllSuppressChangeEvents(suggestionItems ?? Array.Empty<ISuggestionItem>());
            if (Suggestions.Count == 0)
                IsSuggestionsShown = false;
        }
#pragma warning restore IDE0067 // Dispose objects before losing scope

        /// <summary>
        /// Raised by Focus and SelectAll so the view can act on the real control; with no
        /// subscriber the calls do nothing.
        /// </summary>
        public event Action FocusRequested;
        public event Action SelectAllRequested;

        public void Focus()
        {
            FocusRequested?.Invoke();
        }

        public void SelectAll()
        {
            SelectAllRequested?.Invoke();
        }
    }
}
