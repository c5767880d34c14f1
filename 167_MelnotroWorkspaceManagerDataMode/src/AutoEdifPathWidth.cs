/*
 * Stores one integer width and exports it as a node with a single leaf captioned "Width-" followed
 * by the number.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPathWidth : EDIFObject
    {
        public int FWidth { get; set; }

        public AutoEdifPathWidth(EDIFAutoParser parser) : base(parser)
        {
            // nothing - here!
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "PathWidth"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // As an int, the width always has a value: an unset object shows "Width-0", and a
            // width of 12 shows "Width-12". The leaf uses image index 0.
            AddTreeNode(treeView, internalTreeNode, "Width-" + FWidth.ToString(), 0, this);

            return internalTreeNode;
        }
    }
}
