/*
 * Holds the state for a teaser that shows how many parts a part search would find for some text.
 * StartSearch asks PartSearchEntry.Instance for a predicted count asynchronously and updates the
 * loading, result, error and count properties, each of which raises change notifications through
 * the base Set helpers. DisplayResults is computed from IsLoading and CountWithModels, so both
 * setters also notify it. GoToPartSearchCommand opens the search panel with the last searched
 * string.
 */
using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.Models;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.ViewModels
{
    public class PartSearchTeaserViewModel : NotifyPropertyChangedBase
    {
        private int countWithModels;
        private string errorText;
        private bool hasError;
        private bool hasResult;
        private bool isLoading;
        private string searchString;

        public PartSearchTeaserViewModel()
        {
            GoToPartSearchCommand = new SimpleCommand(GoToPartSearch);
        }

        public bool HasResult
        {
            get => hasResult;
            private set => Set(ref hasResult, value);
        }

        public bool HasError
        {
            get => hasError;
            private set => Set(ref hasError, value);
        }

        public string ErrorText
        {
            get => errorText;
            private set => Set(ref errorText, value);
        }

        public string SearchString
        {
            get => searchString;
            set => Set(ref searchString, value);
        }

        public int CountWithModels
        {
            get => countWithModels;
            // Also raises DisplayResults, because that property depends on the count.
            private set => SetAndNotifyChangedProperties(ref countWithModels, value, nameof(CountWithModels),
                nameof(DisplayResults));
        }

        public bool IsLoading
        {
            get => isLoading;
            set => SetAndNotifyChangedProperties(ref isLoading, value, nameof(IsLoading), nameof(DisplayResults));
        }

        /// <summary>
        /// With IsLoading false and a count of 3 this is true; while loading it is false whatever
        /// the count.
        /// </summary>
        public bool DisplayResults => !IsLoading && CountWithModels > 0;

        public ICommand GoToPartSearchCommand { get; }

        public void Reset()
        {
            HasResult = false;
            HasError = false;
            CountWithModels = 0;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(category: "Design", checkId: "CA1031: Do not catch general exception types", Justification = "Legacy code")]
        public async void StartSearch(string text)
        {
            if (PartSearchEntry.Instance == null)
            {
                return;
            }

            // Blank text clears the loading flag, the error flag and the count without calling the
            // service; HasResult and ErrorText keep their values.
            if (string.IsNullOrWhiteSpace(text))
            {
                IsLoading = false;
                HasError = false;
                CountWithModels = 0;
                return;
            }

            try
            {
                IsLoading = true;
                SearchString = text;

                FoundPartsIntro result = await PartSearchEntry.Instance.GetPredictedPartSearchResultCountAsync(text);

                // On failure CountWithModels keeps its previous value, and the service's error
                // text is shown.
                if (result.Success)
                {
                    HasResult = result.CountWithModels > 0;
                    HasError = false;
                    CountWithModels = result.CountWithModels;
                }
                else
                {
                    HasResult = false;
                    HasError = true;
                    ErrorText = result.ErrorText;
                }
            }
            catch (Exception)
            {
                // Any exception resets the result, error and count. The finally block then clears
                // IsLoading on every path, including success and failure.
                Reset();
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void GoToPartSearch()
        {
            // SearchString holds the last non-blank text passed to StartSearch.
            PartSearchEntry.Instance.ShowSearchPanel(SearchString);
        }
    }
}
