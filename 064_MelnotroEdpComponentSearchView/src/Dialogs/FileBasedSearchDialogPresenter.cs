using System;
using System.Linq;
using System.Windows.Forms;
using Melnotro.Edp.ComponentSearch.ClientWrapper;
using Melnotro.Edp.ComponentSearch.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs;

/// <summary>The library a file-based search runs in.</summary>
public class LibraryChangedEventArgs : EventArgs
{
    public LibraryChangedEventArgs(string library) => Library = library;

    public string Library { get; }
}

/// <summary>
/// Searches a library file that is not installed: the user picks the file, its libraries become
/// sources of the panel and the first of them is searched.
/// </summary>
public class FileBasedSearchDialogPresenter
{
    private readonly SearchSourcesViewModel sourcesViewModel;
    private readonly LocalLibraryManager localLibraryManager;

    public FileBasedSearchDialogPresenter(SearchSourcesViewModel sourcesViewModel, LocalLibraryManager localLibraryManager)
    {
        this.sourcesViewModel = sourcesViewModel;
        this.localLibraryManager = localLibraryManager;
    }

    public event EventHandler OnStartSearching;

    public event EventHandler<LibraryChangedEventArgs> OnLibraryChanged;

    /// <summary>False when no file was chosen.</summary>
    public bool Show()
    {
        using var dialog = new OpenFileDialog { Filter = "Library files|*.IntLib;*.SchLib;*.PcbLib;*.DBLib;*.SVNDBLib;" };
        if (dialog.ShowDialog() != DialogResult.OK)
        {
            return false;
        }

        OnLibraryChanged?.Invoke(this, new LibraryChangedEventArgs(dialog.FileName));
        var sources = localLibraryManager.Register(dialog.FileName).ToList();
        foreach (var source in sources)
        {
            sourcesViewModel.AddOrReplaceVirtualSource(source);
        }

        OnStartSearching?.Invoke(this, EventArgs.Empty);
        if (sources.Any())
        {
            sourcesViewModel.SetCurrentSourceContext(sources[0].Guid);
        }

        return true;
    }
}
