/*
 * Extends a breadcrumb with a drop-down listing its folder's subfolders, loaded lazily. Opening
 * the drop-down fills Items once from the navigator's sorted listing, with one menu item per
 * subfolder that navigates there. Until then, breadcrumbs built from a folder show a shared
 * "Loading..." placeholder.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu;
using MenuItemViewModel = Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu.MenuItemViewModel;
using MenuItemViewModelBase = Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu.MenuItemViewModelBase;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Breadcrumbs
{
    public class BreadcrumbWithSubItemsViewModel : BreadcrumbViewModel
    {
        /// <summary>
        /// A single instance shared by all breadcrumbs. Its can-execute always returns false, so
        /// the item cannot be clicked.
        /// </summary>
        readonly static MenuItemViewModel loadingMenuItem = new MenuItemViewModel("Loading...", new AsyncCommand(null, () => false, canBeCanceled: false));

        private bool isLoaded = false;
        private bool isOpened = false;

        public ObservableCollectionEx<MenuItemViewModel> Items { get; }

        public bool HasSubItems { get; }

        public bool IsOpened
        {
            get => isOpened;
            set
            {
                // Breadcrumbs without sub-items ignore every set, so IsOpened stays false.
                if (!HasSubItems)
                {
                    return;
                }

                isOpened = value;

                if (value)
                {
                    // Closing does nothing, and later openings reuse the items already loaded.
                    LoadItems();
                }
            }
        }

        /// <summary>
        /// Passes a null folder to the base constructor, so the breadcrumb is disabled.
        /// </summary>
        internal BreadcrumbWithSubItemsViewModel(
            BreadcrumbNavigatorViewModel navigator,
            string name,
            bool hasSubItems)
            : this(navigator, null, name, hasSubItems)
        {
        }

        internal BreadcrumbWithSubItemsViewModel(
            BreadcrumbNavigatorViewModel navigator,
            IFolderViewModel folder,
            bool hasSubItems)
            : this(navigator, folder, null, hasSubItems)
        {
            // Only folder-based breadcrumbs get the placeholder; the name-only constructor starts
            // with an empty list.
            Items.Add(loadingMenuItem);
        }

        private BreadcrumbWithSubItemsViewModel(
            BreadcrumbNavigatorViewModel navigator,
            IFolderViewModel folder,
            string name,
            bool hasSubItems)
            : base(navigator, folder, name)
        {
            Items = new ObservableCollectionEx<MenuItemViewModel>();

            HasSubItems = hasSubItems;
        }

        private void LoadItems()
        {
            // Loading happens at most once. The flag is set before listing, so an exception from
            // GetFolderContent is not retried on the next opening.
            if (isLoaded)
            {
                return;
            }

            isLoaded = true;

            var folders = BreadrampsNavigator.GetFolderContent(Folder);

            using (Items.DeclareSuppressChangeEventsBlock())
            {
                // Clearing removes the Loading placeholder before the real entries go in.
                Items.Clear();

                foreach (IFolderViewModel folder in folders)
                {
                    Items.Add(new MenuItemViewModel(
                        header: folder.Name,
                        command: new AsyncCommand(() => BreadrampsNavigator.NavigateTo(folder), canBeCanceled: false)
                        ));
                }
            }
        }
    }
}
