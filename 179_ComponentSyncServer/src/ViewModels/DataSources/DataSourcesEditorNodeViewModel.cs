using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf;

namespace ComponentSync.Server.ViewModels.DataSources
{
    /// <summary>
    /// A node of the data source tree: the databases folder, a database or a table (its context is
    /// the data source or table, none for the folder). A selected node stands in the editor's
    /// selection.
    /// </summary>
    public class DataSourcesEditorNodeViewModel : NotifyPropertyChangedBase
    {
        private readonly DataSourcesEditorViewModel editor;
        private bool isExpanded;
        private bool isSelected;
        private string errorText;

        public DataSourcesEditorNodeViewModel(DataSourcesEditorViewModel editor, DataSourcesEditorNodeViewModel parentNode,
            string name, object context, DataSourcesEditorNodeType nodeType)
        {
            this.editor = editor;
            ParentNode = parentNode;
            Name = name;
            Context = context;
            NodeType = nodeType;
        }

        public string Name { get; }

        public object Context { get; }

        public DataSourcesEditorNodeType NodeType { get; }

        public DataSourcesEditorNodeViewModel ParentNode { get; }

        public ObservableCollection<DataSourcesEditorNodeViewModel> Nodes { get; } = new ObservableCollection<DataSourcesEditorNodeViewModel>();

        public bool IsExpanded
        {
            get => isExpanded;
            set => Set(ref isExpanded, value);
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (!Set(ref isSelected, value))
                {
                    return;
                }
                if (isSelected)
                {
                    editor.SelectedNodes.Add(this);
                }
                else
                {
                    editor.SelectedNodes.Remove(this);
                }
            }
        }

        public string ErrorText
        {
            get => errorText;
            set
            {
                Set(ref errorText, value);
                RaisePropertyChanged(nameof(HasError));
            }
        }

        public bool HasError => !string.IsNullOrEmpty(errorText);

        /// <summary>
        /// Takes the node (and its children) out of the tree and out of the selection.
        /// </summary>
        public void Remove()
        {
            foreach (var node in Nodes.ToList())
            {
                node.IsSelected = false;
            }
            IsSelected = false;
            (ParentNode?.Nodes ?? editor.Nodes).Remove(this);
        }
    }
}
