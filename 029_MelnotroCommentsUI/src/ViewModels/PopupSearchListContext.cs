/*
 * Generic popup search list: opening the popup runs an immediate search, and typing in SearchText
 * runs a debounced search. Both write results into Items, and searchVersion keeps slower, outdated
 * searches from overwriting newer ones. ApplySelectionCommand closes the popup and stores the
 * chosen item as SelectedItem, which raises SelectionChanged. Closing the popup empties Items.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Input;
using Melnotro.Comments.Helpers;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels;

public class PopupSearchListContext<T> : NotifyPropertyChangedBase
{
    private readonly Func<string, Task<List<T>>> searchAction;
    /// <summary>
    /// Shown by SelectedItemDisplayValue when nothing is selected or the selected item's ToString
    /// is empty.
    /// </summary>
    private readonly string selectedItemPlaceholder;
    private readonly double keyboardTypingDelayMs = 400;
    private readonly Stopwatch keyboardTypingDelayStopwatch;

    /// <summary>
    /// Delay error correction. The measurements may vary from computer to computer
    /// <see cref="Stopwatch"/>
    /// <see cref="Task.Delay(int)"/>
    /// </summary>
    private readonly double systemTickErrorCorrectionMs = 30;

    private T selectedItem;
    private string searchText;
    private bool isPopupSearchOpen;
    private bool isBusySearch;
    private int searchVersion;

    public PopupSearchListContext(Func<string, Task<List<T>>> searchAction, string searchWatermark, string selectedItemPlaceholder)
    {
        // A command parameter that is not a T only closes the popup and leaves the selection
        // unchanged.
        ApplySelectionCommand = new RelayCommand<object>(OnItemSelect);
        this.searchAction = searchAction;
        SearchWatermarkText = searchWatermark;
        this.selectedItemPlaceholder = selectedItemPlaceholder;

        keyboardTypingDelayStopwatch = new Stopwatch();
    }

    public event EventHandler SelectionChanged;

    public ICommand ApplySelectionCommand { get; }

    public ObservableCollectionEx<T> Items { get; } = new ObservableCollectionEx<T>();

    private void OnItemSelect(object obj)
    {
        IsPopupSearchOpen = false;
        if (obj is T item)
        {
            SelectedItem = item;
            RaisePropertyChanged(nameof(SelectedItemDisplayValue));
        }
    }

    public T SelectedItem
    {
        get => selectedItem;
        set
        {
            Set(ref selectedItem, value);
            // Raised on every assignment, whether or not the value changed.
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public string SelectedItemDisplayValue => SelectedItem?.ToString().AsNullIfEmpty() ?? selectedItemPlaceholder;

    public bool IsPopupSearchOpen
    {
        get => isPopupSearchOpen;
        set
        {
            // Only the closed-to-open transition searches. It clears SearchText first, which also
            // stops the stopwatch, and then searches at once with a null query.
            if (value && !isPopupSearchOpen)
            {
                SearchText = null;
                SetAndRunTask(ref isPopupSearchOpen, value, () => DoSearch(useKeyboardDelay: false));
                return;
            }

            // Closing the popup, or setting true while it is already open, just empties Items.
            Set(ref isPopupSearchOpen, value);
            Items.Clear();
        }
    }

    public string SearchText
    {
        get => searchText;
        set
        {
            if (value == null)
            {
                Set(ref searchText, value);

                keyboardTypingDelayStopwatch.Reset();

                return;
            }

            keyboardTypingDelayStopwatch.Restart();

            SetAndRunTask(ref searchText, value, () => DoSearch());
        }
    }

    public string SearchWatermarkText { get; }

    public bool IsBusySearch
    {
        get => isBusySearch;
        set => Set(ref isBusySearch, value);
    }

    private async Task DoSearch(bool useKeyboardDelay = true)
    {
        if (searchAction == null)
        {
            return;
        }

        if (useKeyboardDelay)
        {
            // Same debounce as member search: wait 430 ms, then search only if at least 400 ms
            // have passed since the last keystroke.
            await Task.Delay(TimeSpan.FromMilliseconds(keyboardTypingDelayMs + systemTickErrorCorrectionMs));

            // Invoke search only if no new typing events came while waiting keyboardTypingDelayMs.
            if (keyboardTypingDelayStopwatch.ElapsedMilliseconds < keyboardTypingDelayMs)
            {
                return;
            }

            keyboardTypingDelayStopwatch.Reset();
        }

        var version = ++searchVersion;
        try
        {
            IsBusySearch = true;

            // Errors from the search are not caught here, unlike member search; IsBusySearch is
            // still cleared by the latest search.
            var users = await searchAction(searchText);
            // Results from a search overtaken by a newer one are discarded.
            if (version != searchVersion)
            {
                return;
            }
            Items.Clear();
            Items.AddRangeSuppressChangeEvents(users);
        }
        finally
        {
            if (version == searchVersion)
            {
                IsBusySearch = false;
            }
        }
    }
}
