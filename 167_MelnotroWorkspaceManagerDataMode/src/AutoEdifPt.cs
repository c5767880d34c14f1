/*
 * Stores one integer point and exports it as a node with an X leaf and a Y leaf.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifPt : EDIFObject
    {
        /// <summary>
        /// Both coordinates default to 0 until the parser sets them.
        /// </summary>
        public int FX { get; set; }
        public int FY { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifPt(EDIFAutoParser parser) : base(parser)
        {
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "Pt";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Leaves use image index 0 and a caption made of the prefix plus the value, so FX =
            // -15 gives "X--15".
            AddTreeNode(treeView, thisNode, "X-" + FX.ToString(), 0, this);
            AddTreeNode(treeView, thisNode, "Y-" + FY.ToString(), 0, this);

            return thisNode;
        }

    }
}
