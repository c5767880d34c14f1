/*
 * The root of the document tree. It holds the DocumentViewInstance and passes changes made in the
 * tree (selection, locking, layer visibility, transparency) to it, identifying items by their
 * internal UIDs. Its three add commands send the same ImportPart command to the module router for
 * the current view, changing only the Part argument. It also owns the filter text; a change to
 * that text refreshes the children view.
 */
namespace CSharpPlugin.DocumentPanel
{
    using RT_MBA.Controller;
    using RT_MBA.DataModel;
    using System.Windows.Input;
    using CSharpPlugin.Export.TreeViewPanel;
    using Melnotro.Controls.Wpf;
    using CSharpPlugin.PCBLoad.Board.Items;

    public class DocumentTreeViewPanelRoot : DocumentTreeItemBase
    {
        public ICommand AddMultiboardCommand { get; }
        public ICommand AddSubAssemblyCommand { get; }
        public ICommand AddComponentCommand { get; }

        /// <summary>
        /// Starts as an empty string rather than null, so the first comparison in the setter and
        /// any binding see text.
        /// </summary>
        private string filter = "";

        public string Filter
        {
            get
            {
                return filter;
            }

            set
            {
                // Work happens only on a real change, so setting the same text raises no
                // notification and does not rebuild the view. Refresh makes the collection view
                // apply its filtering and sorting again.
                if (filter != value)
                {
                    filter = value;
                    OnPropertyChanged(nameof(Filter));
                    ChildrenView.Refresh();
                }
            }
        }

        public ICommand MouseRightButtonDownCommand { get; }
        public ICommand HideItemCommand { get; }
        public ICommand ShowItemCommand { get; }
        public DocumentViewInstance DocumentViewInstance { get; private set; }

        /// <summary>
        /// The root passes null for root, parent and data item to the base constructor. It sets up
        /// the three add commands and clears its children before taking its caption.
        /// </summary>
        public DocumentTreeViewPanelRoot(DocumentViewInstance documentViewInstance)
            : base(null, null, null)
        {
            DocumentViewInstance = documentViewInstance;
            AddMultiboardCommand = new RelayCommand<object>(ExecuteAddMutiboard, CanAddMultiboard);
            AddSubAssemblyCommand = new RelayCommand<object>(ExecuteAddSubAssemblyCommand, CanAddSubAssemblyCommand);
            AddComponentCommand = new RelayCommand<object>(ExecuteAddComponentCommand, CanAddComponentCommand);
            ClearChildren();
            Caption = TreeDataModelItem.Name;
        }

        private bool CanAddMultiboard(object parameter) { return true; }
        /// <summary>
        /// The current view comes from GlobalVars.Client through a null-conditional call, so a
        /// missing client passes a null view instead of throwing here.
        /// </summary>
        private void ExecuteAddMutiboard(object parameter)
        {
            DXP.Utils.MessageRouterSendCommandToModule("MultiBoardAssembly:ImportPart", "Part=MBA", DXP.GlobalVars.Client?.GetCurrentView());
        }

        private bool CanAddSubAssemblyCommand(object parameter) { return true; }
        private void ExecuteAddSubAssemblyCommand(object parameter)
        {
            DXP.Utils.MessageRouterSendCommandToModule("MultiBoardAssembly:ImportPart", "Part=PCB", DXP.GlobalVars.Client?.GetCurrentView());
        }

        private bool CanAddComponentCommand(object parameter) { return true; }
        private void ExecuteAddComponentCommand(object parameter)
        {
            DXP.Utils.MessageRouterSendCommandToModule("MultiBoardAssembly:ImportPart", "Part=STEP", DXP.GlobalVars.Client?.GetCurrentView());
        }

        /// <summary>
        /// Hide is enabled only while visible and Show only while hidden, the same as on tree
        /// items.
        /// </summary>
        protected bool CanHideItemCommand(object parameter)
        {
            return IsVisible;
        }

        protected void ExecuteHideItemCommand(object parameter)
        {
            IsVisible = false;
        }

        protected bool CanShowItemCommand(object parameter)
        {
            return !IsVisible;
        }

        protected void ExecuteShowItemCommand(object parameter)
        {
            IsVisible = true;
        }

        public virtual void UpdateObjectState(TMBAObjectStateKind stateKind) { }
        public virtual void UpdateObjectState(IMBA_CoreObjectDataModel source) { }

        /// <summary>
        /// Asks the document view to take its selection from the tree; the false flag is passed as
        /// it stands.
        /// </summary>
        public void PassSelectionFromTreeView()
        {
            this.DocumentViewInstance.UpdateSelectionFromTreeView(false);
        }

        public void DisplayPropertiesPanel()
        {
            this.DocumentViewInstance.DisplayPropertiesPanel();
        }
        /// <summary>
        /// Only boards and step files pass their lock state on, matching the types that tree items
        /// report as lockable; any other node is ignored.
        /// </summary>
        public void PassLockingChanges(DocumentTreeItemBase treeNode)
        {
            if (
                treeNode.TreeDataModelItem.NodeType == 
                TreeViewPanelItem.Type.PCBBoard ||
                treeNode.TreeDataModelItem.NodeType == 
                TreeViewPanelItem.Type.Stepfile)
            {
                this.DocumentViewInstance.PartLockingChangedFromTreeView(
                    treeNode.TreeDataModelItem.InternalItemUID, 
                    treeNode.IsLocked);
            }
        }

        /// <summary>
        /// A layer is addressed by two UIDs: that of its enclosing PCB board node and its own.
        /// Nodes that are not layers are ignored.
        /// </summary>
        public void PassLayerVisibilityChanges(DocumentTreeItemBase treeNode)
        {
            if (treeNode.TreeDataModelItem.NodeType == TreeViewPanelItem.Type.Layer)
            {
                var pcbBoardParentNode = treeNode.FindParentByType(TreeViewPanelItem.Type.PCBBoard);
                this.DocumentViewInstance.LayerVisibleChangedFromTreeView(
                    pcbBoardParentNode.TreeDataModelItem.InternalItemUID,
                    treeNode.TreeDataModelItem.InternalItemUID,
                    treeNode.IsVisible);
            }
        }

        /// <summary>
        /// A component is addressed by its board's UID plus its own, while a step file is a whole
        /// part addressed by its own UID alone. Any other node type changes nothing.
        /// </summary>
        public void PassTransparentChanges(DocumentTreeItemBase treeNode)
        {
            switch (treeNode.TreeDataModelItem.NodeType)
            {
                case TreeViewPanelItem.Type.Component:
                {
                    var pcbBoardParentNode = treeNode.FindParentByType(TreeViewPanelItem.Type.PCBBoard);
                    this.DocumentViewInstance.ComponentTransparentChangedFromTreeView(
                        pcbBoardParentNode.TreeDataModelItem.InternalItemUID, 
                        treeNode.TreeDataModelItem.InternalItemUID, 
                        treeNode.IsTransparent);
                    break;
                }
                case TreeViewPanelItem.Type.Stepfile:
                    this.DocumentViewInstance.PartTransparentChangedFromTreeView(
                        treeNode.TreeDataModelItem.InternalItemUID, 
                        treeNode.IsTransparent);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Double clicks have no effect at the root.
        /// </summary>
        public void OnMouseDoubleClick(DocumentTreeItemBase treeNode)
        {
        }
    }
}
