/*
 * Keeps the port references and named members gathered for one PortList element and shows them in
 * a tree view. Export_ToTreeView adds a node captioned "PortList" unless the caller supplies a
 * caption, then exports the port-reference list and the name list beneath it, in that order.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifPortList : EDIFObject
    {
        public List <AutoEdifPortRef> List_PortRefs { get; set; }
        public List <AutoEdifNameRefWithMember> List_NameRefWithMembers { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifPortList(EDIFAutoParser parser) : base(parser)
        {
            // Both lists start empty, so the export below never sees a null list.
            List_PortRefs = new List <AutoEdifPortRef>();
            List_NameRefWithMembers = new List <AutoEdifNameRefWithMember>();
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "PortList";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            Export_ListToTreeView <AutoEdifPortRef>(List_PortRefs, treeView, thisNode, ImageIndex(), "PortRefs");
            Export_ListToTreeView <AutoEdifNameRefWithMember>(List_NameRefWithMembers, treeView, thisNode, ImageIndex(), "NameRefWithMembers");

            return thisNode;
        }

    }
}
