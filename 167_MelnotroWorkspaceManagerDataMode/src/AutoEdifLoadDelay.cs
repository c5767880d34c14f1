/*
 * Holds a load delay made of two optional parts, a time and an AC load, and renders it as a tree.
 * Export_ToTreeView adds one node for this object, then lets each part that is set add its own
 * subtree beneath that node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifLoadDelay : EDIFObject
    {
        #region Properties

        public AutoEdifLoadDelay_Time? FLoadDelay_Time { get; set; } = null;

        public AutoEdifLoadDelay_AcLoad? FLoadDelay_AcLoad { get; set; } = null;

        #endregion

        public AutoEdifLoadDelay(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LoadDelay";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // Parts left null are skipped, so a load delay with neither part set yields a bare
            // node with no children.
            FLoadDelay_Time?.Export_ToTreeView(treeView, childNode, "LoadDelay_Time");
            FLoadDelay_AcLoad?.Export_ToTreeView(treeView, childNode, "LoadDelay_AcLoad");

            return childNode;
        }
    } // class AutoEdifLoadDelay
} // namespace Melnotro.WorkspaceManager.DataModel
