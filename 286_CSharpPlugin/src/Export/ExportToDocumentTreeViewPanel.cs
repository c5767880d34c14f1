/*
 * Builds a display tree of TreeViewPanelItem nodes from a document's data model.
 * GetExported(Document) creates the root and adds one subtree per superassembly, choosing the PCB
 * or STEP builder by part type, then appends a Mates node. A PCB subtree holds a board base node
 * (layers, then nets), followed by top, bottom and other component lists; each list is added only
 * when it has components. Nodes for real model items carry that item's UID and its visible,
 * selected, locked and transparent flags. Grouping nodes use id -1 or -1000, the root uses 0, and
 * these nodes get default flags: visible, not selected, not locked, opaque.
 */
using System;
using System.Collections.Generic;
using CSharpPlugin.Export;
using RT_PCB;
using CSharpPlugin.Parts.Matings;
using CSharpPlugin.PCBLoad;
using CSharpPlugin.PCBLoad.Board.Items;
using RT_MBA;
using RT_MBA.Types;
using RT_MBA.DataModel;
using Document = CSharpPlugin.Document;
using CSharpPlugin.Export.TreeViewPanel;
using System.Linq;

namespace CSharpPlugin.Export
{
    /// <summary>
    /// Provides service for exporting data to Melnotro DocumentTreeViewPanel structures
    /// </summary>
    public static class ExportToDocumentTreeViewPanel
    {



        public static TreeViewPanelItem GetExported(Document document)
        {
            // Superassemblies are visited by index from 0 to GetCount() - 1, so children appear in
            // the list model's order.
            MBA2DocumentDataModel mbaDocumentDataModel = document.GetState_DataModel();
            var superassemblyListModel = mbaDocumentDataModel.GetSuperAssemblies();

            var root = new TreeViewPanelItem(0, TreeViewPanelItem.Type.RootNode, true, false, false, false);
            root.Name = "MBA name...";

            int itemsCount = superassemblyListModel.GetCount();
            for (int i = 0; i < itemsCount; i++)
            {
                var superassemblyDataModel = superassemblyListModel.GetItems(i) as IMBA_PartDataModel;
                // Only PCB and STEP parts produce a node; any other part type returns null and
                // aborts the whole export with a plain Exception.
                var superAssemblyNode = GetExported(superassemblyDataModel);
                if (superAssemblyNode == null)
                {
                    throw new Exception();
                }
                root.Children.Add(superAssemblyNode);
            }

            // The mates node is added after every superassembly, so it is always the root's last
            // child.
            var mates = GetExportedMates(mbaDocumentDataModel);
            if (mates != null)
            {
                root.Children.Add(mates);
            }

            return root;
        }

        /// <summary>
        /// Builds a childless node of type MBA with default flags; the caller picks the id.
        /// </summary>
        public static TreeViewPanelItem CreateMBANode(string name, int nodeID)
        {
            TreeViewPanelItem node = new TreeViewPanelItem(nodeID, TreeViewPanelItem.Type.MBA, true, false, false, false)
            {
                Name = name
            };

            return node;
        }

        /// <summary>
        /// The -1000 id marks the mates container. One child is added per mate, in GetMatesList
        /// order. An empty list still yields a "Mates" node with no children.
        /// </summary>
        public static TreeViewPanelItem GetExportedMates(MBA2DocumentDataModel documentDataModel)
        {
            List<MatingPair> mates = documentDataModel.GetMates().GetMatesList();

            var matesRootNode = new TreeViewPanelItem(-1000, TreeViewPanelItem.Type.MatesList, true, false, false, false);
            matesRootNode.Name = "Mates";

            foreach (MatingPair mate in mates)
            {
                var mateNode = GetExportedMate(documentDataModel, mate);
                matesRootNode.Children.Add(mateNode);
            }

            return matesRootNode;
        }

        /// <summary>
        /// Builds the caption for one side of a mate. In Assembly mates it is the superassembly's
        /// design file name. In Components mates it is the component's name, or "Board" when
        /// GetComponent finds nothing for ComponentUID. Any other environment returns null.
        /// </summary>
        private static string GetMatedItemTreeViewCaption(MBA2DocumentDataModel documentDataModel, MatingPair matingPair, MatingItem matedItem)
        {
            PartDesignData superassemblyData = documentDataModel.GetSuperAssembly(matedItem.SuperassemblyUID);

            if (matingPair.Environment == MatingPair.MateEnvironment.Assembly)
            {
                return superassemblyData.DesignFileName;
            }
            else if (matingPair.Environment == MatingPair.MateEnvironment.Components)
            {
                MBoardComponent component = superassemblyData.GetComponent(matedItem.ComponentUID);
                if (component != null)
                {
                    return component.GetComponentName();
                }
                else
                {
                    return "Board";
                }
            }

            return null;
        }
        /// <summary>
        /// Produces a three-node subtree: the mate itself, keyed by MateID and captioned by the
        /// pair, with side A then side B as children.
        /// </summary>
        public static TreeViewPanelItem GetExportedMate(MBA2DocumentDataModel documentDataModel, MatingPair mate)
        {
            TreeViewPanelItem mateRoot = new TreeViewPanelItem(mate.MateID, TreeViewPanelItem.Type.MatingPair, true, false, false, false)
            {
                Name = mate.GetTreeViewCaption()
            };

            // Side nodes use the superassembly UID as their id, not the component UID, so two
            // sides on the same superassembly share an id.
            TreeViewPanelItem mateItemA = new TreeViewPanelItem(mate.ItemA.SuperassemblyUID, TreeViewPanelItem.Type.MatedItemA, true, false, false, false)
            {
                Name = GetMatedItemTreeViewCaption(documentDataModel, mate, mate.ItemA)
            };
            mateRoot.Children.Add(mateItemA);

            TreeViewPanelItem mateItemB = new TreeViewPanelItem(mate.ItemB.SuperassemblyUID, TreeViewPanelItem.Type.MatedItemB, true, false, false, false)
            {
                Name = GetMatedItemTreeViewCaption(documentDataModel, mate, mate.ItemB)
            };
            mateRoot.Children.Add(mateItemB);

            return mateRoot;
        }

        /// <summary>
        /// Dispatches on part type. The data model is cast to PartDesignData with "as", so the PCB
        /// and STEP builders receive null if it is some other type.
        /// </summary>
        public static TreeViewPanelItem GetExported(IMBA_PartDataModel coreObjectDataModel)
        {
            var partType = coreObjectDataModel.GetPartType();
            switch (partType)
            {
                case TMBAPartType.ptPCB:
                    return ExportToDocumentTreeViewPanel.GetExportedPCB(coreObjectDataModel as PartDesignData);
                case TMBAPartType.ptSTEP:
                    return ExportToDocumentTreeViewPanel.GetExportedSTEP(coreObjectDataModel as PartDesignData);
                case TMBAPartType.ptMBA:
                default:
                    break;
            }

            return null;
        }
        
        /// <summary>
        /// A STEP part becomes a single leaf node that copies all four display flags from the
        /// design data.
        /// </summary>
        public static TreeViewPanelItem GetExportedSTEP(PartDesignData stepDesignData)
        {
            return new TreeViewPanelItem(stepDesignData.InternalUID, TreeViewPanelItem.Type.Stepfile, stepDesignData.IsVisible, stepDesignData.IsSelected, stepDesignData.IsLocked, stepDesignData.IsTransparent)
            {
                Name = stepDesignData.DesignFileName
            };
        }

        /// <summary>
        /// Unlike STEP nodes, the board node is always marked opaque, whatever the design data
        /// says.
        /// </summary>
        public static TreeViewPanelItem GetExportedPCB(PartDesignData boardDesignData)
        {
            TreeViewPanelItem rootNode = new TreeViewPanelItem(boardDesignData.InternalUID, TreeViewPanelItem.Type.PCBBoard, boardDesignData.IsVisible, boardDesignData.IsSelected, boardDesignData.IsLocked, isTransparent: false);
            rootNode.Name = boardDesignData.GetName();
            rootNode.Children.Add(ExportToDocumentTreeViewPanel.GetExportedBoard(boardDesignData));
            // The three placement lists are tried in a fixed order (top, bottom, other), and an
            // empty one returns null and is skipped. Components whose placement is none of these
            // three values are not shown in any list.
            TreeViewPanelItem top = ExportToDocumentTreeViewPanel.GetExportedComponents(boardDesignData, TComponentPlacementType.eComponentPlacement_BodyUp);
            if (top != null)
            {
                rootNode.Children.Add(top);
            }
            TreeViewPanelItem bottom = ExportToDocumentTreeViewPanel.GetExportedComponents(boardDesignData, TComponentPlacementType.eComponentPlacement_BodyDown);
            if (bottom != null)
            {
                rootNode.Children.Add(bottom);
            }
            TreeViewPanelItem unknown = ExportToDocumentTreeViewPanel.GetExportedComponents(boardDesignData, TComponentPlacementType.eComponentPlacement_None);
            if (unknown != null)
            {
                rootNode.Children.Add(unknown);
            }
            return rootNode;
        }

        /// <summary>
        /// First collects the components whose placement matches, keeping the board's order, and
        /// returns null if none do. It then wraps them in a list node whose type and caption depend
        /// on the placement. Each component becomes a leaf carrying its UID, its flags and
        /// TreeNodeName.
        /// </summary>
        private static TreeViewPanelItem GetExportedComponents(PartDesignData boardDesignData, TComponentPlacementType componentPlacementType)
        {
            List<MBoardComponent> placedComponents = new List<MBoardComponent>(boardDesignData.Components.Count);
            foreach (MBoardComponent boardComponent in boardDesignData.Components)
            {
                if (boardComponent.ComponentPlacementType == componentPlacementType)
                {
                    placedComponents.Add(boardComponent);
                }
            }
            if (placedComponents.Count == 0)
            {
                return null;
            }
            // These defaults stay in place only for a placement value that no case below handles.
            TreeViewPanelItem.Type exportedItemType = TreeViewPanelItem.Type.UnknownSideComponentsList;
            string name = "";
            switch (componentPlacementType)
            {
                case TComponentPlacementType.eComponentPlacement_BodyUp:
                    exportedItemType = TreeViewPanelItem.Type.TopSideComponentsList;
                    name = "Top Side Components";
                    break;
                case TComponentPlacementType.eComponentPlacement_BodyDown:
                    exportedItemType = TreeViewPanelItem.Type.BottomSideComponentsList;
                    name = "Bottom Side Components";
                    break;
                case TComponentPlacementType.eComponentPlacement_None:
                    exportedItemType = TreeViewPanelItem.Type.UnknownSideComponentsList;
                    name = "Other Components";
                    break;
            }
            TreeViewPanelItem exportedItem = new TreeViewPanelItem(-1, exportedItemType, true, false, false, false);
            exportedItem.Name = name;
            foreach (MBoardComponent placedComponent in placedComponents)
            {
                TreeViewPanelItem treeViewPanelItem = new TreeViewPanelItem(placedComponent.InternalUID, TreeViewPanelItem.Type.Component, placedComponent.IsVisible, placedComponent.IsSelected, placedComponent.IsLocked, placedComponent.IsTransparent);
                treeViewPanelItem.Name = placedComponent.TreeNodeName;
                exportedItem.Children.Add(treeViewPanelItem);
            }
            return exportedItem;
        }

        /// <summary>
        /// The base node always has exactly two children, layers first and then nets, even when the
        /// board has no layers or no nets.
        /// </summary>
        private static TreeViewPanelItem GetExportedBoard(PartDesignData boardDesignData)
        {
            TreeViewPanelItem boardBaseNode = new TreeViewPanelItem(-1, TreeViewPanelItem.Type.PCBBoardBase, true, false, false, false)
            {
                Name = "PCB base (" + boardDesignData.DesignFileName + ")",
                Children =
            {
                GetExportedLayers(boardDesignData),
                GetExportedNets(boardDesignData)
            }
            };
            return boardBaseNode;
        }

        /// <summary>
        /// Groups layers by LayerGroup. Groups appear in the order Enum.GetValues returns them
        /// (ascending by value), and empty groups are left out.
        /// </summary>
        private static TreeViewPanelItem GetExportedLayers(PartDesignData boardDesignData)
        {
            TreeViewPanelItem layersNode = new TreeViewPanelItem(-1, TreeViewPanelItem.Type.LayersGroupsList, true, false, false, false);
            layersNode.Name = "Layers";

            Dictionary<LayerGroup, List<BoardLayer>> lgLists = new Dictionary<LayerGroup, List<BoardLayer>>();

            // Every enum value gets a list in advance, so the indexer lookup below finds a key for
            // any layer whose group is a defined LayerGroup value.
            foreach (LayerGroup lgEnum in Enum.GetValues(typeof(LayerGroup)))
            {
                lgLists.Add(lgEnum, new List<BoardLayer>());
            }
            foreach (BoardLayer layer in boardDesignData.LayerStack.Values)
            {
                // Within a group, layers keep the order that LayerStack.Values yields.
                lgLists[layer.LayerGroup].Add(layer);
            }

            foreach (LayerGroup lgEnum in Enum.GetValues(typeof(LayerGroup)))
            {
                if (lgLists[lgEnum].Count == 0)
                {
                    continue;
                }

                TreeViewPanelItem layerGroupNode = new TreeViewPanelItem(-1, TreeViewPanelItem.Type.LayersGroup, true, false, false, false)
                {
                    Name = BoardLayer.LayerGroupToString(lgEnum)
                };

                foreach (BoardLayer layer in lgLists[lgEnum])
                {
                    var layerNode = new TreeViewPanelItem(layer.InternalUID, TreeViewPanelItem.Type.Layer, layer.IsVisible, layer.IsSelected, layer.IsLocked, false)
                    {
                        Name = layer.Name,
                        SortIndex = layer.LayerStackIndex
                    };
                    layerGroupNode.Children.Add(layerNode);
                }

                layersNode.Children.Add(layerGroupNode);
            }

            return layersNode;
        }

        /// <summary>
        /// Nets are placed under class nodes, which are created the first time a class name is seen
        /// and keyed by that name in netClasses. Class nodes are appended to the Nets node in
        /// first-seen order, mixed with nets placed directly under it.
        /// </summary>
        private static TreeViewPanelItem GetExportedNets(PartDesignData boardDesignData)
        {
            TreeViewPanelItem netsNode = new TreeViewPanelItem(-1, TreeViewPanelItem.Type.NetsList, true, false, false, false);
            netsNode.Name = "Nets";

            Dictionary<string, TreeViewPanelItem> netClasses = new Dictionary<string, TreeViewPanelItem>();
            foreach (BoardNet net in boardDesignData.Nets)
            {
                TreeViewPanelItem itemNetType = new TreeViewPanelItem(net.InternalUID, TreeViewPanelItem.Type.Net, net.IsVisible, net.IsSelected, net.IsLocked, false)
                {
                    Name = net.Name,
                    IsVisible = net.IsVisible,
                    IsSelected = net.IsSelected,
                    IsLocked = net.IsLocked,
                    IsTransparent = false,
                };

                // NetClasses is a comma-separated list, and each entry is trimmed. For example,
                // "Power, GND" puts the same net node under both the "Power" and the "GND" class
                // nodes. A name repeated in one net's list adds that net twice to the same class.
                foreach (var netClassName in net.NetClasses.Split(',').Select( (string n) => { return n.Trim(); }) )
                {
                    // The "N/A" entry puts the net directly under the Nets node instead of under a
                    // class.
                    if (netClassName == "N/A")
                    {
                        netsNode.Children.Add(itemNetType);
                        continue;
                    }

                    TreeViewPanelItem netClass;
                    if (!netClasses.TryGetValue(netClassName, out netClass))
                    {
                        netClass = new TreeViewPanelItem(-1, TreeViewPanelItem.Type.NetClass, true, false, false, false)
                        {
                           Name = netClassName
                        };
                        netsNode.Children.Add(netClass);
                        netClasses.Add(netClassName, netClass);
                    }

                    // The same TreeViewPanelItem instance is added wherever the net belongs, so
                    // one object can appear under several parents.
                    netClass.Children.Add(itemNetType);
                }
            }

            return netsNode;
        }

    }
}
