/*
 * Wraps one optional point and exports it, captioned "OriginPoint", under a node whose default
 * caption is "Origin".
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifOrigin : EDIFObject
    {
        public AutoEdifPt FOriginPoint { get; set; }

        /// <summary>
        /// Nothing is set here, so the point starts null.
        /// </summary>
        public AutoEdifOrigin(EDIFAutoParser parser) : base(parser)
        {
            // nothing - here!
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "Origin"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // With no point assigned, this method returns the node with no children.
            if (FOriginPoint != null) { FOriginPoint.Export_ToTreeView(treeView, internalTreeNode, "OriginPoint"); }

            return internalTreeNode;
        }
    }
}
