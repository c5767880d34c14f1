/*
 * Subclasses SearchBoxWithBreadcrumbsViewModel, passing the folder tree straight to the base
 * constructor and adding no behaviour of its own.
 */
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.SearchBox;

public class DelayedSearchBoxWithBreadcrumbsViewModel: SearchBoxWithBreadcrumbsViewModel
{
    public DelayedSearchBoxWithBreadcrumbsViewModel(IFolderTreeViewModel folderTree) : base(folderTree)
    {
        
    }
}
