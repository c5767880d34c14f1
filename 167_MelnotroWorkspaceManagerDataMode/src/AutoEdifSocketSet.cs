/*
 * Holds a parsed socket set, made of an optional symmetry plus a list of sites. It exports the set
 * as a tree node whose children are the symmetry, when set, then a Sites group.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSocketSet : EDIFObject
    {
        public AutoEdifSymmetry FSymmetry { get; set; }

        public List<AutoEdifSite> List_Sites { get; set; }

        public AutoEdifSocketSet(EDIFAutoParser parser) : base(parser)
        {
            // Only the site list is created here; FSymmetry stays null until it is assigned.
            List_Sites = new List<AutoEdifSite>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "SocketSet";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            FSymmetry?.Export_ToTreeView(treeView, node, "Symmetry");

            Export_ListToTreeView(List_Sites, treeView, node, ImageIndex(), "Sites");

            return node;
        }
    }
}
