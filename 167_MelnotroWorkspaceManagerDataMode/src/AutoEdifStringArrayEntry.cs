/*
 * Holds one string token and exports it as a node with a single leaf captioned "StringToken-"
 * followed by the token.
 */
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifStringArrayEntry : EDIFObject
    {
        public string FStringToken { get; set; }

        public AutoEdifStringArrayEntry(EDIFAutoParser parser) : base(parser)
        {
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "StringArrayEntry";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // A null token yields the leaf "StringToken-". This leaf uses image index 0 rather
            // than ImageIndex().
            AddTreeNode(treeView, node, "StringToken-" + FStringToken, 0, this);

            return node;
        }
    }
}
