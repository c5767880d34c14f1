/*
 * Drives a path box that switches between breadcrumbs and an editable path. Update feeds it the
 * current folder, which goes to the BreadcrumbNavigatorViewModel and into Path. Focus commands
 * toggle IsEditMode: gaining focus loads the folder's path for editing, and losing focus raises
 * NavigateToPath with the typed text. The Up command and received HotkeyMessages both move the
 * breadcrumb navigator to the parent folder.
 */
using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Breadcrumbs;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using DevExpress.Mvvm;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.SearchBox;

public class NavigationBoxViewModel : NotifyPropertyChangedBase
{
    private IFolderWithPathViewModel currentFolder;
    private string path;
    private bool isEditMode;

    public NavigationBoxViewModel(IFolderTreeViewModel folderTree)
    {
        BreadcrumbNavigator = new BreadcrumbNavigatorViewModel(folderTree);
        
        BreadcrumbNavigator.Breadcrumbs.CollectionChanged += Breadcrumbs_CollectionChanged;
        
        GotFocusCommand = new SimpleCommand(OnGotFocus);
        LostFocusCommand = new SimpleCommand(OnLostFocus);
        UpCommand = new SimpleCommand(OnUp);
        
        // Any HotkeyMessage is handled as Up; the message content is not inspected.
        Messenger.Default.Register<HotkeyMessage>(this, m => OnUp());
    }

    public BreadcrumbNavigatorViewModel BreadcrumbNavigator { get; }
    public ICommand LoadedCommand { get; }
    public ICommand GotFocusCommand { get; }
    public ICommand LostFocusCommand { get; }
    public ICommand UpCommand { get; }

    public string Path
    {
        get => path;
        set => this.Set(ref path, value);
    }
    
    public bool IsEditMode
    {
        get => isEditMode;
        set => SetAndRun(ref isEditMode, value, OnIsEditModeChanged);
    }

    /// <summary>
    /// Hidden while editing; with HideBreadcrumbWhenAtRoot set, it is also hidden when exactly one
    /// breadcrumb exists, e.g. Count 1 gives false and Count 3 gives true.
    /// </summary>
    public bool IsBreadcrumbsVisible => !IsEditMode && (!hideBreadcrumbWhenAtRoot || !(BreadcrumbNavigator.Breadcrumbs.Count == 1));

    private bool hideBreadcrumbWhenAtRoot;
    public bool HideBreadcrumbWhenAtRoot
    {
        get => hideBreadcrumbWhenAtRoot;
        set => SetAndNotifyChangedProperties(ref hideBreadcrumbWhenAtRoot, value, nameof(HideBreadcrumbWhenAtRoot), nameof(IsBreadcrumbsVisible));
    }

    public event EventHandler<string> NavigateToPath;

    public void Update(IFolderWithPathViewModel folder)
    {
        // currentFolder is stored first because UpButtonToolTip and entering edit mode both read
        // it.
        currentFolder = folder;
        BreadcrumbNavigator.Update(folder);
        Path = folder.Path;
        OnPropertyChanged(nameof(UpButtonToolTip));
    }

    /// <summary>
    /// Null when the current folder, its parent or the parent's name is null; a parent named Docs
    /// gives Up to "Docs" (Alt + Up Arrow).
    /// </summary>
    public string UpButtonToolTip => currentFolder?.ParentFolder?.Name != null ? $"Up to \"{currentFolder.ParentFolder.Name}\" (Alt + Up Arrow)" : null;

    private void OnIsEditModeChanged()
    {
        RaisePropertyChanged(nameof(IsBreadcrumbsVisible));
        // Entering edit mode replaces any earlier typed text and relies on Update having set
        // currentFolder; leaving it raises NavigateToPath even if Path was not changed.
        if (IsEditMode)
        {
            Path = currentFolder.Path;
        }
        else
        {
            NavigateToPath?.Invoke(this, Path);
        }
    }

    private void OnGotFocus()
    {
        IsEditMode = true;
    }

    private void OnLostFocus()
    {
        IsEditMode = false;
    }
    
    private void OnUp()
    {
        BreadcrumbNavigator.NavigateToParentFolder();
        OnPropertyChanged(nameof(UpButtonToolTip));
    }
    
    private void Breadcrumbs_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Visibility depends on the breadcrumb count, so every collection change re-evaluates it.
        RaisePropertyChanged(nameof(IsBreadcrumbsVisible));
    }
    
}
