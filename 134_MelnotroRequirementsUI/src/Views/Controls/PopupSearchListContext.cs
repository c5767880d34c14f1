using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Requirements.Contracts.Helpers;

namespace Melnotro.Requirements.UI.Views.Controls;

/// <summary>
/// Context for <see cref="PopupSearchList"/>. Used to provide data for popup search list. Contains search logic and item selection.
/// </summary>
/// <typeparam name="T">Type of items in search list.</typeparam>
public class PopupSearchListContext<T> : NotifyPropertyChangedBase
{
    private readonly Func<string, Task<List<T>>> searchAction;
    private readonly string selectedItemPlaceholder;
    private readonly Stopwatch keyboardTypingDelayStopwatch;

    /// <summary>
    /// The typing delay waits 400 + 30 = 430 ms, then runs the search only if at least 400 ms have
    /// passed since the last keystroke.
    /// </summary>
    private readonly double keyboardTypingDelayMs = 400;
    //System.Tick is not exact as Environment.TickCount, so we need to add some error correction
    private readonly double systemTickErrorCorrectionMs = 30;
    #region Properties

    //search result items
    public ObservableCollectionEx<T> Items { get; } = new();

    public ICommand ApplySelectionCommand { get; }

    #endregion

    /// <summary>
    /// PopupSearchListContext constructor
    /// </summary>
    /// <param name="searchAction">method to be called when search is triggered, should return list of items</param>
    /// <param name="searchWatermark">text to be shown in searchbox when empty</param>
    /// <param name="selectedItemPlaceholder">text to be shown when no item selected</param>
    public PopupSearchListContext(Func<string, Task<List<T>>> searchAction, string searchWatermark, string selectedItemPlaceholder)
    {
        ApplySelectionCommand = new RelayCommand<object>(OnItemSelect);
        this.searchAction = searchAction;
        SearchWatermarkText = searchWatermark;
        this.selectedItemPlaceholder = selectedItemPlaceholder;

        keyboardTypingDelayStopwatch = new Stopwatch();
    }

    /// <summary>
    /// Apply selection from search list
    /// </summary>
    /// <param name="obj"></param>
    private void OnItemSelect(object obj)
    {
        // The popup closes even when the argument is not a T; in that case the selection stays
        // unchanged.
        IsPopupSearchOpen = false;

        if (obj is T item)
        {
            SelectedItem = item;
            RaisePropertyChanged(nameof(SelectedItemDisplayValue));
        }
    }

    #region Selected item properties

    /// <summary>
    /// raised when selected item is changed
    /// </summary>
    public event EventHandler SelectionChanged;

    private T selectedItem;

    public T SelectedItem
    {
        get => selectedItem;
        set
        {
            // SelectionChanged is raised on every assignment, even when the value is the same as
            // before.
            Set(ref selectedItem, value);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Falls back to the placeholder when nothing is selected or when the item's ToString is null
    /// or empty.
    /// </summary>
    public string SelectedItemDisplayValue => SelectedItem?.ToString().AsNullIfEmpty() ?? selectedItemPlaceholder;

    #endregion

    #region PopupSearch properties

    private string searchText;
    private bool isPopupSearchOpen;
    private bool isBusySearch;
    private int searchVersion;


    public bool IsPopupSearchOpen
    {
        get => isPopupSearchOpen;
        set
        {
            // Opening clears SearchText first, which also resets the typing stopwatch. The first
            // search then runs at once with null text and no delay.
            if (value && !isPopupSearchOpen) //when is popup opening start search
            {
                SearchText = null;
                SetAndRunTask(ref isPopupSearchOpen, value, () => DoSearch(false));
            }
            else
            {
                // Closing clears the results, so the next opening starts with an empty list until
                // its search completes.
                Set(ref isPopupSearchOpen, value); //isBusy should not change when popup is closing
                Items.Clear(); //clear any
            }
        }
    }

    public string SearchText
    {
        get => searchText;
        set
        {
            // Null text resets the stopwatch and starts no search.
            if (value == null)
            {
                Set(ref searchText, value);
                keyboardTypingDelayStopwatch.Reset();
            }
            else
            {
                // Each keystroke restarts the stopwatch, so pending searches from earlier
                // keystrokes see a short elapsed time and give up.
                keyboardTypingDelayStopwatch.Restart(); //we are interested only in the last keyboard click, so restart is ok 
                // Each keystroke starts its own search task; the task is not awaited, and the
                // delay check decides which of them continues.
                _ = SetAndRunTask(ref searchText, value, () => DoSearch());
            }
        }
    }

    public string SearchWatermarkText { get; }

    public bool IsBusySearch
    {
        get => isBusySearch;
        set => Set(ref isBusySearch, value);
    }

    #endregion

    private async Task DoSearch(bool useKeyboardDelay = true)
    {
        if (searchAction == null)
        {
            return;
        }

        if (useKeyboardDelay)
        {
            //wait to make sure the user is done typing
            await Task.Delay(TimeSpan.FromMilliseconds(keyboardTypingDelayMs + systemTickErrorCorrectionMs));

            // With keys at 0 ms and 300 ms, the first task wakes at 430 ms and sees 130 ms
            // elapsed, so it returns. The second wakes at 730 ms, sees 430 ms elapsed, and runs.
            if (keyboardTypingDelayStopwatch.ElapsedMilliseconds < keyboardTypingDelayMs)
            {
                return;
            }

            // Resetting sets the elapsed time to 0, so any other pending delayed task that wakes
            // later also returns.
            keyboardTypingDelayStopwatch.Reset();
        }

        var version = ++searchVersion;
        try
        {
            IsBusySearch = true;
            // The search reads the current searchText field when it runs, not the text present
            // when the task started.
            var result = await searchAction(searchText);
            if (version != searchVersion)
            {
                return;
            }
            // The old results stay visible until the new ones arrive, then are replaced in one
            // step.
            Items.Clear();
            Items.AddRangeSuppressChangeEvents(result);
        }
        finally
        {
            // IsBusySearch is cleared by the latest search even if searchAction throws; the exception
            // still propagates out of the task.
            if (version == searchVersion)
            {
                IsBusySearch = false;
            }
        }
    }

    public void Reset()
    {
        Items.Clear();
        SearchText = null;
        // Assigning default raises SelectionChanged, so listeners are told about the reset.
        SelectedItem = default;
        RaisePropertyChanged(nameof(SelectedItemDisplayValue));
    }
}
