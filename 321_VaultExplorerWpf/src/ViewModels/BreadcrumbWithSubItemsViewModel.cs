/*
 * Extends a breadcrumb with a drop-down of menu items that list the folder's contents. The list is
 * loaded lazily the first time the drop-down opens. Setting IsOpened to true triggers one load
 * through the navigator, and later openings reuse the items already built. A folder-based entry
 * starts with a shared placeholder item, which the load replaces. A name-only entry starts with an
 * empty list.
 */
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Classes;

namespace VaultExplorer.Wpf.ViewModels
{
    public class BreadcrumbWithSubItemsViewModel : BreadcrumbViewModel
    {
        /// <summary>
        /// One placeholder instance is shared by every folder-based breadcrumb.
        /// </summary>
        private static readonly MenuItem loadingMenuItem;
        private bool isLoaded;
        private bool isOpened;
        
        public ObservableCollectionEx<MenuItem> Items { get; }
        public bool HasSubItems { get; }

        public bool IsOpened
        {
            get => isOpened;
            set
            {
                // An entry created without sub-items ignores opening, so IsOpened stays false and
                // nothing is loaded.
                if (!HasSubItems)
                {
                    return;
                }
                isOpened = value;
                if (value)
                {
                    LoadItems();
                }
            }
        }

        public BreadcrumbWithSubItemsViewModel(BreadrampsNavigator navigator, string name, bool hasSubItems)
            : this(navigator, null, name, hasSubItems)
        {
        }

        public BreadcrumbWithSubItemsViewModel(BreadrampsNavigator navigator, VaultFolderWrapper folder, bool hasSubItems)
            : this(navigator, folder, null, hasSubItems)
        {
            // The placeholder keeps the drop-down from looking empty until LoadItems clears it.
            // The name-only constructor does not add one.
            Items.Add(loadingMenuItem);
        }

        private BreadcrumbWithSubItemsViewModel(BreadrampsNavigator navigator, VaultFolderWrapper folder, string name, bool hasSubItems)
            : base(navigator, folder, name)
        {
            isLoaded = false;
            Items = new ObservableCollectionEx<MenuItem>();
            HasSubItems = hasSubItems;
        }
        
        private void LoadItems()
        {
            if (isLoaded)
            {
                return;
            }
            // The flag is set before the folder content is fetched. If GetFolderContent throws,
            // later openings do not try again.
            isLoaded = true;

            var items = BreadrampsNavigator.GetFolderContent(Folder);
            // Clearing and refilling run inside the collection's suppression block, which is
            // disposed by the using statement.
            using (Items.DeclareSuppressChangeEventsBlock())
            {
                Items.Clear();
                foreach (var item in items)
                {
                    // Each foreach iteration has its own item variable in C#, so every menu
                    // command opens its own folder.
                    Items.Add(new MenuItem
                    {
                        Header = item.Hrid,
                        Command = new SimpleCommand(() => BreadrampsNavigator.OpenFolder(item))
                    });
                }
            }
        }

        /// <summary>
        /// Because the placeholder command's can-execute delegate returns false, WPF shows the item
        /// disabled and it cannot be clicked.
        /// </summary>
        static BreadcrumbWithSubItemsViewModel()
        {
            const string loading = "Loading...";
            loadingMenuItem = new MenuItem
            {
                Header = loading,
                Command = new SimpleCommand(() => { }, () => false)
            };
        }
    }
}
