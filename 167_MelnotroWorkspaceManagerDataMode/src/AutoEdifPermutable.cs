/*
 * Holds one parsed node with three child lists and draws itself and those lists into a tree view.
 * The constructor creates every list empty rather than null. Export_ToTreeView adds this object's
 * node first, then passes each list in turn with that node as the parent.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPermutable : EDIFObject
    {
        public List<AutoEdifPortRef> List_PortRefs { set; get; }
        /// <summary>
        /// Holds nested entries of this same type, so permutables can sit inside permutables to any
        /// depth.
        /// </summary>
        public List<AutoEdifPermutable> List_Permutables { set; get; }
        public List<AutoEdifNonPermutable> List_NonPermutables { set; get; }
        public AutoEdifPermutable(EDIFAutoParser parser) : base(parser)
        {
            List_PortRefs = new List<AutoEdifPortRef>();
            List_Permutables = new List<AutoEdifPermutable>();
            List_NonPermutables = new List<AutoEdifNonPermutable>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Permutable";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            Export_ListToTreeView(List_PortRefs, treeView, thisNode, ImageIndex(), "PortRefs");
            Export_ListToTreeView(List_Permutables, treeView, thisNode, ImageIndex(), "Permutables");
            Export_ListToTreeView(List_NonPermutables, treeView, thisNode, ImageIndex(), "NonPermutables");

            return thisNode;
        }
    }
}
