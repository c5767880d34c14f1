/*
 * A tree node view model for the document panel. Each node wraps one TreeViewPanelItem, takes its
 * caption and icon from it, and builds its whole subtree eagerly by creating a child node for
 * every data-model child. Range selection works only among siblings that share one parent, in the
 * order of that parent's ChildrenView. A right click opens one context popup, chosen from the node
 * type and, for layers, from the board's layer stack. The node-type switches also decide which
 * nodes can be locked or hidden.
 */
using CSharpPlugin.Export.TreeViewPanel;
using System;
using System.Collections.Generic;

namespace CSharpPlugin.DocumentPanel
{
    using RT_MBA.Controller;
    using RT_MBA.DataModel;
    using System.Collections;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Melnotro.Controls.Wpf;
    using CSharpPlugin.Panels.Helpers;
    using DXP;
    using CSharpPlugin.PCBLoad.Board.Items;
    using CSharpPlugin.Parts.Matings;
    
    
    public class DocumentTreeViewPanelItem : DocumentTreeItemBase, IMultiselectTreeViewItem
    {
        /// <summary>
        /// Both ends must be nodes of this type and must hold the same ParentNode reference. Nodes
        /// at different depths or under different parents cannot form a range.
        /// </summary>
        public bool CanSelectRange(IMultiselectTreeViewItem from, IMultiselectTreeViewItem to)
        {
            var fromTreeViewModel = from as DocumentTreeViewPanelItem;
            var toTreeViewModel = to as DocumentTreeViewPanelItem;

            return fromTreeViewModel != null && toTreeViewModel != null && fromTreeViewModel.ParentNode == toTreeViewModel.ParentNode;
        }

        /// <summary>
        /// Yields every sibling from whichever end comes first in the parent's ChildrenView through
        /// the other end, both included, so the order of from and to does not matter. Example: for
        /// children A, B, C, D with from = C and to = A, the loop yields A, B, C and then stops.
        /// </summary>
        public IEnumerable<object> GetSelectRange(IMultiselectTreeViewItem from, IMultiselectTreeViewItem to)
        {
            if (!CanSelectRange(from, to))
            {
                yield break;
            }

            var fromTreeViewModel = from as DocumentTreeViewPanelItem;
            var toTreeViewModel = to as DocumentTreeViewPanelItem;

            // A node without a parent has no sibling list, so the range is empty.
            var owningCollection = fromTreeViewModel.ParentNode;
            if (owningCollection == null)
            {
                yield break;
            }

            var matchRange = false;
            foreach (var node in owningCollection.ChildrenView)
            {
                if (node == fromTreeViewModel || node == toTreeViewModel)
                {
                    // When the second end is reached, or both ends are the same node, it is
                    // yielded once and the loop stops. Without the break the node would be yielded
                    // twice and the walk would run on past the range.
                    if (matchRange || fromTreeViewModel == toTreeViewModel)
                    {
                        yield return node;
                        break;
                    }

                    // At the first end only the flag is set; the yield below then returns this
                    // node.
                    matchRange = true;
                }

                if (matchRange)
                {
                    yield return node;
                }
            }
        }
        
        /// <summary>
        /// Looked up once in the icon cache by node type during construction.
        /// </summary>
        public object Icon { get; }

        public ICommand MouseRightButtonDownCommand { get; }
        public ICommand HideItemCommand { get; }
        public ICommand ShowItemCommand { get; }

        /// <summary>
        /// Hide is enabled only while the node is visible and Show only while it is hidden, so the
        /// two commands never apply at the same time.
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

        /// <summary>
        /// Each child is built with this node as its parent and with the shared root, which
        /// CanSelectRange and the upward type searches rely on. Children is cleared first so the
        /// list holds only the nodes rebuilt here.
        /// </summary>
        public DocumentTreeViewPanelItem(DocumentTreeViewPanelRoot rootNode, DocumentTreeItemBase parentNode, TreeViewPanelItem treeItem)
            : base(rootNode, parentNode, treeItem)
        {
            Children.Clear();

            Icon = Panels.DocumentTreeViewPanel.IconsCache.GetIcon(TreeDataModelItem.NodeType);
            Caption = TreeDataModelItem.Name;

            foreach (var child in TreeDataModelItem.Children)
            {
                var node = new DocumentTreeViewPanelItem(rootNode, this, child);             
                Children.Add(node);
            }

            // The command is always enabled; ExecuteMouseRightButtonDown decides which popup, if
            // any, opens.
            MouseRightButtonDownCommand = new RelayCommand<object>(ExecuteMouseRightButtonDown, CanExecuteMouseRightButtonDown);
        }

        /// <summary>
        /// These hooks do nothing here and exist for derived nodes to override.
        /// </summary>
        public virtual void UpdateObjectState(TMBAObjectStateKind stateKind) { }
        public virtual void UpdateObjectState(IMBA_CoreObjectDataModel source) { }

        /// <summary>
        /// True only for mating-pair nodes.
        /// </summary>
        public bool ModalSelection
        {
            get
            {
                if (TreeDataModelItem.NodeType == TreeViewPanelItem.Type.MatingPair)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Boards, components and step files can be shown or hidden; all other node types cannot.
        /// </summary>
        public bool CanSetVisibility
        {
            get
            {
                switch (TreeDataModelItem.NodeType)
                {
                    case TreeViewPanelItem.Type.PCBBoard:
                    case TreeViewPanelItem.Type.Component:
                    case TreeViewPanelItem.Type.Stepfile:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Only boards and step files can be locked; components can be hidden but not locked.
        /// </summary>
        public bool CanSetLocked
        {
            get
            {
                switch (TreeDataModelItem.NodeType)
                {
                    case TreeViewPanelItem.Type.PCBBoard:
                    case TreeViewPanelItem.Type.Stepfile:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// No action on release; the popup is opened on button down.
        /// </summary>
        public override void OnMouseRightButtonUp()
        {
        }

        /// <summary>
        /// Collects either the node itself when it is a layer, or the layer children of a layers
        /// group. It then checks each one against the layer stack of the part that belongs to the
        /// enclosing PCB board. The result is false if nothing was collected, if any layer is
        /// missing from the stack, or if any layer is in the DielectricLayers or Other group. So a
        /// group with a single dielectric layer gets no layers menu.
        /// </summary>
        private bool IsLayerOrHidableLayersGroup
        {
            get
            {
                var layerElements = new List<DocumentTreeViewPanelItem>();
                if (this.TreeDataModelItem.NodeType == TreeViewPanelItem.Type.Layer)
                    layerElements.Add(this);
                if (TreeDataModelItem.NodeType == TreeViewPanelItem.Type.LayersGroup)
                    layerElements.AddRange((IEnumerable<DocumentTreeViewPanelItem>)FindChildren(TreeViewPanelItem.Type.Layer));

                if (layerElements.Count == 0)
                    return false;

                // The enclosing board node's InternalItemUID is the key used to find the part in
                // the document.
                var parentPCB = FindParentByType(TreeViewPanelItem.Type.PCBBoard);
                var part = RootTreeViewModel.DocumentViewInstance.Document.FindPart(parentPCB.TreeDataModelItem.InternalItemUID);
                
                foreach (var layerElem in layerElements)
                {
                    BoardLayer layerObj;
                    if (part.LayerStack.TryGetValue(layerElem.TreeDataModelItem.InternalItemUID, out layerObj) == false)
                        return false;

                    // check if dielectric layer or something that can not be shown
                    if ((layerObj.LayerGroup == LayerGroup.DielectricLayers) ||
                        (layerObj.LayerGroup == LayerGroup.Other))
                        return false;
                }

                return true;
            }
        }

        private bool IsTopBottomComponentsList
        {
            get
            {
                if (TreeDataModelItem.NodeType == TreeViewPanelItem.Type.TopSideComponentsList)
                    return true;
                if (TreeDataModelItem.NodeType == TreeViewPanelItem.Type.BottomSideComponentsList)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// The checks run in a fixed order and only the first match opens a popup. Boards pass both
        /// CanSetLocked and CanSetVisibility, so they get the lockable menu, while components get
        /// the non-lockable one. A node that matches no branch opens no popup.
        /// </summary>
        protected virtual void ExecuteMouseRightButtonDown(object parameter)
        {
            if (IsLayerOrHidableLayersGroup)
            {
                DXP.GlobalVars.Client.GetGUIManager().ShowTreeAsPopup("MNMBATreeViewSelectedLayersGroupItem");
            }
            else if (IsTopBottomComponentsList)
            {
                DXP.GlobalVars.Client.GetGUIManager().ShowTreeAsPopup("MNMBATreeViewComponentsGroupItem");
            }
            else if (CanSetLocked)
            {
                DXP.GlobalVars.Client.GetGUIManager().ShowTreeAsPopup("MNMBATreeViewLockableItem");
            }
            else if (CanSetVisibility)
            {
                DXP.GlobalVars.Client.GetGUIManager().ShowTreeAsPopup("MNMBATreeViewNonLockableItem");
            }
            else if (TreeDataModelItem.NodeType == TreeViewPanelItem.Type.MatingPair)
            {
                DXP.GlobalVars.Client.GetGUIManager().ShowTreeAsPopup("MNMBATreeViewMatingPairItem");
            }
        }

        protected virtual bool CanExecuteMouseRightButtonDown(object parameter)
        {
            return true;
        }
    }
}
