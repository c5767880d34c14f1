/*
 * Holds two lists of child records, port references and nested permutable groups, and turns them
 * into a tree-view branch: one node for this object, with a captioned group for each list placed
 * under it.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifNonPermutable : EDIFObject
    {
        public List<AutoEdifPortRef> List_PortRefs { get; set; }
        public List<AutoEdifPermutable> List_Permutables { get; set; }

        public AutoEdifNonPermutable(EDIFAutoParser parser) : base(parser)
        {
            // Both lists start empty, so items can be added without a null check.
            List_PortRefs = new List<AutoEdifPortRef>();
            List_Permutables = new List<AutoEdifPermutable>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // A null caption and an empty caption both fall back to the type's default label.
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "NonPermutable"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            Export_ListToTreeView<AutoEdifPortRef>(List_PortRefs, treeView, internalTreeNode, ImageIndex(), "PortRefs");
            Export_ListToTreeView<AutoEdifPermutable>(List_Permutables, treeView, internalTreeNode, ImageIndex(), "Permutables");

            return internalTreeNode;
        }

    }
}
