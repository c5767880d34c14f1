/*
 * Holds two lists, one of name references with members and one of port references, and exports
 * them in that order under its own tree node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPortGroup : EDIFObject
    {
        public List<AutoEdifNameRefWithMember> List_NameRefWithMembers { set; get; }
        public List<AutoEdifPortRef> List_PortRefs { set; get; }
        /// <summary>
        /// The class has no single-valued children, so the constructor creates both lists and
        /// export needs no null checks.
        /// </summary>
        public AutoEdifPortGroup(EDIFAutoParser parser) : base(parser)
        {
            List_NameRefWithMembers = new List<AutoEdifNameRefWithMember>();
            List_PortRefs = new List<AutoEdifPortRef>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "PortGroup";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            Export_ListToTreeView(List_NameRefWithMembers, treeView, thisNode, ImageIndex(), "NameRefWithMembers");
            Export_ListToTreeView(List_PortRefs, treeView, thisNode, ImageIndex(), "PortRefs");

            return thisNode;
        }
    }
}
