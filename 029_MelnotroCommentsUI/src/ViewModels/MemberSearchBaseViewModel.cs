/*
 * Base for member suggestion lists: it holds SuggestedMembers behind a sorted, filtered collection
 * view and runs a debounced search driven by SearchText. Each non-null SearchText restarts a
 * stopwatch and starts the derived SearchUsers, which is expected to call InvokeMemberSearch.
 * After a fixed wait, only the call that sees no newer keystroke goes on to search. searchVersion
 * then makes sure only the latest search replaces the list and clears IsBusySearch.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Data;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Models;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels;

public abstract class MemberSearchBaseViewModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// Default keyboard typing delay for search text input
    /// </summary>
    private readonly double keyboardTypingDelayMs = 400;

    /// <summary>
    /// Delay error correction. The measurements may vary from computer to computer
    /// <see cref="Stopwatch"/>
    /// <see cref="Task.Delay(int)"/>
    /// </summary>
    private readonly double systemTickErrorCorrectionMs = 30;

    private readonly Stopwatch keyboardTypingDelayStopwatch;
    private bool isBusySearch;
    private int searchVersion;
    private string searchText;

    public MemberSearchBaseViewModel()
    {
        SuggestedMembers = new ObservableCollectionEx<MentionMemberViewModel>();
        SuggestedMembersSource = CollectionViewSource.GetDefaultView(SuggestedMembers);
        SuggestedMembersSource.SortDescriptions.Add(new SortDescription(nameof(MentionMemberViewModel.MemberType), ListSortDirection.Ascending));
        // Filtering by SearchText happens locally through IsMatch on each member. Items are
        // ordered by MemberType, ascending.
        SuggestedMembersSource.Filter = item => item is MentionMemberViewModel member && member.IsMatch(SearchText);
        keyboardTypingDelayStopwatch = new Stopwatch();
    }

    public ICollectionView SuggestedMembersSource { get; }

    public ObservableCollectionEx<MentionMemberViewModel> SuggestedMembers { get; }

    public bool IsBusySearch
    {
        get => isBusySearch;
        set => Set(ref isBusySearch, value);
    }

    public string SearchText
    {
        get => searchText;
        set
        {
            // A null value clears the text without searching and stops the stopwatch; Reset relies
            // on this.
            if (value == null)
            {
                Set(ref searchText, value);

                keyboardTypingDelayStopwatch.Reset();

                return;
            }

            keyboardTypingDelayStopwatch.Restart();

            SetAndRunTask(ref searchText, value, () => SearchUsers());
        }
    }

    protected async Task InvokeMemberSearch(Func<Task<List<MentionMemberViewModel>>> searchAction, bool useKeyboardDelay)
    {
        if (useKeyboardDelay)
        {
            // Example: keystrokes at 0 ms and 200 ms. The first call wakes at 430 ms, when the
            // stopwatch restarted at 200 ms shows 230 ms, which is below 400, so it returns. The
            // second wakes at 630 ms, sees 430 ms and searches.
            await Task.Delay(TimeSpan.FromMilliseconds(keyboardTypingDelayMs + systemTickErrorCorrectionMs));

            // Invoke search only if no new typing events came while waiting keyboardTypingDelayMs.
            if (keyboardTypingDelayStopwatch.ElapsedMilliseconds < keyboardTypingDelayMs)
            {
                return;
            }

            // Stopping the stopwatch at zero makes any other call still waiting read 0 ms and
            // return.
            keyboardTypingDelayStopwatch.Reset();
        }

        var version = ++searchVersion;
        try
        {
            IsBusySearch = true;

            // A failing search is swallowed by the catch below, which leaves the previous
            // suggestions in place.
            List<MentionMemberViewModel> users = await searchAction();
            // A newer search has started, so these results are outdated and discarded.
            if (version != searchVersion)
            {
                return;
            }

            SuggestedMembers.Clear();
            SuggestedMembers.AddRangeSuppressChangeEvents(users);
        }
        catch (Exception)
        {
            // ignored
        }
        finally
        {
            // Only the latest search clears the busy flag.
            if (version == searchVersion)
            {
                IsBusySearch = false;
            }
        }
    }

    /// <summary>
    /// Clears the text through the null path, so no search is started.
    /// </summary>
    internal virtual void Reset()
    {
        SearchText = null;
        SuggestedMembers.Clear();
    }

    protected abstract Task SearchUsers(bool keyboardDelay = true);
}
