/*
 * Holds a parsed text height as one integer and exports it as a node with a single leaf showing
 * that value.
 */
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifTextHeight : EDIFObject
    {
        public int FHeight { get; set; }

        public AutoEdifTextHeight(EDIFAutoParser parser) : base(parser)
        {
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "TextHeight";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // FHeight defaults to 0, so an unset height shows as "Height-0", and a height of 12
            // shows as "Height-12".
            AddTreeNode(treeView, node, "Height-" + FHeight.ToString(), 0, this);

            return node;
        }
    }
}
