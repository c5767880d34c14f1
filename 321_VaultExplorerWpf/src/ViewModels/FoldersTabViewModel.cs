/*
 * Main-window tab that holds the folder tree model and the data view shown beside it. It passes
 * its IsActive state down to the tree model and builds navigation URLs from the current vault's
 * GUID and the visible path.
 */
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Utils;
using VaultExplorer.Wpf.Properties;

namespace VaultExplorer.Wpf.ViewModels;

public sealed class FoldersTabViewModel : AbstractMainTabModel
{
    private FoldersTreeViewModel foldersTreeModel;
    private IView folderDataView;


    public FoldersTabViewModel()
    {
        // Makes the plugin header visible and names the tab from resources.
        PluginHeader.IsVisible = true;
        DisplayNameTab = Resources.Text_Folders;
    }

    
    public FoldersTreeViewModel FoldersTreeModel
    {
        get => foldersTreeModel;
        set => this.Set(ref foldersTreeModel, value);
    }

    public IView DataView
    {
        get => folderDataView;
        set => this.Set(ref folderDataView, value);
    }

    
    public override string GenerateNavigationUrl(string visiblePath = "")
    {
        // Needs FoldersTreeModel and its CurrentVault to be set, since both are dereferenced.
        return Helpers.GetDxpCommandByFolderPath(FoldersTreeModel.CurrentVault.GetVaultGUID(), visiblePath);
    }
    
    protected override void OnPropertyChanged(string propertyName)
    {
        base.OnPropertyChanged(propertyName);
        // The change is copied to the tree model after the base notification is raised.
        if (propertyName == nameof(IsActive))
        {
            FoldersTreeModel.IsActive = IsActive;
        }
    }

    public override bool IsBreadcrumpsSupported => true;
}
