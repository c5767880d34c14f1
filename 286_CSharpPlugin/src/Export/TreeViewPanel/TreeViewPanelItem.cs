/*
 * Defines one node of the exported tree: a caption, a kind, the source item's id, display flags, a
 * sort key and an ordered list of child nodes.
 */
using System;
using System.Collections.Generic;

using RT_MBA;

namespace CSharpPlugin.Export.TreeViewPanel
{
    public class TreeViewPanelItem
    {
        public string Name { get; set; }
        /// <summary>
        /// Created empty in the constructor and never replaced; builders fill it with Add or with a
        /// collection initializer.
        /// </summary>
        public List<TreeViewPanelItem> Children { get; }

        public enum Type
        {
            RootNode,
            PCBBoard,
            PCBBoardBase,
            LayersGroupsList,
            LayersGroup,
            Layer,
            NetsList,
            NetClass,
            Net,
            UnknownSideComponentsList,
            TopSideComponentsList,
            BottomSideComponentsList,
            Component,
            Stepfile,
            MatesList,
            MatingPair,
            MatedItemA,
            MatedItemB,
            MBA
        }

        public Type NodeType { get; }
        /// <summary>
        /// Can only be set through the constructor. Grouping nodes carry -1 or -1000 here rather
        /// than a model UID.
        /// </summary>
        public int InternalItemUID { get; private set; }
        public bool IsVisible { get; set; }
        public bool IsLocked { get; set; }
        public bool IsSelected { get; set; }
        public bool IsTransparent { get; set; }

        /// <summary>
        /// Stays 0 unless set; in the exporter only layer nodes set it.
        /// </summary>
        public int SortIndex { get; set; }

        /// <summary>
        /// The four flags are all bool, so callers must pass them in the order visible, selected,
        /// locked, transparent.
        /// </summary>
        public TreeViewPanelItem(int internalItemUID, Type type, bool isVisible, bool isSelected, bool isLocked, bool isTransparent)
        {
            InternalItemUID = internalItemUID;
            Children = new List<TreeViewPanelItem>();
            NodeType = type;
            IsVisible = isVisible;
            IsLocked = isLocked;
            IsSelected = isSelected;
            IsTransparent = isTransparent;
        }
    }
}
