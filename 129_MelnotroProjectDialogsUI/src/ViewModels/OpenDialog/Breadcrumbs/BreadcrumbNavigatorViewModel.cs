/*
 * Keeps the breadcrumb trail for the open dialog's folder tree and routes breadcrumb actions back
 * to that tree. Update rebuilds the trail from a folder up through its parents, with the root
 * first. Breadcrumbs call back in to navigate or to list a folder's subfolders sorted by name.
 * GetCurrentPath joins the names after the root with backslashes.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Breadcrumbs
{
    public class BreadcrumbNavigatorViewModel : NotifyPropertyChangedBase
    {
        readonly IFolderTreeViewModel folderTree;

        public ObservableCollectionEx<BreadcrumbWithSubItemsViewModel> Breadcrumbs { get; } = new ObservableCollectionEx<BreadcrumbWithSubItemsViewModel>();

        public BreadcrumbNavigatorViewModel(IFolderTreeViewModel folderTree)
        {
            this.folderTree = folderTree;
        }

        internal Task NavigateTo(IFolderViewModel folder)
        {
            return folderTree.NavigateToFolderAsync(folder);
        }

        internal IEnumerable<IFolderViewModel> GetFolderContent(IFolderViewModel folder)
        {
            return folder.GetSubfolders().OrderBy(r => r.Name);
        }

        internal string GetCurrentPath()
        {
            StringBuilder sb = new StringBuilder();
            bool first = true;

            // The root breadcrumb is skipped. For example, a trail Root, C:, Projects gives
            // "C:\Projects", and a trail holding only the root gives an empty string.
            foreach (var breadcrumb in Breadcrumbs.Skip(1))
            {
                if (!first)
                {
                    sb.Append("\\");
                }
                else
                {
                    first = false;
                }

                sb.Append(breadcrumb.Name);
            }

            return sb.ToString();
        }

        internal void NavigateToParentFolder()
        {
            // Unlike NavigateTo, no task is returned to the caller.
            AsyncTaskRunner.RunAsync(folderTree.NavigateToParentFolder);
        }

        internal void Update(IFolderViewModel folder)
        {
            FillBreadcrumbs(folder);
        }

        private void FillBreadcrumbs(IFolderViewModel folder)
        {
            List<BreadcrumbWithSubItemsViewModel> breadcrumbs = new List<BreadcrumbWithSubItemsViewModel>();

            // The do-while reads folder.ParentFolder before any check, so the folder passed in
            // must not be null. Every breadcrumb is built with sub-items enabled.
            do
            {
                breadcrumbs.Add(new BreadcrumbWithSubItemsViewModel(this, folder, true));

                folder = folder.ParentFolder;
            }
            while (folder != null);

            // Parents were collected leaf first, so reversing puts the root first.
            breadcrumbs.Reverse();

            // The whole trail is replaced in one call instead of item by item.
            Breadcrumbs.ReplaceAllSuppressChangeEvents(breadcrumbs);
        }
    }
}
