using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;

namespace Melnotro.DesignReuse.UI.ViewModels.PanelTree;

/// <summary>
/// Makes the tree's view model of a reuse item: a local snippet for the local library's items, a
/// plain reuse item otherwise.
/// </summary>
public static class TreeFactory
{
    public static TreeItemBaseViewModel CreateTreeItem(IReuseItemsProviderViewModel dataProvider, FolderViewModel? parent, IReuseItem item)
    {
        if (dataProvider.DataProvider.ConnectionType == ConnectionType.LocalLibrary)
            return LocalReuseItemViewModel.Create(dataProvider, parent, item);

        return new ServerReuseItemViewModel(dataProvider, parent, item);
    }
}
