/*
 * Keeps a bounded, ordered list of visited folders, revisions and searches as checkable menu
 * items, and lets the user step back and forward through it. AddFolder, AddRevision and AddSearch
 * each build a navigation command string and an icon, then pass them to AddItem. AddItem drops
 * duplicates, trims the oldest entries and selects the new item. Selection goes through
 * SetSelectedItem, which moves the check mark, raises OnHistorySelection with the item's tag and
 * recomputes CanMoveBack and CanMoveForward. The event is suppressed while AddItem holds its busy
 * block, so adding an entry does not itself trigger navigation.
 */
namespace VaultExplorer.Wpf.ViewModels
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Melnotro.Controls.Wpf;
    using VaultExplorer.Common.EventArguments;
    using VaultExplorer.Common.Interfaces.UI;
    using VaultExplorer.Common.Managers;
    using VaultExplorer.Common.Utils;
    using VaultExplorer.Common.Wpf.Services;
    using VaultExplorer.Common.Wpf.Utils;
    using VaultExplorer.Common.Wpf.ViewModels.MenuItems;

    public class HistoryNavigationViewModel : NotifyPropertyChangedBase, IHistoryNavigation
    {
        /// <summary>
        /// Cap on stored entries; CoerceMaxItemsCount trims before each add so that AddItem never
        /// pushes the list past this count.
        /// </summary>
        private const int MaxItems = 10;
        private readonly Lazy<BitmapSource> genericFolderIcon;
        private bool canMoveBack;
        private bool canMoveForward;
        private MenuHighlightableItemViewModel selectedItem;
        private bool isVisible;
        /// <summary>
        /// Marks the span in which AddItem selects its new entry; SetSelectedItem checks it and
        /// skips raising OnHistorySelection while it is busy.
        /// </summary>
        private readonly BusyMonitor addItemMonitor = new BusyMonitor();
        /// <summary>
        /// The converter is created on first use; with PublicationOnly, concurrent first calls may
        /// each build one, but only one instance is kept.
        /// </summary>
        private readonly Lazy<global::VaultExplorer.Common.Wpf.Converters.FriendlyNameMapToContentImageConverter> contentTypeToIconConverter =
            new Lazy<global::VaultExplorer.Common.Wpf.Converters.FriendlyNameMapToContentImageConverter>(
                () =>
                {
                    return new global::VaultExplorer.Common.Wpf.Converters.FriendlyNameMapToContentImageConverter();
                },
                System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Initialised with an empty handler so Invoke can be called without a null check even when
        /// nobody has subscribed.
        /// </summary>
        public event EventHandler<HistorySelectionEventArgs> OnHistorySelection = (d, e) => { };

        public ObservableCollection<MenuHighlightableItemViewModel> HistoryItems { get; } = new ObservableCollection<MenuHighlightableItemViewModel>();

        public HistoryNavigationViewModel()
        {
            genericFolderIcon = new Lazy<BitmapSource>(GetGenericFolderIcon, System.Threading.LazyThreadSafetyMode.PublicationOnly);
            // Back and forward share DoMove with opposite deltas; their can-execute results come
            // from the flags that UpdateButtonsState keeps current.
            MoveBackCommand = new RelayCommand<object>(
                _ =>
                {
                    DoMove(-1);
                },
                _ =>
                {
                    return CanMoveBack;
                });
            MoveForwardCommand = new RelayCommand<object>(
                _ =>
                {
                    DoMove(1);
                },
                _ =>
                {
                    return CanMoveForward;
                });
            // Every history item uses this command with itself as the parameter, so clicking an
            // entry selects it through the same path as the move commands.
            SelectItemCommand = new RelayCommand<MenuHighlightableItemViewModel>(
                mi =>
                {
                    SelectedItem = mi;
                });
        }

        public ICommand MoveBackCommand { get; }
        public ICommand MoveForwardCommand { get; }
        private ICommand SelectItemCommand { get; }

        public bool CanMoveBack
        {
            get
            {
                return canMoveBack;
            }

            set
            {
                Set(ref canMoveBack, value);
            }
        }

        public bool CanMoveForward
        {
            get
            {
                return canMoveForward;
            }

            set
            {
                Set(ref canMoveForward, value);
            }
        }

        public MenuHighlightableItemViewModel SelectedItem
        {
            get
            {
                return selectedItem;
            }

            set
            {
                SetSelectedItem(value);
            }
        }

        public bool IsVisible
        {
            get
            {
                return isVisible;
            }

            set
            {
                Set(ref isVisible, value);
            }
        }

        /// <summary>
        /// Null folders are ignored; the folder GUID becomes the navigation command, its
        /// folder-type GUID picks the icon and its HRID becomes the menu text.
        /// </summary>
        public void AddFolder(string vaultId, Rt_EDMS.IULB_Folder folder)
        {
            if (folder == null)
            {
                return;
            }

            var path = global::VaultExplorer.Common.Utils.Helpers.GetDxpCommandByFolderGuid(vaultId, folder.GetGUID());
            var icon = GetIcon(folder.GetFolderTypeGUID());
            AddItem(vaultId, folder.GetHRID(), path, icon);
        }

        public void AddRevision(string vaultId, Rt_EDMS.IULB_ItemRevision revision)
        {
            if (revision == null)
            {
                return;
            }

            var path = global::VaultExplorer.Common.Utils.Helpers.GetDxpCommandByRevisionGuid(vaultId, revision.GetGUID());
            var icon = GetIcon(revision.GetContentTypeGUID());
            AddItem(vaultId, revision.GetHRID(), path, icon);
        }

        /// <summary>
        /// Without a content-type GUID the entry gets the icon from GetGenericFolderIcon; caption
        /// and path pass through unchanged, so empty values are dropped later in AddItem.
        /// </summary>
        public void AddSearch(string vaultId, string caption, string path, string contentTypeGuid = null)
        {
            var icon = string.IsNullOrWhiteSpace(contentTypeGuid) ? GetGenericFolderIcon() : GetIcon(contentTypeGuid);
            AddItem(vaultId, caption, path, icon);
        }

        public void ClearHistory()
        {
            HistoryItems.Clear();
        }

        public IList GetHistory()
        {
            return HistoryItems.ToList();
        }

        /// <summary>
        /// Replaces the list wholesale; each element must be a MenuHighlightableItemViewModel or
        /// the cast throws.
        /// </summary>
        public void SetHistory(IList history)
        {
            HistoryItems.Clear();
            foreach (var i in history)
            {
                HistoryItems.Add((MenuHighlightableItemViewModel)i);
            }
        }

        /// <summary>
        /// Clamps the target to the list bounds, so moving past either end does nothing. Example:
        /// with 3 items and none selected, IndexOf gives -1, and both delta 1 and delta -1 clamp to
        /// 0, selecting the first item. On an empty list the Count check prevents indexing.
        /// </summary>
        private void DoMove(int delta)
        {
            int currentIndex = HistoryItems.IndexOf(SelectedItem);
            int newIndex = Math.Max(0, Math.Min(currentIndex + delta, HistoryItems.Count - 1));
            if (newIndex != currentIndex && HistoryItems.Count > 0)
            {
                SelectedItem = HistoryItems[newIndex];
            }
        }

        /// <summary>
        /// Flags are recomputed only while something is selected; with no selection they keep their
        /// previous values. Forward also requires the selection to be in the list and not last.
        /// </summary>
        private void UpdateButtonsState()
        {
            if (SelectedItem != null)
            {
                int currentIndex = HistoryItems.IndexOf(SelectedItem);
                CanMoveBack = currentIndex > 0;
                CanMoveForward = currentIndex >= 0 && currentIndex < HistoryItems.Count - 1;
            }
        }

        /// <summary>
        /// When Set reports no change, no check marks move and no event is raised, but the button
        /// flags are still refreshed below.
        /// </summary>
        private void SetSelectedItem(MenuHighlightableItemViewModel value)
        {
            var oldSelectedItem = selectedItem;
            if (Set(ref selectedItem, value))
            {
                // Unchecks the previous entry so the check mark follows the selection.
                if (oldSelectedItem != null && oldSelectedItem.IsChecked)
                {
                    oldSelectedItem.IsChecked = false;
                }

                if (selectedItem != null)
                {
                    selectedItem.IsChecked = true;
                    // Only items whose Tag carries HistorySelectionEventArgs, as AddItem creates
                    // them, raise the event, and that tag is what subscribers receive.
                    if (selectedItem.Tag is HistorySelectionEventArgs historyDxpCommand)
                    {
                        if (!addItemMonitor.IsBusy)
                        {
                            // Invoke event...
                            OnHistorySelection.Invoke(this, historyDxpCommand);
                        }
                    }
                }
            }

            UpdateButtonsState();
        }

        /// <summary>
        /// Duplicates are detected by the navigation command string, compared ordinally and
        /// case-insensitively across all entries.
        /// </summary>
        private bool ItemExists(string dxpCommand)
        {
            return HistoryItems.Select(i => i.Tag)
                .OfType<HistorySelectionEventArgs>()
                .Any(i => i != null && string.Equals(dxpCommand, i.DxpCommand, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Removes from the front, where the oldest entries are, until there is room for one more.
        /// Example: with 10 items it removes one, leaving 9, and the add brings the count back to
        /// 10.
        /// </summary>
        private void CoerceMaxItemsCount()
        {
            while (HistoryItems.Count >= MaxItems)
            {
                HistoryItems.RemoveAt(0);
            }
        }

        /// <summary>
        /// Entries without a header or path, or whose path is already listed, are skipped entirely,
        /// and the current selection is kept.
        /// </summary>
        private void AddItem(string vaultId, string header, string path, ImageSource icon)
        {
            if (string.IsNullOrEmpty(header) || string.IsNullOrEmpty(path) || ItemExists(path))
            {
                return;
            }

            CoerceMaxItemsCount();

            var item = new MenuHighlightableItemViewModel()
            {
                Header = header,
                Command = SelectItemCommand,
                Icon = icon,
                IsCheckable = true,
                Tag = new HistorySelectionEventArgs()
                {
                    VaultId = vaultId,
                    DxpCommand = path
                }
            };

            // The item is its own command parameter, so SelectItemCommand receives the clicked
            // item.
            item.CommandParameter = item;
            HistoryItems.Add(item);

            // Selecting inside the busy block checks the new entry and updates the buttons without
            // raising OnHistorySelection.
            using (addItemMonitor.DeclareBusyBlock())
            {
                SelectedItem = item;
            }
        }

        /// <summary>
        /// Tries the content-type converter first. If it throws, WpfIcons is asked with the current
        /// DPI scale. If either path yields no BitmapImage, WpfIcons is asked for the image of a
        /// fixed GUID string. The result can still be null.
        /// </summary>
        private BitmapImage GetIcon(string contentType)
        {
            BitmapImage icon = null;
            // Initial DPI info built from zeros; it is replaced by DpiAwarenessService's factor
            // before any WpfIcons lookup unless it already reports IsFactor.
            var dpiScaleFactor = Common.Classes.DPIInfo.Create(0, 0, false);

            try
            {
                // Лучше сначала пробовать достать иконку с помощью SDK:
                icon = contentTypeToIconConverter.Value.Convert(contentType, typeof(BitmapImage), null, null) as BitmapImage;
            }
            catch (Exception exc)
            {
                Logger.Debug(exc, null);
                // Если через SDK не нашли, то берем через ContentType приложения:
                dpiScaleFactor = DpiAwarenessService.GetDpiScaleFactor();
                icon = WpfIcons.GetContentTypeImage(contentType, dpiScaleFactor) as BitmapImage;
            }

            // Если и здесь не нашли, то берем Generic иконку:
            if (icon == null)
            {
                // Keeps the scale fetched in the catch block when it reports IsFactor, otherwise
                // queries DpiAwarenessService now.
                dpiScaleFactor = dpiScaleFactor.IsFactor ? dpiScaleFactor : DpiAwarenessService.GetDpiScaleFactor();
                icon = WpfIcons.GetContentTypeImage("28E8A24F-56A4-4384-93B1-BEC0FB2687AD", dpiScaleFactor) as BitmapImage;
            }

            return icon;
        }

        /// <summary>
        /// Freezing makes the bitmap read-only and usable from other threads, which suits an icon
        /// shared by many entries.
        /// </summary>
        private BitmapSource GetGenericFolderIcon()
        {
            var icon = GetIcon("28E8A24F-56A4-4384-93B1-BEC0FB2687AD");

            if (icon != null && icon.CanFreeze)
            {
                icon.Freeze();
            }

            return icon;
        }

        public override string ToString()
        {
            return $"HistoryNavigation(Sel:{SelectedItem?.Header}, Items#:{HistoryItems.Count.ToString()})";
        }
    }
}
