/*
 * View model for an address bar. It keeps the committed path, an editable copy, breadcrumbs built
 * by the navigator, and a history of header/command pairs. Enter either hands the edited text to
 * the search provider or, when search is off, turns it into a DXP command, asks PathChanged to
 * accept it, records it in history and commits it as Path. Setting Path rebuilds the breadcrumbs
 * and refreshes EditingPath. History round-trips through "header|command" strings, focus toggles
 * edit mode, and copy rewrites clipboard text into the Navigate_URL prefix form.
 */
namespace VaultExplorer.Wpf.ViewModels;

/// <summary>
/// One history entry, pairing the text shown to the user with the command string used to navigate
/// there.
/// </summary>
public class NavigatorItemViewModel : NotifyPropertyChangedBase
{
    private string header;

    public string Header
    {
        get => header;
        set => Set(ref header, value);
    }

    private string dxpCommand;

    public string DxpCommand
    {
        get => dxpCommand;
        set => Set(ref dxpCommand, value);
    }

    public override string ToString()
    {
        return $"NavigatorItem({header}, dxp:{dxpCommand})";
    }
}


public class NavigatorViewModel : NotifyPropertyChangedBase, IPathNavigator
{
    private const string NavigateUrlPrefix = "DXP://VaultExplorer:Navigate_URL?";
    private const string NavigatePrefix = "DXP://VaultExplorer:Navigate?";

    private readonly BreadrampsNavigator navigator;
    /// <summary>
    /// The joining character in the History getter is element 0, and SetHistory splits on the whole
    /// array, so both directions use the same separator.
    /// </summary>
    private static readonly char[] historyItemValuesSplitter = [ '|' ];

    /// <summary>
    /// IsDxpCommand treats text as a command when, after trimming, it starts with either prefix.
    /// </summary>
    private static readonly string[] knownPrefixes =
    [
        NavigateUrlPrefix,
        NavigatePrefix
    ];

    public NavigatorViewModel(BreadrampsNavigator navigator)
    {
        this.navigator = navigator;
        GotFocusCommand = new SimpleCommand(OnGotFocus);
        LostFocusCommand = new SimpleCommand(OnLostFocus);
        EnterCommand = new RelayCommand<object>(EnterAction);
        EscapeCommand = new RelayCommand<object>(DoEscape);
        CopyCommand = new RelayCommand<object>(DoCopyOrCut);
        PathItems = [];
        Breadcrumbs = [];
        // Search is on by default, so Enter searches rather than submitting a path until a caller
        // turns this off.
        IsSearchSupported = true;
    }

    public ObservableCollectionEx<BreadcrumbViewModel> Breadcrumbs { get; }

    public ObservableCollectionEx<NavigatorItemViewModel> PathItems { get; }

    public ICommand RefreshCommand { get; set; }

    public ICommand EnterCommand { get; }

    public ICommand EscapeCommand { get; }

    public ICommand CopyCommand { get; }

    public ICommand GotFocusCommand { get; }

    public ICommand LostFocusCommand { get; }

    public string GenericSearchId { get; set; }
    public IVaultExplorerSearchProvider SearchProvider { get; set; }

    private bool isSearchSupported;

    public bool IsSearchSupported
    {
        get => isSearchSupported;
        set => Set(ref isSearchSupported, value);
    }

    private string editingPath;

    public string EditingPath
    {
        get => editingPath;
        set => Set(ref editingPath, value);
    }

    public IList<string> History
    {
        // A new array is built on each read, so changing the returned list leaves PathItems
        // untouched. For example, header "Docs" with command "X" becomes "Docs|X".
        get => PathItems.Select(p => $"{p.Header}{historyItemValuesSplitter[0]}{p.DxpCommand}").ToArray();
        set => SetHistory(value);
    }

    private bool isBreadcrumpsSupported;

    public bool IsBreadcrumpsSupported
    {
        get => isBreadcrumpsSupported;
        // The extra name is passed because IsBreadcrumpsVisible is derived from this flag and from
        // IsEditMode.
        set => Set(ref isBreadcrumpsSupported, value, nameof(IsBreadcrumpsVisible));
    }

    private bool isEditMode;

    public bool IsEditMode
    {
        get => isEditMode;
        set => Set(ref isEditMode, value, nameof(IsBreadcrumpsVisible));
    }

    public bool IsBreadcrumpsVisible => IsBreadcrumpsSupported && !IsEditMode;

    private string path;

    public string Path
    {
        get => path;
        set => SetPath(value);
    }

    private void SetPath(string value)
    {
        var displayPath = value;
        // If the marker appears past index 1, only the text after the marker and one more
        // character is shown. For "abc?NavigatorDisplayPath=Folder/Sub", the index is 4 and the
        // marker is 20 long, so display starts at 25 and gives "Folder/Sub". A null value gives -1
        // and is shown as null.
        var displayStartIndex = (value ?? string.Empty).IndexOf("NavigatorDisplayPath", StringComparison.OrdinalIgnoreCase);
        if (displayStartIndex > 1)
        {
            displayPath = value[(displayStartIndex + "NavigatorDisplayPath".Length + 1)..];

        }

        // Breadcrumbs are built from the full value, not from the trimmed display part.
        UpdateBreadcrumbs(value);

        // The stored path is the display part. The action copies it into EditingPath so the text
        // box matches the committed path.
        SetAndRun(ref path, displayPath, () => EditingPath = displayPath);
    }

    private void UpdateBreadcrumbs(string value)
    {
        using (Breadcrumbs.DeclareSuppressChangeEventsBlock())
        {
            // The list is rebuilt from scratch on every path change, inside the collection's
            // suppress block.
            Breadcrumbs.Clear();
            var brcrmb = navigator.GetItemsFromPath(value);
            foreach (var br in brcrmb)
            {
                Breadcrumbs.Add(br);
            }
        }
    }

    public Func<string, bool> PathChanged { get; set; }

    public Action<string> ShowTab { get; set; }

    public INavigationUrlGenerator UrlGenerator { get; set; }

    public void ClearHistory()
    {
        using (PathItems.DeclareSuppressChangeEventsBlock())
        {
            PathItems.Clear();
        }
    }

    private void EnterAction(object param)
    {
        if (IsSearchSupported)
        {
            DoSearch();
        }
        else
        {
            DoValidateAndSubmitPath();
        }
    }

    private void DoSearch()
    {
        SearchProvider?.Search(GenericSearchId, EditingPath);
    }

    private void DoValidateAndSubmitPath()
    {
        // Blank input is normalised to empty and nothing is submitted.
        if (string.IsNullOrWhiteSpace(EditingPath))
        {
            EditingPath = string.Empty;
            return;
        }

        if (EditingPath == Path)
        {
            return;
        }

        var dxpCommand = IsDxpCommand(EditingPath) ? EditingPath : GetDxpCommand(EditingPath);
        // With no PathChanged handler, the result counts as a rejection and the edit is reverted
        // below.
        var isNewPathAccepted = PathChanged?.Invoke(dxpCommand) ?? false;

        if (isNewPathAccepted)
        {
            // History only changes when no entry already holds this exact command. If the typed
            // text was itself a command, it is first reduced to a folder path so the stored header
            // is readable.
            if (!PathItems.Any(p => string.Equals(p.DxpCommand, dxpCommand, StringComparison.CurrentCulture)))
            {
                if (IsDxpCommand(EditingPath))
                {
                    EditingPath = Helpers.GetFolderPathFromDxpCommand(EditingPath);
                }

                // An entry whose header matches, ignoring case, gets its command replaced rather
                // than being duplicated.
                var matchedNavItem = PathItems
                    .FirstOrDefault(pi => string.Equals(EditingPath, pi.Header, StringComparison.OrdinalIgnoreCase));

                if (matchedNavItem is not null)
                {
                    matchedNavItem.DxpCommand = dxpCommand;
                }
                else
                {
                    PathItems.Add(new NavigatorItemViewModel { Header = EditingPath, DxpCommand = dxpCommand });
                }
            }

            // Assigning Path runs SetPath, which rebuilds the breadcrumbs and resets EditingPath.
            Path = EditingPath;
        }
        else
        {
            EditingPath = Path;
        }
    }

    private string GetDxpCommand(string path)
    {
        path = path?.Trim();
        if (!string.IsNullOrWhiteSpace(path))
        {
            // A history entry with the same header is used only if its command carries a known
            // prefix. Otherwise the URL generator is asked, then Helpers with an empty first
            // argument.
            var matchedNavItem = PathItems
                .FirstOrDefault(pi =>
                    string.Equals(path, pi.Header, StringComparison.OrdinalIgnoreCase) &&
                    !string.IsNullOrWhiteSpace(pi.DxpCommand));

            if (matchedNavItem is not null && IsDxpCommand(matchedNavItem.DxpCommand))
            {
                return matchedNavItem.DxpCommand;
            }
        }

        return UrlGenerator?.GenerateNavigationUrl(path) ?? Helpers.GetDxpCommandByFolderPath(string.Empty, path);
    }

    private bool IsDxpCommand(string path)
    {
        path = path?.Trim();
        return !string.IsNullOrWhiteSpace(path) && knownPrefixes.Any(path.StartsWith);
    }

    private void OnGotFocus()
    {
        IsEditMode = true;
    }

    private void OnLostFocus()
    {
        IsEditMode = false;
    }

    private void DoEscape(object obj)
    {
        EditingPath = Path;
    }

    private void DoCopyOrCut(object obj)
    {
        // Nothing happens unless the clipboard holds text.
        if (!Clipboard.ContainsText())
        {
            return;
        }

        var clipboardText = Clipboard.GetText();
        // Acts only when the whole edit text was copied or the box is empty. Plain paths are
        // converted to a command with the Navigate prefix swapped for Navigate_URL. Navigate
        // commands are rewritten the same way, and Navigate_URL text is left as it is.
        if (string.Equals(clipboardText, EditingPath, StringComparison.Ordinal) || string.IsNullOrEmpty(EditingPath))
        {
            if (!IsDxpCommand(clipboardText)) // url copy/paste
            {
                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(GetDxpCommand(clipboardText)?.Replace(NavigatePrefix, NavigateUrlPrefix), true);
            }
            else
            {
                if (clipboardText.StartsWith(NavigatePrefix, StringComparison.Ordinal))
                {
                    clipboardText = clipboardText.Replace(NavigatePrefix, NavigateUrlPrefix);
                    Clipboard.SetDataObject(clipboardText, true);
                }
            }
        }
    }

    private void SetHistory(IList<string> values)
    {
        using (PathItems.DeclareSuppressChangeEventsBlock())
        {
            PathItems.Clear();
            // Blank entries are skipped. "Docs" gives header Docs with an empty command, and
            // "a|b|c" gives header a with command b, dropping the rest.
            if (values is not null && values.Any())
            {
                foreach (var histItemText in values)
                {
                    if (!string.IsNullOrWhiteSpace(histItemText))
                    {
                        var itemDetails = histItemText.Split(historyItemValuesSplitter);
                        var navItem = new NavigatorItemViewModel
                        {
                            Header = itemDetails[0],
                            DxpCommand = (itemDetails.Length > 1 ? itemDetails[1] : string.Empty)
                        };
                        PathItems.Add(navItem);
                    }
                }
            }
        }
    }
}
