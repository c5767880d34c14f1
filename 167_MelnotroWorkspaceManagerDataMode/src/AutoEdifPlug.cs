/*
 * Models a node that may hold one nested object of its own type plus a list of socket sets, and
 * exports both into a tree view below its own node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPlug : EDIFObject
    {
        public AutoEdifPlug FPlug { set; get; }
        public List<AutoEdifSocketSet> List_SocketSets { set; get; }
        public AutoEdifPlug(EDIFAutoParser parser) : base(parser)
        {
            List_SocketSets = new List<AutoEdifSocketSet>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Plug";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            // The nested object is optional and exported only when set, under the fixed caption
            // Plug. Because it is the same type, export recurses once per nested level.
            if (FPlug != null) FPlug.Export_ToTreeView(treeView, thisNode, "Plug");
            Export_ListToTreeView(List_SocketSets, treeView, thisNode, ImageIndex(), "SocketSets");

            return thisNode;
        }
    }
}
