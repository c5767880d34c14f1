/*
 * Holds search text and treats it as a navigation target once it names an existing directory. Each
 * SearchText change re-checks the text: an existing directory raises Navigate and clears the text,
 * while any other non-empty text puts the box in search mode.
 */
using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Autofac;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.SearchBox;

public class SearchBoxViewModel : NotifyPropertyChangedBase
{
    private string searchText;

    public event EventHandler<string> Navigate;
    
    public SearchBoxViewModel()
    {
        CancelSearchCommand = new SimpleCommand(CancelSearch);
    }

    public ICommand CancelSearchCommand { get; }


    public string SearchText
    {
        get => searchText;
        set
        {
            SetAndNotifyChangedProperties(ref searchText, value, nameof(SearchText), nameof(IsSearchMode));
            OnSearchTextChanged();
        }
    }

    public bool IsSearchMode => !string.IsNullOrEmpty(SearchText) && !CanNavigate(SearchText);
    
    protected virtual void CancelSearch()
    {
        SearchText = string.Empty;
    }
    
    protected virtual void OnNavigate(string destination)
    {
        Navigate?.Invoke(this, destination);
        CancelSearch();
    }
    
    private void OnSearchTextChanged()
    {
        var destination = SearchText;
        if (CanNavigate(destination))
        {
            OnNavigate(destination);
        }
    }
    
    private bool CanNavigate(string text)
    {
        // Text starting with two backslashes never navigates and stays search text, and
        // Directory.Exists is not called for it.
        return !text.StartsWith(@"\\") && System.IO.Directory.Exists(text);
    }
}
