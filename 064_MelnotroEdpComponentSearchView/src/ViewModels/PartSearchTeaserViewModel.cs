/*
 * Teaser that shows how many part-search results have models for the current text, with a command
 * that opens the part search panel. StartSearch asks the part search entry for a predicted count,
 * leaving out components-folder providers, and sets the result and error flags from the answer.
 * DisplayResults depends on IsLoading and CountWithModels, and both setters raise its change
 * notification.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.PartSearch.Interfaces;
using System.Windows.Input;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels;

public class PartSearchTeaserViewModel : NotifyPropertyChangedBase
{
    private bool hasResult;
    private bool hasError;
    private string errorText;
    private string searchString;
    private int countWithModels;
    private bool isLoading;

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
        private set => SetAndNotifyChangedProperties(ref countWithModels, value, nameof(CountWithModels), nameof(DisplayResults));
    }

    public bool IsLoading
    {
        get => isLoading;
        set => SetAndNotifyChangedProperties(ref isLoading, value, nameof(IsLoading), nameof(DisplayResults));
    }

    public bool DisplayResults => !IsLoading && CountWithModels > 0;

    public ICommand GoToPartSearchCommand { get; }

    public PartSearchTeaserViewModel()
    {
        GoToPartSearchCommand = new SimpleCommand(GoToPartSearch);
    }

    public void Reset()
    {
        HasResult = false;
        HasError = false;
        CountWithModels = 0;
    }

    /// <summary>
    /// An async void method, so its exceptions are caught here and reset the state. It returns
    /// without touching anything when PartSearchEntry.Instance is null. Blank text clears loading,
    /// error and count but leaves HasResult and SearchString unchanged.
    /// </summary>
    public async void StartSearch(string text)
    {
        if (PartSearchEntry.Instance == null)
        {
            return;
        }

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

            var result = await PartSearchEntry.Instance
                .GetPredictedPartSearchResultCountAsync(text, partProvider => 
                    partProvider.PartSourceType != PartSourceType.ComponentsFolders);

            // On failure, CountWithModels keeps its earlier value; on success, ErrorText is not
            // cleared and only HasError goes false.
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
        catch 
        {
            // Any exception clears the result, error and count; the finally block then turns off
            // IsLoading on every path through the try.
            Reset();
        }
        finally
        {
            IsLoading = false;
        }
    }

    private void GoToPartSearch()
    {
        // SearchString holds the last non-blank text StartSearch received, unless it was set
        // directly.
        PartSearchEntry.Instance.ShowSearchPanel(SearchString);
    }
}
