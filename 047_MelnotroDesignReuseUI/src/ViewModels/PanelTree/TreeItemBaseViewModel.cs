using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;

namespace Melnotro.DesignReuse.UI.ViewModels.PanelTree;

/// <summary>
/// A node of a provider's tree (a folder or a reuse item): the model it shows, its parent folder,
/// its selection and its search match.
/// </summary>
public abstract class TreeItemBaseViewModel : NotifyPropertyChangedBase
{
    private bool isSelected;

    public IDesignReuseTreeItem ItemModel { get; protected set; }

    public FolderViewModel? Parent { get; protected set; }

    public bool IsSelected
    {
        get => isSelected;
        set => Set(ref isSelected, value);
    }

    public string Name => ItemModel?.Name ?? string.Empty;

    public virtual string Description => ItemModel?.Description ?? string.Empty;

    public virtual DateTime CreatedDate => ItemModel?.CreatedDate ?? default;

    public virtual DateTime ModifiedDate => ItemModel?.ModifiedDate ?? default;

    public TreeItemType ItemType => ItemModel?.ItemType ?? TreeItemType.Folder;

    public virtual bool IsLocalScope => false;

    public virtual bool IsMatch(string searchText) => Name.HasText(searchText, true);
}
