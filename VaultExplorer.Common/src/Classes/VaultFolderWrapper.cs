using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Rt_EDMS;
using VaultExplorer.Common.Interfaces.UI;

namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// A vault folder as a node of the explorer's tree: the folder's GUID, name, parent and type
    /// read from it, its place in the tree (location path, parent node, children) and the tree's
    /// state of it (expanded, loading). A virtual folder (a tree node that is no vault folder) is
    /// made with its type GUID equal to its GUID.
    /// </summary>
    public class VaultFolderWrapper : ITreeNode, INotifyPropertyChanged
    {
        private bool expanded;
        private bool isLoading;
        private string location;

        public VaultFolderWrapper(IULB_Folder folder)
        {
            Folder = folder;
            Tag = folder;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IULB_Folder Folder { get; private set; }

        public object Tag { get; set; }

        public string Guid => Folder?.GetGUID();

        public string Hrid => Folder?.GetHRID();

        public string ParentGuid => Folder?.GetParentFolderGUID();

        public string ContentTypeGUID => Folder?.GetFolderTypeGUID();

        public int Weight => Folder?.GetWeight() ?? 0;

        public bool IsVirtual => Folder != null && string.Equals(Folder.GetGUID(), Folder.GetFolderTypeGUID(), System.StringComparison.OrdinalIgnoreCase);

        /// <summary>The place of a virtual folder among the virtual folders.</summary>
        public int VirtualOrder { get; set; }

        public string Location
        {
            get => location;
            set => Set(ref location, value);
        }

        public ObservableCollection<VaultFolderWrapper> Children { get; } = new ObservableCollection<VaultFolderWrapper>();

        public ITreeNode ParentNode { get; set; }

        IEnumerable<ITreeNode> ITreeNode.Nodes => Children;

        public bool Expanded
        {
            get => expanded;
            set => Set(ref expanded, value);
        }

        public bool IsLoading
        {
            get => isLoading;
            set => Set(ref isLoading, value);
        }

        /// <summary>Takes the folder's new values (name, weight ...) and tells the tree.</summary>
        public void Update(IULB_Folder folder)
        {
            Folder = folder;
            if (Tag is IULB_Folder)
            {
                Tag = folder;
            }

            OnPropertyChanged(string.Empty);
        }

        public override string ToString() => Location ?? Hrid;

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            OnPropertyChanged(propertyName);
        }

        private void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
