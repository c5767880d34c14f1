/*
 * Holds a parsed socket with an optional symmetry and exports it as a tree node whose only
 * possible child is that symmetry.
 */
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSocket : EDIFObject
    {
        public AutoEdifSymmetry FSymmetry { get; set; }

        public AutoEdifSocket(EDIFAutoParser parser) : base(parser)
        {
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Socket";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // The constructor does not set FSymmetry, so a socket without one exports as a bare
            // node.
            FSymmetry?.Export_ToTreeView(treeView, node, "Symmetry");

            return node;
        }
    }
}
