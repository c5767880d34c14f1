using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Media;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces.Tree;

namespace Melnotro.VersionControl.Contracts.Models.Tree
{
    /// <summary>
    /// A folder (or file) of a repository tree: its name, its full path and its children.
    /// </summary>
    public class TreeItem : NotifyPropertyChangedBase, ITreeBuilderItem<TreeItem>, ITreeItem
    {
        private string name;
        private bool isExpanded;

        public string Name
        {
            get => name;
            set => Set(ref name, value);
        }

        public string FullPath { get; set; }

        public ObservableCollection<TreeItem> ChildItems { get; set; } = new ObservableCollection<TreeItem>();

        public bool IsExpanded
        {
            get => isExpanded;
            set => Set(ref isExpanded, value);
        }

        public bool IsNew { get; set; }

        public bool IsLinked { get; set; }

        public bool IsFile { get; set; }

        public int SortPriority { get; set; }

        public ImageSource Icon { get; set; }

        /// <summary>
        /// Sets each child's full path to this item's path joined with the child's name, down the
        /// whole subtree; with includeSelf this item's own path is first rebuilt from its name.
        /// </summary>
        public void UpdateFullPath(bool includeSelf)
        {
            if (includeSelf)
            {
                FullPath = Name;
            }

            foreach (var child in ChildItems)
            {
                child.FullPath = Path.Combine(FullPath ?? string.Empty, child.Name ?? string.Empty);
                child.UpdateFullPath(false);
            }
        }
    }
}
